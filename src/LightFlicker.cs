/*
 * Every time seconds, sets the light to a random intensity between min and max. TurnOff stops
 * later changes, and without a light nothing runs.
 */
using UnityEngine;


//Attach this script to the light game object.
[System.Serializable]
public class LightFlicker : MonoBehaviour {
public float time = 0.2f;
public float min = 0.5f;
public float max = 5f;
private bool Off;


	public void  Start (){

		if(light)
			InvokeRepeating("OneLightChange", time, time);

	}

	public void OneLightChange () {

		if( !Off )
			light.intensity = Random.Range(min,max);

	}

	public void TurnOff(){
		Off = true;
	}
}
