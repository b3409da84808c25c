using UnityEngine;

//This script rotates the object it is attached to.
[System.Serializable]
public class Rotation : MonoBehaviour {
public Vector3 Direction;
public float Speed = 1.0f;

	public void Update () {

		// Direction is degrees per second on each axis, scaled by Speed.
		transform.Rotate( Direction * Time.deltaTime * Speed );

	}
}
