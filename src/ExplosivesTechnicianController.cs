using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one explosives enemy: walk to a random checkpoint, then hold range, throw bombs, take
/// cover and make a suicide run when hurt or close. Start must have run before Update, since Update
/// reads the player transforms it sets.
/// </summary>
[System.Serializable]
public class ExplosivesTechnicianController : MonoBehaviour {
	// Eyes of this character.
	public Transform RightEye;
	public Transform LeftEye;
	
	// What can the character obstruct viewing wise
	public LayerMask ViewMask;
	
	// Distance to start shooting at the player.
	public int seekingDistance = 25;
	// Distance to approach the player.
	public int closestDistance = 15;
	// Distance to begin throwing explosives at the player.
	public int throwingDistance = 15;
	
	// Explosive to throw
	public Transform Explosive;
	public Transform TimedExplosive;
	public Transform explosiveLocation;

	private NavMeshAgent NavComponent;
	private Transform PlayerHead;
	private Transform PlayerChest;
	private Transform Player;
	
	private bool seekPlayer = false;
	private bool canSeePlayer;
	// Is true when the enemy reaches the closest distance allowed to the player.
	private bool reachedClosestDistance = true;
	
	//Is true when the player is being followed
	private bool reachCheckpoint;
	private GameObject closestCheckpoint;
	private GameObject closestCover;
	[System.NonSerialized]
	
	// Is true when the enemy is running
	public bool isRunning;
	
	private bool GoToCheckpoint;
	
	// Distance to the player
	private float Distance;
	
	// Timer to calculate when to shoot the gun
	private float shootTimer = 3.0f;
	
	private float blindTimer;
	// Play the sound only once
	private bool soundPlay;
	[System.NonSerialized]
	// If the enemy is on suicide mode or not
	public bool Suicide;
	
	[System.NonSerialized]
	public bool isThrowing;

	// Is taking cover
	[System.NonSerialized]
	public bool isCovering;
	private float BlindShootTimer;

	// If the enemy has killing accuracy
	[System.NonSerialized]
	public bool KillAccuracy;
	public AudioClip screamSound;
	
	public virtual IEnumerator Start () {
		// Get the player head and the chest
		PlayerHead = GameObject.FindWithTag("PlayerHead").transform;
		PlayerChest = GameObject.FindWithTag("PlayerChest").transform;
		Player = GameObject.FindWithTag("Player").transform;
		// Random 0 to 3 second delay before picking a checkpoint, so enemies spawned together do
		// not all set off on the same frame.
		float randomWait = Random.Range(0.0f, 3.0f);
		yield return new WaitForSeconds(randomWait);
		FindCheckpoint();
	}
	
	// Find the nearest cover and determines the destination the enemy should run
	public virtual GameObject FindClosestCover () {
		GameObject[] gameObjectsList = null;
		// Get all the checkpoint possibilities.
		gameObjectsList = GameObject.FindGameObjectsWithTag("Cover");
		
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		
		foreach(GameObject go in gameObjectsList) {
			Vector3 diff = go.transform.position - position;
			float curDistance = diff.sqrMagnitude;
			if(curDistance < distance) {
				closestCover = go;
				distance = curDistance;
			}
		}
		return closestCover;
	}

