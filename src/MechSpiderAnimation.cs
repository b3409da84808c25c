using UnityEngine;

/// <summary>
/// Switches the spider between run and idle from its controller's isRunning. This object must be a
/// child of the controller's object.
/// </summary>
[System.Serializable]
public class MechSpiderAnimation : MonoBehaviour {
	// Can we shoot by aiming?
	[System.NonSerialized]
	public bool canShoot;
	// Check to see if an animation is going on, (death),so when a player hits, he doesnt try to shoot while being dead
	[System.NonSerialized]
	public bool animationBusy;
	
	private AnimationState run;
	
	// Initializes the animations	
	public virtual void Start () {
		// Loop all animations
		animation.wrapMode = WrapMode.Loop;
		// Find the running animation and set its speed.
		run = animation["run"];
		// The run clip plays at 1.5 times normal speed. Stop runs after this, so nothing plays
		// until Update cross-fades.
		run.speed = 1.5f;
		// Stop all the animations, when this script starts.
		animation.Stop();
	}
	
	// Function that responds to our AI these animations.
	public virtual void Update () {
		
		// Get the AI Character to figure out if the enemy is running or not
		MechSpiderController Enemy = transform.parent.GetComponent<MechSpiderController>();
		// Get the EnemyHealth component to check what actions the AI should be using
		EnemyHealth Health = transform.parent.GetComponent<EnemyHealth>();

		// If the enemy is running then run
		if (Enemy.isRunning)
			animation.CrossFade("run");
			// If the enemy is not running then go to the idle
		else
			animation.CrossFade("idle");
	}
	
	// Fix some crazy error that appears a lot when we save this enemy initially
	public virtual void Main () {}
}
