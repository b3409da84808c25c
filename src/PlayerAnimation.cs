using UnityEngine;

/// <summary>
/// Drives the player's clips the way the enemies' animation scripts drive theirs: aim, run or
/// idle on layer 0, the casts and the dash on layer 1, the shot on layer 2. It sits on the player
/// with PlayerController, and its flags are static so PlayerGun, PlayerSkills and
/// GravityPullObject read one value.
/// </summary>
[System.Serializable]
public class PlayerAnimation : MonoBehaviour
{
	// Set once the aim clip has played a full second, so the gun may fire.
	[System.NonSerialized]
	public static bool canShoot;
	// True while a cast clip plays, so no other cast or aim starts.
	[System.NonSerialized]
	public static bool animationBusy;
	// True while the dash clip plays.
	[System.NonSerialized]
	public static bool dashBusy;

	private string[] casts = { "Thermogenesis", "Siphon", "Electrolysis", "Glaciate", "ImperialCry", "VexelForceField", "AtomSmash", "GravityPull" };
	private AnimationState shoot;

	public virtual void Start()
	{
		animation.wrapMode = WrapMode.Loop;
		animation["aim"].wrapMode = WrapMode.ClampForever;
		animation["aim"].speed = 2;
		shoot = animation["shoot"];
		shoot.speed = 1.5f;
		foreach (string cast in casts)
		{
			animation[cast].wrapMode = WrapMode.Once;
			animation[cast].layer = 1;
		}
		animation["dash"].wrapMode = WrapMode.Once;
		animation["dash"].layer = 1;
		animation.Stop();
		canShoot = false;
		animationBusy = false;
		dashBusy = false;
	}

	public virtual void Update()
	{
		PlayerController controller = GetComponent<PlayerController>();
		if (PlayerGun.isAiming)
			animation.CrossFade("aim");
		else if (controller.GetSpeed() > 0)
		{
			// Rewound while running, so the player must aim a full second again before shooting.
			animation["aim"].time = 0;
			animation.CrossFade("run");
		}
		else
		{
			animation["aim"].time = 0;
			animation.CrossFade("idle");
		}

		// The shot plays over the lower layers until its time passes its length; that ends the
		// gun's isShooting.
		if (PlayerGun.isShooting)
		{
			if (shoot.time <= shoot.length)
			{
				shoot.layer = 2;
				animation.CrossFade("shoot");
			}
			else
			{
				shoot.layer = 0;
				animation.Stop("shoot");
				PlayerGun.isShooting = false;
			}
		}

		canShoot = animation["aim"].time >= 1;

		if (PlayerController.Dash)
			animation.Play("dash");
		dashBusy = animation.IsPlaying("dash");

		animationBusy = false;
		foreach (string cast in casts)
			if (animation.IsPlaying(cast))
				animationBusy = true;
	}

	// Each shot starts the shoot clip again from its beginning.
	public virtual void Shoot()
	{
		animation.Stop("shoot");
		shoot.layer = 2;
		animation.Play("shoot");
	}

	public virtual void Thermogenesis() { Cast("Thermogenesis"); }
	public virtual void Siphon() { Cast("Siphon"); }
	public virtual void Electrolysis() { Cast("Electrolysis"); }
	public virtual void Glaciate() { Cast("Glaciate"); }
	public virtual void ImperialCry() { Cast("ImperialCry"); }
	public virtual void VexelForceField() { Cast("VexelForceField"); }
	public virtual void AtomSmash() { Cast("AtomSmash"); }
	public virtual void GravityPull() { Cast("GravityPull"); }

	// Busy from the cast on, so a second click in the same frame is refused too.
	private void Cast(string clip)
	{
		animation.Play(clip);
		animationBusy = true;
	}
}