	/// <summary>
	/// Sets GoToCheckpoint before searching, so it is true even when no checkpoint is found.
	/// </summary>
	public virtual GameObject FindClosestCheckpoint () {
		GoToCheckpoint = true;
	GameObject[] gameObjectsList = null;
		// Get all the checkpoint possibilities.
		gameObjectsList = GameObject.FindGameObjectsWithTag("Checkpoint");
		
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		
		foreach(GameObject go in gameObjectsList) {
			Vector3 diff = go.transform.position - position;
			float curDistance = diff.sqrMagnitude;
			if(curDistance < distance) {
				closestCheckpoint = go;
				distance = curDistance;
			}
		}
		return closestCheckpoint;
	}
	// Decide which one to follow
	public virtual void FindCheckpoint () {
		// Find all the game objects with the title "Checkpoint"
		GameObject[] gameObjectsList = null;
		gameObjectsList = GameObject.FindGameObjectsWithTag("Checkpoint");
		// With no checkpoint the enemy stays where it is.
		if (gameObjectsList.Length == 0)
			return;
		// Find a random number in the list
		int randomNumber = Random.Range (0, gameObjectsList.Length);
		// Find a random checkpoint in the list, it becomes the closest Checkpoint
		closestCheckpoint = gameObjectsList[randomNumber];
		float Distance = Vector3.Distance (transform.position, closestCheckpoint.transform.position);
		// Retries with a new random pick until one lies under 30 units away, which ends once the
		// nearest is that close; if none is, the nearest is kept.
		if (Distance >= 30 && Vector3.Distance (transform.position, FindClosestCheckpoint().transform.position) < 30)
		FindCheckpoint();
		else
		GoToCheckpoint = true;
	}
	public virtual void FindCover () {
		// Find all the game objects with the title "Cover"
		GameObject[] gameObjectsList = null;
		gameObjectsList = GameObject.FindGameObjectsWithTag("Cover");
		if (gameObjectsList.Length == 0) {
			closestCover = null;
			return;
		}
		// Find a random number in the list
		int randomNumber = Random.Range (0, gameObjectsList.Length);
		// Find a random cover in the list, it becomes the closest Cover
		closestCover = gameObjectsList[randomNumber];
		float Distance = Vector3.Distance (transform.position, closestCover.transform.position);
		// Same retry as FindCheckpoint with a 20 unit limit.
		if (Distance >= 20 && Vector3.Distance (transform.position, FindClosestCover().transform.position) < 20)
		FindCover();
	}
	
