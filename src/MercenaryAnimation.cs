using UnityEngine;

/// <summary>
/// Drives a mercenary's aim, run, shoot, fire and electrocution clips from its controller and
/// health; this object must be a child of the controller's object.
/// </summary>
[System.Serializable]
public class MercenaryAnimation : MonoBehaviour {
	// Can we shoot by aiming?
	[System.NonSerialized]
	public bool canShoot;
	// Check to see if an animation is going on, (death),so when a player hits, he doesnt try to shoot while being dead
	[System.NonSerialized]
	public bool animationBusy;
	
	private AnimationState shoot;
	private AnimationState run;
	
	private float randomAnimationSpeed = 1.5f;
	
	// Initializes the animations	
	public virtual void Start () {
		// Loop all animations
		animation.wrapMode = WrapMode.Loop;
		// Clamp the aim forward
		animation["aim"].wrapMode = WrapMode.ClampForever;
		// Find the running,shooting animations. Set their layer, and start speed.
		run = animation["run"];
		shoot = animation["shoot"];
		var onFire = animation["onFire"];
		// Find the animations to be used when aimming and onfire
		var aim = animation["aim"];
		// set their speeds as well		
		aim.speed = 2.0f;
		shoot.speed = 1.5f;
		// Random speed so burning enemies do not animate in step.
		randomAnimationSpeed = Random.Range(1.6f,2.0f);
		onFire.speed = randomAnimationSpeed;
		// Stop all the animations, when this script starts.
		animation.Stop();
	}
	
	// Function that responds to our AI these animations.
	public virtual void Update () {
		
		// Get the AI Character to figure out if the enemy is running or not
		MercenaryController Enemy = transform.parent.GetComponent<MercenaryController>();
		// Get the EnemyHealth component to check what actions the AI should be using
		EnemyHealth Health = transform.parent.GetComponent<EnemyHealth>();

		// If the enemy is aiming then do the aim
		if (Enemy.isAiming)
			animation.CrossFade("aim");
		// Else if the enemy is just running then run
		else if (Enemy.isRunning) {
			// Change the aim back to idle position
			animation["aim"].time = 0;
			animation.CrossFade("run");
		}
			// If the enemy is not running or shooting then go to the idle
		else
			animation.CrossFade("idle");
		
		// If the enemy has to shoot then shoot!
		if (Enemy.isShooting) {
			// play the regular shoot (make sures this animation is to be played at layer 2)
			if(animation["shoot"].time <= animation["shoot"].length) {
				// Layer 2 lets the shot play over the aim or run clip on the lower layer.
				shoot.layer =2;
				animation.CrossFade("shoot");
		}
			// Else means that the player has stopped shooting.
			else {
				// Change the layer back to normal playing layer
				shoot.layer = 0;
				// Stop playing the shooting
				animation.Stop("shoot");
				// Clearing the controller's flag here ends the burst once the clip's time passes
				// its length.
				Enemy.isShooting = false;
			}
		}
			// Check to see if the aiming animation is done, if it is, then the enemy can now shoot!
		if (animation["aim"].time >= 1) {
			// The aim clip is clamped forever, so its time only reaches 1 after a full second-long
			// aim; time is reset to 0 when the enemy runs.
			if(!canShoot)
				canShoot = true;
		}
		else {
			if(canShoot)
				canShoot = false;
		}
		
		// If any of the destroying animation is going on then start animationBusy (so the enemy cant do anything.)
		if (animation.IsPlaying("onFire") || animation.IsPlaying("electrocute")) 
			animationBusy = true; 
		else 
			animationBusy = false;

		// If the enemy is on fire or is electrocuted then play the respective animation
		if(Health.onFire)
			animation.Play("onFire");
		// Busy state is computed before these Play calls, so it shows up one frame later.
		if(Health.isElectrocuted || Health.isCSElectrocuted)
			animation.Play("electrocute");
				
		// Change the running speed
		if(Health.isFreezing)
			run.speed = 0.55f;
		else
			run.speed = 1.1f;
	}
	
	// Fix some crazy error that appears a lot when we save this enemy initially
	public virtual void Main () {}
}
