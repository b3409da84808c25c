/*
 * A smoke round that, on its first collision, starts emitting smoke, detaches its trail, pushes
 * the struck rigidbody and plays its sound. Each frame it blinds layer-14 units inside a 4-unit
 * sphere raised 3 units. From 10 to 12 seconds it fades emission and volume, then destroys itself.
 */
using UnityEngine;

//This script is attached to smoke bullets - has collider check for enemy units. 
[System.Serializable]
public class SmokeBullet : MonoBehaviour {
public int force = 150;
public GameObject trail;
public ParticleSystem smoke;
private int use;
private float timer;


	public void Start () {
		
		// Emission stays off until the first collision.
		smoke.emissionRate = 0;

	}

	public void  OnDrawGizmosSelected ()   {
 
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (new Vector3(transform.position.x, transform.position.y+3, transform.position.z),4);

	}

	public void OnCollisionEnter ( Collision Touched ){

		// Every collision increments use, so only the first one acts.
		use++;

		if( use == 1 ){
		
			smoke.emissionRate = 100;
			if( trail )	
				trail.transform.parent = null;

			if (Touched.rigidbody)
				Touched.rigidbody.AddForce( transform.forward * force );

					audio.Play();

		}

	}

	public void  Update ()   {

		
		Collider[] touching = Physics.OverlapSphere(new Vector3(transform.position.x, transform.position.y+3, transform.position.z), 4);
	
		timer+=Time.deltaTime;

		foreach( Collider touch in touching){

			if(touch.gameObject.layer == 14){


				MercenaryController merc = touch.transform.root.GetComponent<MercenaryController>();

				SharpshooterController sha = touch.transform.root.GetComponent<SharpshooterController>();

				ExplosivesTechnicianController exp = touch.transform.root.GetComponent<ExplosivesTechnicianController>();

				CommanderController com = touch.transform.root.GetComponent<CommanderController>();

				ElementalistController ele = touch.transform.root.GetComponent<ElementalistController>();

				// All five components are fetched, but only the one matching the root's clone name
				// is called.
				if( touch.transform.root.name == "Mercenary(Clone)"){
					merc.BlindShoot();
				}

				if( touch.transform.root.name == "Sharpshooter(Clone)"){
					sha.BlindShoot();
				}

				if( touch.transform.root.name == "ExplosivesTechnician(Clone)"){
					exp.BlindShoot();
				}

				if( touch.transform.root.name == "Commander(Clone)"){
					com.BlindShoot();
				}

				if( touch.transform.root.name == "Elementalist(Clone)"){
					ele.BlindShoot();
				}

			}


		}

		// timer counts from spawn, not from impact, so fading can start before any collision or
		// without one.
		if( timer >= 10 ){
		       
		smoke.emissionRate = Mathf.Lerp(smoke.emissionRate, 0, Time.deltaTime * 5);
				// Volume drops by one unit every three seconds.
				audio.volume = audio.volume - Time.deltaTime/3;
		}

		if( timer >= 12 )		       
			Destroy( gameObject );



	}




}
