using UnityEngine;

//Attach this script to the projectiles.
//It provides raycasting capabilities to other scripts
[System.Serializable]
public class PerFrameRaycast : MonoBehaviour {

public LayerMask mask;
public bool Player;
public float maxDistance = 50.0f;


	private RaycastHit hitInfo;
	private Transform tr;


	public void Awake ()  {
		tr = transform;
	}

	public void Update () {

	// The else pairs with the inner if. Players get 50 while aiming and 5 otherwise, and
	// non-players keep maxDistance.
	if(Player)
	if(PlayerGun.isAiming)
	maxDistance =50;
	else
	maxDistance = 5;
		hitInfo = new RaycastHit ();
		Physics.Raycast (tr.position, tr.forward, out hitInfo, maxDistance, mask.value);
	}



	public RaycastHit GetHitInfo () {
	return hitInfo;
	}

}
