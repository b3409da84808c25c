/*
 * Plays the sharpshooter's animations based on its parent's SharpshooterController and
 * EnemyHealth, and reports two flags back. canShoot means the aim clip has reached time 1.
 * animationBusy means a burning or electrocution clip is playing. Shoot and melee are raised to
 * layer 2 until they finish, and then the controller's matching flag is cleared.
 */
using UnityEngine;

[System.Serializable]
public class SharpshooterAnimation : MonoBehaviour {

	private AnimationState melee;
	
	private AnimationState shoot;
	
	private AnimationState run;
	
	private float randomAnimationSpeed = 1.5f;

    [System.NonSerialized]
    public bool canShoot;

    [System.NonSerialized]
    public bool animationBusy;

    public void Start() {
		animation.wrapMode= WrapMode.Loop;
		animation["aim"].wrapMode= WrapMode.ClampForever;
		run = animation["run"];
		var Aim  =  animation["aim"];
		shoot = animation["shoot"];
		melee = animation["melee"];
		var FireClip  =  animation["onFire"];
		Aim.speed= 2;
		shoot.speed= 1.5f;
		melee.speed = 1.75f;
		// Each sharpshooter gets its own burning-animation speed between 1.6 and 2.0, so burning
		// enemies do not move in step.
		randomAnimationSpeed = Random.Range(1.6f,2.0f);
		FireClip.speed= randomAnimationSpeed;
		animation.Stop();
	}
	
	public void Update() {
		var Sharp  =  transform.parent.GetComponent<SharpshooterController>();
		var Health  =  transform.parent.GetComponent<EnemyHealth>();
		if (Sharp.isAiming) animation.CrossFade("aim");
		else if (Sharp.isRunning) {
			// Rewinding aim while running makes canShoot fall back to false. After stopping, the
			// aim clip must play to time 1 again before the next shot.
			animation["aim"].time = 0;
			animation.CrossFade("run");
		}
		else animation.CrossFade("idle");
		if (Sharp.isShooting) {
			if (!(animation["shoot"].time > animation["shoot"].length)){
				shoot.layer= 2;
				animation.CrossFade("shoot");
			}
			else {
				shoot.layer= 0;
				animation.Stop("shoot");
				Sharp.isShooting = false;
			}
		}
		if (Sharp.isMeleeing) {
			if (!(animation["melee"]. time > animation["melee"].length)) {
				melee.layer= 2;
				animation.CrossFade("melee");
			}
			else {
				melee.layer= 0;
				animation.Stop("melee");
				Sharp.isMeleeing= false;
			}
		}
		if (animation["aim"].time >= 1) {
			if (!canShoot) canShoot = true;
		}
		else if (canShoot) canShoot = false;
		// The flag is set from the clips playing in this frame, so it goes true one Update after
		// onFire or electrocute starts and false one Update after they stop.
		if (animation.IsPlaying("onFire") || animation.IsPlaying("electrocute")) animationBusy= true;
		else animationBusy= false;
		if (Health.onFire) animation.Play("onFire");
		if (Health.isElectrocuted||Health.isCSElectrocuted) animation.Play("electrocute");
		// Freezing halves the run clip's speed from 1.3 to 0.65.
		if (Health.isFreezing) run.speed= 0.65f;
		else run.speed = 1.3f;
	}
	
}
