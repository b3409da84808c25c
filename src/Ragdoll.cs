/*
 * Detaches the gun at start and pushes the body along Direction times power: BodyShot pushes
 * forward, ElementKill pushes backward 1.5 times harder, and HeadShot sets a child AddForce's
 * Power.
 */
using UnityEngine;

[System.Serializable]
public class Ragdoll : MonoBehaviour {

    public Transform gun;

    public float power = 4000f;

    public Vector3 Direction;

    public void Start() {
		if (gun) gun.transform.parent=null;
	}
	
	public void HeadShot() {
		var force  =  GetComponentInChildren<AddForce>();
		force.Power=4000;
	}
	
	public void BodyShot() {
		rigidbody.AddRelativeForce (Direction * power);
	}
	
	public void ElementKill() {
		rigidbody.AddRelativeForce (-Direction * power * 1.5f);
	}
	
}
