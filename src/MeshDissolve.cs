using UnityEngine;


//Attach this script to game objects with their shader set to dissolve. 
//Set the color on material. If the color on the material is alpha 0, set the ColorToDissolve variable to exactly the same color.
[System.Serializable]
public class MeshDissolve : MonoBehaviour {

public float WaitTime = 1f;
public float DissolveSpeed = 1f;
public float EdgeWidth;
public Color ColorToDissolve;
private float Timer;
public bool Triggered;


	public void Start () {


		// Edge settings are set once, so later changes to these fields don't reach the materials.
		foreach( Material mat in renderer.materials){

			mat.SetFloat("_EdgeWidth" , EdgeWidth);
			mat.SetColor("_EdgeColor" , ColorToDissolve);

		}

	}

	public void Update () {

		if( Triggered ){

			Timer+=Time.deltaTime;

			// After WaitTime, alpha falls by DissolveSpeed per second. At speed 1, full alpha
			// clears in one second.
			if(Timer>=WaitTime)

				foreach( Material mat in renderer.materials){

					Color col = mat.color;
					col.a -= Time.deltaTime * DissolveSpeed;
					mat.color = col;
				}
		}
	}

	public void Dissolve(){

		Triggered = true;

	}
}
