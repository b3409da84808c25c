/*
 * Drives the player's gun each frame: it points the muzzle at a target, recharges a shared
 * battery, decides whether the player is aiming, and spawns projectiles while the shoot button is
 * held. Update reads StoreManager upgrade levels to set the fire interval and recharge rate, and
 * reads the RadialSkill flags to choose between bullets, landmines and smoke. The bullet methods
 * then pick a prefab from the ammo upgrades. Every shot spends battery and resets two timers:
 * counter limits the fire rate, and effectTimer times the muzzle flash and glow. The static fields
 * let other classes read the aiming, shooting and battery state.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerGun : MonoBehaviour
{
	public Transform batteryBar;
	public Transform bullet;
	public Transform tritaniumBullet;
	public Transform ignitedBullet;
	public Transform explosiveBullet;
	public Transform landmineBullet;
	public Transform smokeBullet;
	public Transform bulletShell;
	public Transform shellLocation;
	public Transform gunMuzzle;
	public Transform bulletLocation1;
	public Transform bulletLocation2;
	public Transform bulletLocation3;
	public Transform target;
	public AudioClip audioEffect;
	public Renderer muzzleFlash;
	public Renderer muzzleGlow;
	public Renderer vLight;
	public Light shootLight;
	public Light flashLight;
	/// <summary>
	/// Static, so one value is shared by every PlayerGun and can be read from other classes; Update
	/// sets it every frame.
	/// </summary>
	[NonSerialized]
	public static bool isAiming;
	/// <summary>
	/// Set to true whenever a shot fires.
	/// </summary>
	[NonSerialized]
	public static bool isShooting;
	/// <summary>
	/// Battery charge on a 0 to 100 scale. Bullets need more than 4 and landmines or smoke more
	/// than 20, and each shot subtracts that amount, so firing never takes the charge to zero or
	/// below. Recharging only runs while the charge is under 100.
	/// </summary>
	[NonSerialized]
	public static float battery = (int) 100;
	/// <summary>
	/// Seconds since the last shot, compared with ShootReuse to limit the fire rate.
	/// </summary>
	private float counter;
	/// <summary>
	/// Seconds since the last shot, used only to hide the muzzle glow and flash soon after firing.
	/// </summary>
	private float effectTimer;
	/// <summary>
	/// Minimum seconds between bullet shots. Update resets it every frame from the RapidShot level.
	/// </summary>
	private float ShootReuse;
	public PlayerGun()
	{
		ShootReuse = 0.25f;
	}
	public virtual void Start()
	{
		// The muzzle effects and lights start hidden, and Update switches them on for each shot.
		muzzleFlash.enabled = false;
		muzzleGlow.enabled = false;
		shootLight.intensity = (int) 0;
		flashLight.intensity = (int) 0;
	}
	public virtual void Update()
	{
		gunMuzzle.transform.LookAt(target);
		counter += Time.deltaTime;
		effectTimer += Time.deltaTime;
		// Each RapidShot level cuts the interval by 0.025 s, from 0.25 s at level 0 to 0.175 s at
		// level 3, which is about 4 to 5.7 shots per second.
		if ((StoreManager.RapidShot == 0))
		{
			ShootReuse = 0.25f;
		}
		else
		{
			if ((StoreManager.RapidShot == 1))
			{
				ShootReuse = 0.225f;
			}
			else
			{
				if ((StoreManager.RapidShot == 2))
				{
					ShootReuse = 0.2f;
				}
				else
				{
					if ((StoreManager.RapidShot == 3))
					{
						ShootReuse = 0.175f;
					}
				}
			}
		}
		// The bar's x scale follows the charge fraction, so a charge of 60 gives a scale of 0.6;
		// the bar is only updated while the charge is below 100.
		if ((battery < 100))
		{
			var batteryPercent = (battery / 100);
			var scale = batteryBar.transform.localScale;
			scale.x = batteryPercent;
			batteryBar.transform.localScale = scale;
			// Recharge per second rises with ChargedCore: 5, 5.75, 6.5 or 8 units. Regaining the
			// 20 units a landmine costs therefore takes 4 s at level 0 and 2.5 s at level 3.
			if ((StoreManager.ChargedCore == 0))
			{
				battery += (Time.deltaTime * 5);
			}
			else
			{
				if ((StoreManager.ChargedCore == 1))
				{
					battery += (Time.deltaTime * 5.75f);
				}
				else
				{
					if ((StoreManager.ChargedCore == 2))
					{
						battery += (Time.deltaTime * 6.5f);
					}
					else
					{
						if ((StoreManager.ChargedCore == 3))
						{
							battery += (Time.deltaTime * 8);
						}
					}
				}
			}
		}
		// Aiming needs the Aim button held, with no pause menu, store or radial menu open, no busy
		// animation, and PlayerGunCollider allowing it. A player with no health can't aim.
		if (((((((((Input.GetButton("Aim") && !PauseMenu.isPaused)) && !PauseMenu.StoreOn)) && !RadialSkill.isRadialSkill)) && !PlayerAnimation.animationBusy)) && PlayerGunCollider.canAim)
		{
			if ((PlayerHealth.currentHealth <= 0))
			{
				isAiming = false;
			}
			else
			{
				isAiming = true;
			}
		}
		else
		{
			isAiming = false;
		}
		if (isAiming)
		{
			// Lerp with deltaTime * 10 closes part of the gap every frame, easing the flashlight
			// toward intensity 2 and the vLight alpha toward 0.125.
			flashLight.intensity = Mathf.Lerp(flashLight.intensity, 2, (Time.deltaTime * 10));
			var newAlpha = Mathf.Lerp(vLight.renderer.material.color.a, 0.125f, (Time.deltaTime * 10));
			var matColor = vLight.renderer.material.color;
			matColor.a = newAlpha;
			vLight.renderer.material.color = matColor;
			var anim = transform.root.GetComponent<PlayerAnimation>();
			if ((PlayerAnimation.canShoot))
			{
				if ((RadialSkill.BulletShot))
				{
					// A bullet shot needs at least ShootReuse seconds since the last shot and more
					// than 4 battery. At a charge of 8, one shot leaves 4, and further shots are
					// blocked until recharging lifts the charge above 4.
					if ((((Input.GetButton("Shoot") && !(counter < ShootReuse))) && !(battery <= 4)))
					{
						anim.Shoot();
						// Three bullets need both the DualShot and TriShot upgrades; DualShot on
						// its own gives two.
						if ((!StoreManager.DualShot && !StoreManager.TriShot))
						{
							SingleShot();
						}
						else
						{
							if ((StoreManager.DualShot && !StoreManager.TriShot))
							{
								DualShot();
							}
							else
							{
								if ((StoreManager.DualShot && StoreManager.TriShot))
								{
									TriShot();
								}
							}
						}
						// Effects shared by every bullet pattern: flash and glow turn on, the
						// shoot light is set to 4, 4 battery is spent, and both timers reset to
						// zero.
						isShooting = true;
						muzzleFlash.enabled = true;
						muzzleGlow.enabled = true;
						shootLight.intensity = 4;
						battery -= (int) 4;
						counter = (int) 0;
						effectTimer = (int) 0;
					}
				}
				else
				{
					if ((RadialSkill.LandmineShot))
					{
						// Landmine shots wait an extra 0.5 s beyond ShootReuse and need more than
						// 20 battery, all of which they spend.
						if ((((Input.GetButton("Shoot") && !(counter < (ShootReuse + 0.5f)))) && !(battery <= 20)))
						{
							anim.Shoot();
							LandmineShot();
							isShooting = true;
							muzzleFlash.enabled = true;
							muzzleGlow.enabled = true;
							shootLight.intensity = 4;
							battery -= (int) 20;
							counter = (int) 0;
							effectTimer = (int) 0;
						}
					}
					else
					{
						if ((RadialSkill.SmokeShot))
						{
							// Smoke shots use the same cooldown and battery cost as landmines.
							if ((((Input.GetButton("Shoot") && !(counter < (ShootReuse + 0.5f)))) && !(battery <= 20)))
							{
								anim.Shoot();
								SmokeShot();
								isShooting = true;
								muzzleFlash.enabled = true;
								muzzleGlow.enabled = true;
								shootLight.intensity = 4;
								battery -= (int) 20;
								counter = (int) 0;
								effectTimer = (int) 0;
							}
						}
					}
				}
			}
		}
		else
		{
			// When the player isn't aiming, the flashlight and the vLight alpha ease back toward
			// zero at the same rate.
			flashLight.intensity = Mathf.Lerp(flashLight.intensity, (int) 0, (Time.deltaTime * 10));
			var newAlpha = Mathf.Lerp(vLight.renderer.material.color.a, (int) 0, (Time.deltaTime * 10));
			var matColor = vLight.renderer.material.color;
			matColor.a = newAlpha;
			vLight.renderer.material.color = matColor;
		}
		// The shot light fades by 15 per second, so from 4 it reaches zero in about 0.27 s.
		shootLight.intensity -= (Time.deltaTime * 15);
		// The glow hides 0.025 s after a shot and the flash 0.05 s after, because effectTimer
		// restarts from zero on every shot.
		if (!(effectTimer < 0.025f))
		{
			muzzleGlow.enabled = false;
		}
		if (!(effectTimer < 0.05f))
		{
			muzzleFlash.enabled = false;
		}
	}
	/// <summary>
	/// Launches one landmine forward from bulletLocation1 at speed 40 and ejects a shell.
	/// </summary>
	public virtual void LandmineShot()
	{
		audio.PlayOneShot(audioEffect);
		var landmineBulletClone = (Transform)Instantiate(landmineBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
		landmineBulletClone.rigidbody.velocity = (bulletLocation1.transform.forward * (int) 40);
		var bulletShellClone = (Transform)Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation);
		// The int overload of Random.Range excludes its maximum, so the shell's upward speed is 2
		// or 3.
		bulletShellClone.rigidbody.velocity = (shellLocation.transform.up * UnityEngine.Random.Range((int) 2, (int) 4));
	}
	public virtual void SmokeShot()
	{
		// Spawns a smoke round at bulletLocation1 and ejects a shell.
		audio.PlayOneShot(audioEffect);
		var smokeBulletClone = (Transform)Instantiate(smokeBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
		var bulletShellClone = (Transform)Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation);
		bulletShellClone.rigidbody.velocity = (shellLocation.transform.up * UnityEngine.Random.Range((int) 2, (int) 4));
	}
	/// <summary>
	/// Picks the bullet prefab from the stacked ammo upgrades. No upgrade gives the plain bullet,
	/// Tritanium gives the tritanium bullet, Tritanium plus Ignited gives the ignited bullet, and
	/// all three give the explosive bullet. The chosen bullet then flies from bulletLocation1 at
	/// speed 60.
	/// </summary>
	public virtual void SingleShot()
	{
		audio.PlayOneShot(audioEffect);
		Transform bulletClone = null;
		if (((!StoreManager.TritaniumShot && !StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
		{
			bulletClone = (Transform)Instantiate(bullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
		}
		else
		{
			if (((StoreManager.TritaniumShot && !StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
			{
				bulletClone = (Transform)Instantiate(tritaniumBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
			}
			else
			{
				if (((StoreManager.TritaniumShot && StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
				{
					bulletClone = (Transform)Instantiate(ignitedBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
				}
				else
				{
					if (((StoreManager.TritaniumShot && StoreManager.IgnitedShot && StoreManager.ExplosiveShot)))
					{
						bulletClone = (Transform)Instantiate(explosiveBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
					}
				}
			}
		}
		bulletClone.rigidbody.velocity = (bulletLocation1.transform.forward * (int) 60);
		Transform bulletShellClone;
		bulletShellClone = (Transform)Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation);
		bulletShellClone.rigidbody.velocity = (shellLocation.transform.up * UnityEngine.Random.Range((int) 2, (int) 4));
		// Adds one to SurvivalStats for each bullet fired; DualShot adds 2 and TriShot adds 3.
		SurvivalStats.totalBulletsShot++;
	}
	/// <summary>
	/// Uses the same prefab choice as SingleShot, but fires two bullets, from bulletLocation2 and
	/// bulletLocation3, and ejects one shell.
	/// </summary>
	public virtual void DualShot()
	{
		audio.PlayOneShot(audioEffect);
		Transform bulletClone = null;
		Transform bulletClone02 = null;
		if (((!StoreManager.TritaniumShot && !StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
		{
			bulletClone = (Transform)Instantiate(bullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
			bulletClone02 = (Transform)Instantiate(bullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
		}
		else
		{
			if (((StoreManager.TritaniumShot && !StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
			{
				bulletClone = (Transform)Instantiate(tritaniumBullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
				bulletClone02 = (Transform)Instantiate(tritaniumBullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
			}
			else
			{
				if (((StoreManager.TritaniumShot && StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
				{
					bulletClone = (Transform)Instantiate(ignitedBullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
					bulletClone02 = (Transform)Instantiate(ignitedBullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
				}
				else
				{
					if (((StoreManager.TritaniumShot && StoreManager.IgnitedShot && StoreManager.ExplosiveShot)))
					{
						bulletClone = (Transform)Instantiate(explosiveBullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
						bulletClone02 = (Transform)Instantiate(explosiveBullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
					}
				}
			}
		}
		bulletClone.rigidbody.velocity = (bulletLocation2.transform.forward * (int) 60);
		bulletClone02.rigidbody.velocity = (bulletLocation3.transform.forward * (int) 60);
		var bulletShellClone = (Transform)Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation);
		bulletShellClone.rigidbody.velocity = (shellLocation.transform.up * UnityEngine.Random.Range((int) 2, (int) 4));
		SurvivalStats.totalBulletsShot += (int) 2;
	}
	/// <summary>
	/// Fires three bullets of the same prefab choice, from bulletLocation2, bulletLocation3 and
	/// bulletLocation1, and still ejects only one shell.
	/// </summary>
	public virtual void TriShot()
	{
		audio.PlayOneShot(audioEffect);
		Transform bulletClone = null;
		Transform bulletClone02 = null;
		Transform bulletClone03 = null;
		if (((!StoreManager.TritaniumShot && !StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
		{
			bulletClone = (Transform)Instantiate(bullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
			bulletClone02 = (Transform)Instantiate(bullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
			bulletClone03 = (Transform)Instantiate(bullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
		}
		else
		{
			if (((StoreManager.TritaniumShot && !StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
			{
				bulletClone = (Transform)Instantiate(tritaniumBullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
				bulletClone02 = (Transform)Instantiate(tritaniumBullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
				bulletClone03 = (Transform)Instantiate(tritaniumBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
			}
			else
			{
				if (((StoreManager.TritaniumShot && StoreManager.IgnitedShot && !StoreManager.ExplosiveShot)))
				{
					bulletClone = (Transform)Instantiate(ignitedBullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
					bulletClone02 = (Transform)Instantiate(ignitedBullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
					bulletClone03 = (Transform)Instantiate(ignitedBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
				}
				else
				{
					if (((StoreManager.TritaniumShot && StoreManager.IgnitedShot && StoreManager.ExplosiveShot)))
					{
						bulletClone = (Transform)Instantiate(explosiveBullet, bulletLocation2.transform.position, bulletLocation2.transform.rotation);
						bulletClone02 = (Transform)Instantiate(explosiveBullet, bulletLocation3.transform.position, bulletLocation3.transform.rotation);
						bulletClone03 = (Transform)Instantiate(explosiveBullet, bulletLocation1.transform.position, bulletLocation1.transform.rotation);
					}
				}
			}
		}
		bulletClone.rigidbody.velocity = (bulletLocation2.transform.forward * (int) 60);
		bulletClone02.rigidbody.velocity = (bulletLocation3.transform.forward * (int) 60);
		bulletClone03.rigidbody.velocity = (bulletLocation1.transform.forward * (int) 60);
		var bulletShellClone = (Transform)Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation);
		bulletShellClone.rigidbody.velocity = (shellLocation.transform.up * UnityEngine.Random.Range((int) 2, (int) 4));
		SurvivalStats.totalBulletsShot += (int) 3;
	}
}
