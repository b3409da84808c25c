using UnityEngine;
using System.Collections;

/// <summary>
/// Spider robot: always paths to the player, shoots when it has line of sight and self-destructs
/// within 3 units.
/// </summary>
[System.Serializable]
public class MechSpiderController : MonoBehaviour {
	// What can the character obstruct viewing wise
	public LayerMask ViewMask;
	
	// The weapon the enemy is using to shoot
	public Transform Gun;
	// Where does the bullet come from
	public Transform Bullet;
	public Transform bulletShell;
	public Transform bulletLocation;
	public Transform shellLocation;

	public Renderer muzzleFlash;
	public Renderer muzzleGlow;
	public Light shootLight;
	
	public AudioClip shootSound;
	public AudioClip walkingSound;
	
	private NavMeshAgent NavComponent;
	private Transform PlayerChest;
	private Transform Player;
	
	private bool canSeePlayer;
	
	[System.NonSerialized]
	// Is true when the enemy is running
	public bool isRunning;
	
	// Distance to the player
	private float Distance;
	
	// Timer to calculate when to shoot the gun
	private float shootTimer = 0f;
	
	// Accuracy of the shooting guns
	public float Accuracy = 0.4f;
	
	private float effectTimer = 0f;
	
	private Vector3 OffsetAccuracy = Vector3.zero;
	// Time between the footsounds
	private float walkingSoundTimer = 0f;

	public virtual IEnumerator Start () {
		// Get the player chest
		PlayerChest = GameObject.FindWithTag("PlayerChest").transform;
		Player = GameObject.FindWithTag("Player").transform;
		muzzleFlash.enabled = false;
		muzzleGlow.enabled = false;
		shootLight.intensity = 0;
		float randomWait = Random.Range(0.0f, 3.0f);
		yield return new WaitForSeconds(randomWait);
	}
	
	// Update is called once every frame
	public virtual void Update () {
		// Get the animation componenet
		MechSpiderAnimation Animation = GetComponentInChildren<MechSpiderAnimation>();
		// Get the health component
		EnemyHealth Health = GetComponent<EnemyHealth>();
		// Get the Nav Component attached to this.
		NavComponent = transform.GetComponent<NavMeshAgent>();
		// Find the distance between the player and this enemy.
		Distance = Vector3.Distance (transform.position, PlayerChest.position);
		// The destination is reset every frame, so the spider never idles while a path exists.
		NavComponent.destination = Player.transform.position;
		
		shootTimer += Time.deltaTime;
		// Timer that is used to light up the flare before firing.
		effectTimer += Time.deltaTime;
		// Check the distance, if the enemy is near then just blast it up
		if (Distance <= 3) {
			// Kill the mechspider
			Health.currentHealth = 0;
			// Kill the enemy, because going on suicide is a little too crazy for the enemy.
			Health.TypeOfDeath("Explosives");	
		}
		
		// Enemy stops running when they reach their destination
		// Find out if the enemy is running or not, by checking if they have a path or not (in NavMesh)
		if (NavComponent.hasPath) {
			isRunning = true;
			walkingSoundTimer += Time.deltaTime;
			// One footstep about every 0.5 s while a path exists.
			if(walkingSoundTimer > 0.5f) {
			audio.PlayOneShot(walkingSound);
			walkingSoundTimer=0.0f;
			}
		}
		else
			isRunning = false;

		// find out if the enemy is able to see the player by checking if something is in between the aiming range and the player.
		// hidden by anything that the LayerMask says so.
		if (Physics.Linecast(transform.position, PlayerChest.transform.position, ViewMask.value)) 
			canSeePlayer = false;
		else 
			canSeePlayer = true;
		
		// If the player is visible then shoot the player.
		if (canSeePlayer && PlayerHealth.currentHealth > 0) {
				// Get the weapon and aim at the player.
				Gun.transform.LookAt(PlayerChest.position+OffsetAccuracy);
				// Turn to face the player
				Vector3 direction = PlayerChest.position - transform.position;
				direction.y = 0;
				Quaternion rotation = Quaternion.LookRotation(direction);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime *10);
				// If the timer is greater than the bullet time of the enemy then shoot with very less accuracy
				if ( shootTimer >= 0.5f) {
					// Each axis takes a random value in ±Accuracy: 0.4 normally and 2.5 after
					// BlindShoot in the same frame.
					OffsetAccuracy = new Vector3(Random.Range(-Accuracy,Accuracy),Random.Range(-Accuracy,Accuracy),Random.Range(-Accuracy,Accuracy));
					audio.PlayOneShot(shootSound);
					// Spawn a new projectile 
					Transform bullet = Instantiate(this.Bullet,bulletLocation.transform.position,bulletLocation.transform.rotation) as Transform;
					// The bullet is fired from the muzzle's forward direction at 60 units per
					// second; the shell is ejected upward at 2 or 3 (the int overload excludes 4).
					bullet.rigidbody.velocity = bulletLocation.transform.forward * 60;
					Transform bulletShell1 = Instantiate(bulletShell,shellLocation.transform.position,shellLocation.transform.rotation) as Transform;
					bulletShell1.rigidbody.velocity = shellLocation.transform.up * Random.Range(2,4);
					// Muzzle flare and other effects
					muzzleFlash.enabled = true;
					muzzleGlow.enabled = true;
					shootLight.intensity = 4;
					shootTimer = 0;
					effectTimer = 0;
				}
		}
		
		// Frame-rate dependent fade: roughly 10 percent of the remaining light is lost per frame
		// at 100 fps.
		shootLight.intensity = Mathf.Lerp(shootLight.intensity,0,Time.deltaTime *10);
		// set the timer for disabling glow
		if ( effectTimer >= 0.05f)
			muzzleGlow.enabled = false;
		// set the timer for disabling mflash
		if ( effectTimer >= 0.1f)
			muzzleFlash.enabled = false;
		// Reset the accuracy
		Accuracy = 0.4f;
		
		//dont go out of scene
		Vector3 fwd = transform.TransformDirection (Vector3.down);
		RaycastHit hit;
		// The same edge guard as the explosives enemy: with no ground 0.5 units below, it drifts
		// along +x.
		if (!Physics.Raycast (new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z), fwd, out hit, 0.5f)) {
			Vector3 position = transform.position;
			position.x += Time.deltaTime;
			transform.position = position;
		}
	}

	// Called when there is no visibility.
	public virtual void BlindShoot () {
		Accuracy = 2.5f;
	}

	// Fix some crazy error that appears a lot when we save this enemy initially
	public virtual void Main () {}
}
