/*
 * Drives the legacy Animation component each frame from the parent's
 * ExplosivesTechnicianController flags and its EnemyHealth status. Later calls win: run or idle
 * first, then sprint when Suicide is set, then throw on layer 2 over them, then onFire or
 * electrocute. animationBusy is computed before the status clips start in this frame. Freezing
 * slows run and sprint, overriding the speeds set in Start.
 */
using UnityEngine;
using System;

[Serializable]
public class ExplosivesTechnicianAnimation : MonoBehaviour {
	
	[NonSerialized] public bool spawnExplosives = false;
	
	[NonSerialized] public bool animationBusy;

	private AnimationState run;
	
	private AnimationState sprint;
	
	private float randomAnimationSpeed = 1.5f;
	
	public virtual void Start() 
	{
		animation.wrapMode = WrapMode.Loop;
		animation["throw"].wrapMode = WrapMode.Once;
		
		run = animation["run"];
		sprint = animation["sprint"];
		
		AnimationState anim = animation["throw"];
		AnimationState onFireAnimation = animation["onFire"];
					
		anim.layer = 2;
		
		sprint.speed = 1.5f;						
		
		anim.speed = 0.9f;	
		
		// Gives each technician its own burning-animation speed between 1.6 and 2.
		randomAnimationSpeed = UnityEngine.Random.Range(1.6f, 2f);
		onFireAnimation.speed = randomAnimationSpeed;
		
		// Stops every clip, so nothing plays until Update chooses one.
		animation.Stop();
	}
	
	public virtual void Update() 
	{
		ExplosivesTechnicianController animScript = transform.parent.GetComponent<ExplosivesTechnicianController>();	
		EnemyHealth enemyHealth = transform.parent.GetComponent<EnemyHealth>();	
		
		if (animScript.isRunning) {
			animation.CrossFade("run");
		} else {
			animation.CrossFade("idle");
		}
	
		if (animScript.Suicide) {
			animation.CrossFade("sprint", 0.5f);
		}
	
		if (animScript.isThrowing) {
			animation.Play("throw");
		}
		
		if (animation.IsPlaying("onFire") || animation.IsPlaying("electrocute") || animation.IsPlaying("throw")) {
			animationBusy = true;
		} else {
			animationBusy = false;
		}

		if (enemyHealth.onFire) {
			animation.Play("onFire");
		}

		if (enemyHealth.isElectrocuted || enemyHealth.isCSElectrocuted) {
			animation.Play("electrocute");
		}

		if (enemyHealth.isFreezing) {
			run.speed = 0.65f;
			sprint.speed = 0.8f;
		} else {
			run.speed = 1.3f;
			sprint.speed = 1.6f;
		}
	}
}