	// Update is called once every frame
	public virtual void Update () {
		// Get the animation componenet, the ForceField component, the health component
		ExplosivesTechnicianAnimation Animation = GetComponentInChildren<ExplosivesTechnicianAnimation>();
		ForceField Force = GetComponent<ForceField>();
		EnemyHealth Health = GetComponent<EnemyHealth>();
		// Get the Nav Component attached to this.
		NavComponent = transform.GetComponent<NavMeshAgent>();
		// Find the distance between the player and this enemy.
		Distance = Vector3.Distance (transform.position, PlayerChest.position);
		// Starts at 3, so the first throw can happen as soon as the enemy holds position.
		shootTimer += Time.deltaTime;
		// Enemy stops running when they reach their destination
		// Find out if the enemy is running or not, by checking if they have a path or not (in NavMesh)
		if (NavComponent.hasPath)
			isRunning = true;
		else
			isRunning = false;
			
		//If the enemy is being electrocuted or shot at with flauger then stop it
		if (Animation.animationBusy)
			NavComponent.speed = 0;
		else {
			// Freezing halves normal speed: 8 becomes 4, and 12 becomes 8 during a suicide run.
			if (Health.isFreezing) {
				if(!Suicide)
					NavComponent.speed = 4;
				else
					NavComponent.speed = 8;	
			}
			else {
				if (!Suicide)
					NavComponent.speed = 8;
				else
					NavComponent.speed = 12;
			}
	
		}
		// If the enemy is not on fire, not dying, not in suicide
		if (!Health.onFire && !Health.isElectrocuted) {	
			
			// Find the distance the enemy should stop running at
			if (isCovering || Suicide || GoToCheckpoint)
				NavComponent.stoppingDistance = 0;
			else
				NavComponent.stoppingDistance = closestDistance;
			
			// Starts doing checkpoint check once the player reaches a point
			if (reachCheckpoint) {
				// Player following once they see the player.
				if (Physics.Linecast(RightEye.transform.transform.position, PlayerHead.transform.position, ViewMask.value) && 
					Physics.Linecast(LeftEye.transform.transform.position, PlayerHead.transform.position, ViewMask.value))  
					canSeePlayer = false;
				else
					canSeePlayer = true;
				// Check to see if the enemy reached the closest distance.
				if(Distance <= closestDistance+0.5f)
					reachedClosestDistance = true;
				else if (Distance >= seekingDistance)
					reachedClosestDistance = false;
					
				if(!Suicide) {	
					// Seek when still closing in, when too far, or when in range but unable to see
					// the player.
					if((Distance >= closestDistance && !reachedClosestDistance) || Distance >= seekingDistance || (!canSeePlayer && Distance >= closestDistance && reachedClosestDistance)) {
						blindTimer+=Time.deltaTime; // Wait for sometime to give a feeling that the enemy is actually looking out for the enemy
						// Seeking starts only after 0.25 s of continuous need, so short flickers
						// in sight do not restart the chase.
						if (blindTimer >= 0.25f)
							seekPlayer = true;
					}
					else {
						blindTimer = 0;
						seekPlayer = false;
					}
					// If the enemy is near a force field then stop seeking
					if (ForceField.On)
						seekPlayer = false;
				}
				// A missing or destroyed cover gives way to the nearest one, or ends covering if none is left.
				if (isCovering && closestCover == null && FindClosestCover() == null)
					isCovering = false;
				// If the enemy has a cover in mind then go to the cover.
				if (isCovering && !Animation.animationBusy && !Suicide) {
					// Remove the cover tag, so the enemy does not try to go there
					closestCover.gameObject.tag = "Untagged";
					// Set the destination to the cover
					NavComponent.destination = closestCover.transform.position;
						
					// If the distance to the cover is very close then stop the enemy and attack the player
					float coverDistance = Vector3.Distance(transform.position, closestCover.transform.position);
					if(coverDistance <= 0.5f)
						isCovering = false;
					// This null check comes after closestCover was already dereferenced above, so
					// it only matters if the object is destroyed between those lines.
					if(closestCover == null) {
						FindClosestCover();
						isCovering = true;
					}
				}
				// If the enemy is not supposed to take cover, then move towards the player
				if (!isCovering) {
					// If the enemy has to throw explosives then do not run towards the player
					if(seekPlayer || Suicide)
						NavComponent.destination = Player.transform.position;
					// If the enemy does not have to ultimately find the player then just do not chase the player
					else
						NavComponent.destination = transform.position;
				}
				
				// Timer between each shot
				if (!seekPlayer && !Suicide && !isCovering && PlayerHealth.currentHealth > 0) {
					//stop when facing the player
					Vector3 direction = PlayerHead.position - transform.position;
					// Flattened so the enemy turns only about the vertical axis and does not tilt
					// toward the player's head height.
					direction.y = 0;
					var rotation = Quaternion.LookRotation(direction);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime *10);
					// If the time passed is more than the fire rate then throw
					if(shootTimer >= 3) {
						isThrowing = true;
						int random;
						// Five equally likely values: 1 or 3 (2 in 5) throw a normal bomb, and 0,
						// 2 or 4 (3 in 5) throw a timed bomb.
						random = Random.Range (0, 5);
						if(random == 1 || random == 3)
							StartCoroutine (ExplosivesSpawn());
						else if (random == 0 || random == 2 || random == 4)
							StartCoroutine (TimedExplosiveSpawn());
						shootTimer = 0;
					}
					else
						isThrowing=false;
				}
				else
					isThrowing=false;
			}
			// If the enemy has a checkpoint in mind then go to the Checkpoint.
			else if (GoToCheckpoint && !reachCheckpoint) {
				// The checkpoint named "CheckpointMaster" keeps its tag so it stays findable;
				// others are untagged as taken.
				if(closestCheckpoint && closestCheckpoint.gameObject.name != "CheckpointMaster")
					closestCheckpoint.gameObject.tag = "Untagged";
				// Set the destination to the gameobject
				NavComponent.destination = closestCheckpoint.transform.position;
					
				// If the distance to the checkpoint is very close then stop the enemy and attack the player
				float checkpointDistance = Vector3.Distance(transform.position, closestCheckpoint.transform.position);
				if(checkpointDistance <= 0.5f)
					reachCheckpoint = true;
			}
		}

