/*
 * Plays the prologue mercenary's animations based on its parent's MercenaryPrologueController and
 * EnemyHealth, and reports back when it may fire. canShoot turns on once the clamped aim clip
 * reaches time 1, which is half a real second at speed 2. The shoot clip, raised to layer 2,
 * clears the controller's isShooting once it has played past its length.
 */
using UnityEngine;

[System.Serializable]
public class MercenaryPrologueAnimation : MonoBehaviour {

    [System.NonSerialized]
    public bool canShoot;

	private AnimationState shoot;
	
	public void Start() {
		animation.wrapMode= WrapMode.Loop;
		animation["aim"].wrapMode= WrapMode.ClampForever;
		var AimClip  =  animation["aim"];
		shoot = animation["shoot"];
		var FireClip  =  animation["onFire"];
		AimClip.speed= 2;
		shoot.speed= 1.5f;
		FireClip.speed= 1.75f;
		animation.Stop();
	}
	
	public void Update() {
		var Mercenary  =  transform.parent.GetComponent<MercenaryPrologueController>();
		var Health  =  transform.parent.GetComponent<EnemyHealth>();
		if (Mercenary.isAiming) animation.CrossFade("aim");
		else animation.CrossFade("idle");
		if (Mercenary.isShooting) {
			if (!(animation["shoot"].time > animation["shoot"].length)) {
				shoot.layer = 2;
				animation.CrossFade("shoot");
			}
			else {
				shoot.layer = 0;
				animation.Stop("shoot");
				Mercenary.isShooting = false;
			}
		}
		if (animation["aim"].time >= 1) {
			if (!canShoot) canShoot = true;
		}
		else if (canShoot) canShoot = false;
		if (Health.onFire) animation.Play("onFire");
	}
	
}
