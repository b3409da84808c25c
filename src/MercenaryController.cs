/*
 * Drives a NavMesh-moved enemy soldier. After a random delay it picks a checkpoint and walks
 * there, and from then on each frame it decides whether to chase the player, go to cover, or
 * stand, aim and shoot. Update reads flags from the child MercenaryAnimation and the sibling
 * EnemyHealth, and it publishes isRunning, isAiming, isShooting and isCovering for other code.
 * Soldiers share cover and checkpoints through tags: a chosen object is retagged "Untagged", so
 * later tag searches skip it. BlindShoot, called from elsewhere, widens the aim spread, and once
 * enough calls have added up it sends the soldier to cover.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MercenaryController : MonoBehaviour {
	
	public Transform RightEye;
	
	public Transform LeftEye;
	
	public Transform LineOfFire;
	
	public LayerMask ViewMask;
	
	public int seekingDistance = 25;
	
	public int closestDistance = 15;
	
	public int ShootingDistance = 15;
	
	public Transform Bullet;
	
	public Transform bulletShell;
	
	public Transform bulletLocation;
	
	public Transform shellLocation;
	
	public Renderer muzzleFlash;
	
	public Renderer muzzleGlow;
	
	public Light shootLight;
	
	public AudioClip shootSound;
	
	private NavMeshAgent NavComponent;
	private Transform PlayerHead;
	private Transform PlayerChest;
	private Transform Player;
	
	private bool seekPlayer = false;
	
	private bool canSeePlayer = false;
	
	/// <summary>
	/// Starts true so that a soldier already within closestDistance does not chase at first; Update
	/// only clears it once the player is seekingDistance or more away.
	/// </summary>
	private bool reachedClosestDistance = true;
	
	private bool reachCheckpoint = false;
	
	private GameObject closestCheckpoint;
	
	private GameObject closestCover;
	
	private bool GoToCheckpoint = false;
	
	private float Distance;
	
	private float shootTimer;
	
	private float effectTimer;
	
	private float blindTimer;
	
	private float findCoverTimer;
	
	private float blockTimer;
	
	private float BlindShootTimer;
	
	private Vector3 OffsetAccuracy = Vector3.zero;
	
	private bool Spoke = false;

    [System.NonSerialized]
    public bool isRunning;

    [System.NonSerialized]
	public bool isAiming;

    [System.NonSerialized]
	public bool isShooting;

    [System.NonSerialized]
	public bool isCovering;

    [System.NonSerialized]
    public float Accuracy = 0.4f;

    public IEnumerator Start() {
		PlayerHead = GameObject.FindWithTag("PlayerHead").transform;
		PlayerChest = GameObject.FindWithTag("PlayerChest").transform;
		Player = GameObject.FindWithTag("Player").transform;
		muzzleFlash.enabled= false;
		muzzleGlow.enabled= false;
		shootLight.intensity= 0;
		// Spreads out the moment each soldier picks a checkpoint. A taken checkpoint is untagged
		// in Update, so a soldier that picks later won't find it.
		var randomWait  =  Random.Range(0.0f,3.0f);
		yield return new WaitForSeconds (randomWait);
		FindCheckpoint();
	}
	
	/// <summary>
	/// Compares squared distances, which keeps the same order without a square root. The strict
	/// comparison keeps the first of equally near checkpoints. With no tagged checkpoints the
	/// previous closestCheckpoint is returned unchanged. Calling this also sets GoToCheckpoint.
	/// </summary>
	public GameObject FindClosestCheckpoint() {
		GoToCheckpoint = true;
		var gos  =  new GameObject[0];
		gos = GameObject.FindGameObjectsWithTag("Checkpoint");
		var distance  =  Mathf.Infinity;
		var position  =  transform.position;
		foreach (var go in gos) {
			var diff  =  go.transform.position - position;
			var curDistance  =  diff.sqrMagnitude;
			if (!(curDistance >= distance)) {
				closestCheckpoint = go;
				distance = curDistance;
			}
		}
		return closestCheckpoint;
	}
	
	/// <summary>
	/// Works like FindClosestCheckpoint but stores its result in closestCover. If no object is
	/// tagged "Cover", it returns whatever closestCover already held.
	/// </summary>
	public GameObject FindClosestCover() {
		var gos  =  new GameObject[0];
		gos = GameObject.FindGameObjectsWithTag("Cover");
		var distance  =  Mathf.Infinity;
		var position  =  transform.position;
		foreach (var go in gos) {
			var diff  =  go.transform.position - position;
			var curDistance  =  diff.sqrMagnitude;
			if (!(curDistance >= distance)) {
				closestCover = go;
				distance = curDistance;
			}
		}
		return closestCover;
	}
	
	public void FindCover() {
		var covers  =  new GameObject[0];
		covers = GameObject.FindGameObjectsWithTag("Cover");
		// Picks covers at random and recurses until one lies within 20 units, which ends once the
		// nearest is that close; else the nearest is kept. With no "Cover" objects there is none.
		if (covers.Length == 0) { closestCover = null; return; }
		var num  =  Random.Range(0,covers.Length);
		closestCover = covers[num];
		var dist  =  Vector3.Distance(transform.position, closestCover.transform.position);
		if (!(dist < 20) && Vector3.Distance(transform.position, FindClosestCover().transform.position) < 20) FindCover();
	}
	
	public void FindCheckpoint() {
		var gos  =  new GameObject[0];
		gos = GameObject.FindGameObjectsWithTag("Checkpoint");
		// Same retry as FindCover with a 30 unit limit; with no "Checkpoint" objects the soldier
		// stays where it is.
		if (gos.Length == 0) return;
		var num  =  Random.Range(0,gos.Length);
		closestCheckpoint = gos[num];
		var dist  =  Vector3.Distance(transform.position, closestCheckpoint.transform.position);
		if (!(dist < 30) && Vector3.Distance(transform.position, FindClosestCheckpoint().transform.position) < 30) FindCheckpoint();
		else GoToCheckpoint = true;
	}
	
	public void Update() {
		// The components are fetched again on every frame, so each must be present on the same
		// object or, for the animation, on a child.
		var Anim = GetComponentInChildren<MercenaryAnimation>();
		var Force = GetComponent<ForceField>();
		var Health = GetComponent<EnemyHealth>();
		NavComponent = transform.GetComponent<NavMeshAgent>();
		Distance = Vector3.Distance(transform.position,PlayerHead.position);
		shootTimer += Time.deltaTime;
		effectTimer += Time.deltaTime;
		if (NavComponent.hasPath) isRunning = true;
		else isRunning = false;
		// Speed 0 while a blocking animation plays, 4 while freezing, and 8 otherwise.
		if (Anim.animationBusy) NavComponent.speed= 0;
		else if (Health.isFreezing) NavComponent.speed= 4;
		else NavComponent.speed= 8;
		// While the soldier is burning or electrocuted, all decisions are skipped and the agent is
		// told to stay put.
		if (!Health.onFire && !Health.isElectrocuted) {
			// Stopping distance 0 lets the agent reach the exact cover or checkpoint point.
			// Otherwise it halts closestDistance short of its target.
			if (isCovering || GoToCheckpoint)  NavComponent.stoppingDistance= 0;
			else NavComponent.stoppingDistance= closestDistance;
			if (reachCheckpoint) {
				// The player counts as unseen only when the lines from both eyes are blocked; one
				// clear eye is enough to see.
				if (Physics.Linecast(RightEye.transform.position,PlayerHead.transform.position,ViewMask.value) && Physics.Linecast(LeftEye.transform.position,PlayerHead.transform.position,ViewMask.value))canSeePlayer= false;
				else canSeePlayer= true;
				// Hysteresis with the defaults: within 15.5 units the flag is set, and at 25 or
				// more it is cleared; in between it keeps its old value. Coming in from 30 units,
				// the soldier keeps seeking until it is 15.5 away. Backing off from 14 to 20
				// units, it seeks only if it loses sight of the player.
				if (!(Distance > closestDistance + 0.5f)) reachedClosestDistance = true;
				else if (Distance >= seekingDistance) reachedClosestDistance = false;
				if (Distance >= closestDistance && !reachedClosestDistance || Distance >= seekingDistance || !canSeePlayer && Distance >= closestDistance && reachedClosestDistance) {
					blindTimer += Time.deltaTime;
					// The conditions must hold for a quarter second of frames in a row before the
					// soldier starts chasing, since any frame that fails them resets blindTimer.
					if (blindTimer >= 0.25f) seekPlayer = true;
				}
				else {
					blindTimer = 0;
					seekPlayer = false;
				}
				if (ForceField.On) seekPlayer = false;
				// A missing or destroyed cover gives way to the nearest one, or ends covering if none is left.
				if (isCovering && closestCover == null && FindClosestCover() == null) isCovering = false;
				if (isCovering &&  !Anim.animationBusy) {
					findCoverTimer += Time.deltaTime;
					// Untagging reserves this cover, so other soldiers' "Cover" searches no longer
					// return it.
					closestCover.gameObject.tag = "Untagged";
					NavComponent.destination = closestCover.transform.position;
					var distance  =  Vector3.Distance(transform.position, closestCover.transform.position);
					// Arriving within half a unit ends covering, so from the next step on the
					// blocked-line-of-fire check runs again.
					if (distance <= 0.5f) isCovering = false;
					// After 8 seconds the soldier switches to the nearest cover still tagged. The
					// current one is untagged and so is not a candidate.
					if (findCoverTimer >= 8 || closestCover == null) {
						findCoverTimer = 0;
						FindClosestCover();
						isCovering = true;
					}
				}
				if (!isCovering) {
					var forward  =  transform.TransformDirection(Vector3.forward);
					// A hit within 25 units straight ahead on ViewMask counts as a blocked shot.
					// Only after more than 1.5 s of blocking does the soldier pick cover: the
					// nearest one if the player is within 15 units, otherwise a random one through
					// FindCover.
					if (Physics.Raycast(LineOfFire.transform.position,forward,25,ViewMask.value)) {
						blockTimer += Time.deltaTime;
						if (!(blockTimer <= 1.5f)) {
							if (Distance <= 15) {
								FindClosestCover();
								isCovering = true;
								blockTimer = 0;
							}
							else if (Distance > 15) {
								FindCover();
								isCovering = true;
								blockTimer = 0;
							}
						}
					}
					else {
						isCovering = false;
						blockTimer = 0;
					}
				}
				else blockTimer = 0;
				if (!isCovering) {
					if (seekPlayer) NavComponent.destination = Player.transform.position;
					else NavComponent.destination = transform.position;
				}
				if (!seekPlayer && !(isCovering || Anim.animationBusy) && !(PlayerHealth.currentHealth <= 0)) {
					// The offset rolled at the previous shot is applied here, so each new shot
					// aims with the spread chosen when the last one was fired.
					bulletLocation.transform.LookAt(PlayerChest.position + OffsetAccuracy);
					var forward  =  PlayerHead.position - transform.position;
					forward.y = 0;
					var rotation  =  Quaternion.LookRotation(forward);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);
					isAiming = true;
					// The 0.3 s gate allows at most about three shots per second, and only after
					// the animation reports that the aim pose is ready.
					if (Anim.canShoot && !(shootTimer < 0.3f)) {
						// Each axis gets a random value in ±Accuracy: ±0.4 units normally, ±2.5
						// after BlindShoot.
						OffsetAccuracy = new Vector3(Random.Range(-Accuracy,Accuracy),Random.Range(-Accuracy,Accuracy),Random.Range(-Accuracy,Accuracy));
						audio.PlayOneShot(shootSound);
						var rocketClone  =  (Transform)Instantiate(Bullet, bulletLocation.transform.position, bulletLocation.transform.rotation);
						rocketClone.rigidbody.velocity = bulletLocation.transform.forward * 60;
						var rocketShell  =  (Transform)Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation);
						rocketShell.rigidbody.velocity = shellLocation.transform.up * Random.Range(2, 4);
						isShooting = true;
						muzzleFlash.enabled = true;
						muzzleGlow.enabled= true;
						shootLight.intensity= 4;
						shootTimer = 0;
						effectTimer = 0;
					}
				}
				else isAiming = false;
			}
			else if (GoToCheckpoint && !reachCheckpoint) {
				if (closestCheckpoint && closestCheckpoint.gameObject.name != "CheckpointMaster") closestCheckpoint.gameObject.tag = "Untagged";
				NavComponent.stoppingDistance = 0;
				NavComponent.destination = closestCheckpoint.transform.position;
				var dist  =  Vector3.Distance(transform.position, closestCheckpoint.transform.position);
				if (!(dist > 0.5f)) reachCheckpoint = true;
			}
		}
		else NavComponent.destination = transform.position;
		// From intensity 4 after a shot, a decay of 20 per second brings it to zero about 0.2 s
		// later.
		shootLight.intensity -= Time.deltaTime * 20;
		// The glow stays on for 0.05 s after a shot and the flash for 0.1 s.
		if (!(effectTimer < 0.05f))muzzleGlow.enabled= false;
		if (!(effectTimer < 0.1f))muzzleFlash.enabled= false;
		if (Anim.animationBusy) isAiming = false;
		// Accuracy is put back to 0.4 every frame. The wider spread from BlindShoot therefore only
		// applies to a shot fired in a frame where BlindShoot ran before this Update.
		Accuracy = 0.4f;
		// BlindShootTimer grows only through BlindShoot and is never lowered elsewhere. After 6 s
		// of accumulated calls, the soldier goes to a random nearby cover and the count starts
		// over.
		if (!(BlindShootTimer < 6)) {
			FindCover();
			isCovering = true;
			BlindShootTimer = 0;
		}
		var up  =  transform.TransformDirection(Vector3.down);
		var hit  =  new RaycastHit();
		// Casts from 0.25 units above the pivot, 0.5 units along the soldier's down direction.
		// When nothing is under its feet, it moves the soldier along world x by one unit per
		// second.
		if (!Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z), up, out hit, 0.5f)) {
			var x  =  transform.position.x + Time.deltaTime;
			var pos  =  transform.position;
			pos.x = x;
			transform.position = pos;
		}
	}
	
	public void BlindShoot() {
		Accuracy = 2.5f;
		// Adds frame time on each call, so the 6 s threshold in Update counts the time spent being
		// blind-shot at.
		BlindShootTimer += Time.deltaTime;
	}
	
}