		// If the force field is activated then do not go towards the player, go suicide
		if (ForceField.On)
			Suicide = false;
		// Check the player health and the distance to go suicide
		if (!Animation.animationBusy && !ForceField.On && reachCheckpoint) {
			// Suicide starts at 40 health or less, or within 9 units. Within 4 units the enemy
			// kills itself with an explosive death.
			if (Health.currentHealth <= 40 || Distance <= 9) {
				// Only play the sound once
				if(!soundPlay) {
					// soundPlay is never reset, so the scream plays only once in this object's
					// lifetime.
					audio.PlayOneShot(screamSound);
					soundPlay = true;
				}
				seekPlayer = true;
				Suicide = true;
				isCovering = false;
				if(Distance <= 4) {
					// Kill the mercenary
					Health.currentHealth = 0;
					// Kill the enemy, because going on suicide is a little too crazy for the enemy.
					Health.TypeOfDeath("Explosives");
				}
			}
		}
		// If the blind timer goes off, then enemy starts to have killing accuracy without seeing the player.
		KillAccuracy = false;
		// About 6 s of accumulated BlindShoot time forces a move to a random cover within 20
		// units, then the counter restarts.
		if (BlindShootTimer >= 6)  { 
			FindCover();
			isCovering = true;
			BlindShootTimer = 0;
		}
		
		//dont go out of scene while going suicide
		Vector3 fwd = transform.TransformDirection (Vector3.down);
		RaycastHit hit;
		// A 0.5 unit downward ray from 0.25 above the pivot; when no ground is found the enemy
		// drifts along +x by one unit per second.
		if (!Physics.Raycast (new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z), fwd, out hit, 0.5f)) {
			Vector3 position = transform.position;
			position.x += Time.deltaTime;
			transform.position = position;
		}
	}
	
	//Function to spawn the explosive.
	public virtual IEnumerator ExplosivesSpawn () {
		// Explosives should be thrown after a time, so it does not come to the player
		yield return new WaitForSeconds(0.4f);
		// Throws if explosiveLocation or the prefab is unset. KillAccuracy is read after the 0.4 s
		// wait, so it reflects the flag at spawn time, not at the moment of throwing.
		Transform Explosive1 = Instantiate(Explosive,explosiveLocation.transform.position, explosiveLocation.transform.rotation) as Transform;
		// The explosive has killing accuracy
		if (KillAccuracy) {
			CurveToTarget explosive = Explosive1.GetComponent<CurveToTarget>();
			// Kill the player
		    explosive.killAccuracy();
		}
		// Run away from the explosion
		isCovering = true;
    	// After a normal bomb the enemy heads for the nearest cover; a timed bomb does not trigger
    	// this.
    	FindClosestCover();
	}
	
	public virtual IEnumerator TimedExplosiveSpawn () {
		// Explosives should be thrown after a time, so it does not come to the player
		yield return new WaitForSeconds(0.4f);
		Transform Explosive1 = Instantiate(TimedExplosive,explosiveLocation.transform.position, explosiveLocation.transform.rotation) as Transform;
		// The explosive has killing accuracy
		if (KillAccuracy) {
			CurveToTarget explosive = Explosive1.GetComponent<CurveToTarget>();
			// Kill the player
		    explosive.killAccuracy();
		}
	}
	
	// Function that is called when the player is not visible, to give a bit of a cheat factor
	public virtual void BlindShoot () {
		// Update clears this flag every frame, so it stays set only while BlindShoot keeps being
		// called.
		KillAccuracy = true;
		BlindShootTimer += Time.deltaTime;
	}
	
	// Fix some crazy error that appears a lot when we save this enemy initially
	public virtual void Main () {}
}
