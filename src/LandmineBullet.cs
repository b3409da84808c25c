using UnityEngine;

//Attach this to the LandmineBullet prefab.
[System.Serializable]
public class LandmineBullet : MonoBehaviour {
public GameObject Explosion;
public int force = 150;
public GameObject trail;
private int use;
public TextMesh timeText;
private float counter =  20;
private Transform Cam;


	public void  OnDrawGizmosSelected ()   {
 
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position,2.25f);

	}


	/// <summary>
	/// Destroyed at 21 s, one second after the 20 s countdown ends.
	/// </summary>
	public void  Start ()   {
		 Cam = GameObject.FindWithTag("MainCamera").transform;
		Destroy( gameObject, 21 );

	}

	public void OnTriggerEnter ( Collider Touched ){

		// Only the first contact acts. Listed layers detonate at once, counting a second use so
		// that Update does not explode the mine again, and any other layer pins the mine in place.
		use++;

		if( use == 1 ){

		if( Touched.gameObject.layer == 11 || Touched.gameObject.layer == 14 || Touched.gameObject.layer == 17 || Touched.gameObject.layer == 19  )	
			{ use++; Explode(); }
		else {
			rigidbody.isKinematic = true;
		}

			if( trail )	
				trail.transform.parent = null;

			if (Touched.rigidbody)
				Touched.rigidbody.AddForce( transform.forward * force );

		}

	}

	public void  Update ()   {

		
		Collider[] touching = Physics.OverlapSphere(transform.position, 2.25f);
		counter-=Time.deltaTime;
		timeText.text = "[" + counter.ToString ("f0") + "s]";
		timeText.transform.LookAt(2*transform.position - Cam.position);
		foreach( Collider touch in touching){

			if(touch.gameObject.layer == 14)
				if( use == 1 )	{
					use++;
					Explode();
				}

		}

		if( counter <= 0 )
			if( use == 1 ) {
				use++;
				Explode();
			}


	}

	public void Explode(){

		GameObject clone = (GameObject)Instantiate( Explosion, transform.position, transform.rotation );

		Destroy( gameObject );

	}

}
