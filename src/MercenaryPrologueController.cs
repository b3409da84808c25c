/*
 * Runs a stationary prologue enemy that aims at and shoots the player's chest. When agressive is
 * set and the chest is within 32 units, the enemy turns toward it, lengthens its laser sight and
 * raises isAiming. The child MercenaryPrologueAnimation answers with canShoot, and this controller
 * then fires at most every 0.3 s while the player has health. Each shot spawns a bullet and a
 * shell, lights the muzzle effects and sets isShooting, which the animation later clears.
 */
using UnityEngine;

[System.Serializable]
public class MercenaryPrologueController : MonoBehaviour {
	
	public Transform Bullet;
	
	public Transform bulletShell;
	
	public Transform bulletLocation;
	
	public Transform shellLocation;
	
	public Renderer muzzleFlash;
	
	public Renderer muzzleGlow;
	
	public LineRenderer laser;
	
	public Light shootLight;
	
	public AudioClip shootSound;
	
	public bool agressive;
	
	private Transform PlayerChest;
	
	private float shootTimer;
	
	private float effectTimer;
	
	private float Distance;

    [System.NonSerialized]
    public bool isAiming;

    [System.NonSerialized]
    public bool isShooting;

    public void Start() {
		PlayerChest = GameObject.FindWithTag("PlayerChest").transform;
		muzzleFlash.enabled=false;
		muzzleGlow.enabled=false;
		shootLight.intensity=0;
		// The laser's end point is at 2 units while the enemy is idle and moves to 8 while it
		// aims.
		laser.SetPosition(1 , new Vector3(2,0,0));
	}
	
	public void Update() {
		var Anim = GetComponentInChildren<MercenaryPrologueAnimation>();
		Distance = Vector3.Distance(transform.position,PlayerChest.position);
		shootTimer += Time.deltaTime;
		effectTimer += Time.deltaTime;
		if (!(Distance > 32) && agressive) {
			bulletLocation.transform.LookAt(PlayerChest);
			var forward  =  PlayerChest.position - transform.position;
			forward.y = 0;
			var rotation  =  Quaternion.LookRotation(forward);
			// Only the flattened direction is used, so the body turns around the vertical axis and
			// does not tilt.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);
			isAiming = true;
			laser.SetPosition(1 , new Vector3(8,0,0));
			if (Anim.canShoot && !(PlayerHealth.currentHealth <= 0) && !(shootTimer < 0.3f)) {
				audio.PlayOneShot(shootSound);
				var rocketClone  =  (Transform)Instantiate(Bullet, bulletLocation.transform.position, bulletLocation.transform.rotation);
				rocketClone.rigidbody.velocity = bulletLocation.transform.forward * 60;
				var rocketShell  =  (Transform)Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation);
				rocketShell.rigidbody.velocity = shellLocation.transform.up * Random.Range(2, 4);
				isShooting = true;
				muzzleFlash.enabled = true;
					muzzleGlow.enabled=true;
				shootLight.intensity= 4;
				shootTimer = 0;
				effectTimer = 0;
			}
		}
		else {
			laser.SetPosition(1 , new Vector3(2,0,0));
			isAiming = false;
		}
		// This decays 15 per second, so a flash of intensity 4 fades out about 0.27 s after a
		// shot.
		shootLight.intensity -= Time.deltaTime * 15;
		if (!(effectTimer < 0.05f))
		muzzleGlow.enabled=false;
		if (!(effectTimer < 0.1f))
		muzzleFlash.enabled=false;
	}
	
}
