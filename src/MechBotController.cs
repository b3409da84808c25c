// Controls the Mech Bot, this script does everything except play animations and sounds
using System;
using UnityEngine;

/// <summary>
/// The battery drains 4 units per second, so the default 100 lasts 25 s. The bot dies once the
/// battery drops below zero.
/// </summary>
[Serializable]
public class MechBotController : MonoBehaviour
{
	public Transform GunBase;
	public Transform GunRotator;
	public Transform Bullet;
	public Transform bulletShell;
	public Transform shellLocation;
	public Transform bulletLocation;
	public Renderer muzzleFlash;
	public Renderer muzzleGlow;
	public TextMesh TextPercent;
	public Light shootLight;
	public int totalBattery = 100;
	private float currentBattery;
	private float percent;
	private Transform Cam;
	private float effectTimer;
	private NavMeshAgent NavComponent;
	private Transform Player;
	private float shootTimer;
	public LayerMask ViewMask;
	private float FindClosestEnemyTimer;
	private GameObject closestEnemy;
	private float distance;
	public Transform deadReplacement;
	public AudioClip[] shootSounds;

	/// <summary>
	/// Start replaces this battery value with totalBattery. shootTimer starts at 0.1 against the
	/// 0.2 threshold, so the first shot can come 0.1 s after spawning.
	/// </summary>
	public MechBotController()
	{
		currentBattery = 100f;
		shootTimer = .1f;
	}

	public virtual void Start()
	{
		// Set the battery to start full
		currentBattery = totalBattery;

		// Access the main character
		Player = ((Transform)GameObject.FindWithTag("Player").transform);

		// Access the main camera
		Cam = ((Transform)GameObject.FindWithTag("MainCamera").transform);

		// Set the colour of the Ball number text
		TextPercent.renderer.material.color = new Color(.25f, .75f, .75f, .7f);
	}

	/// <summary>
	/// Compares squared distances, which gives the same nearest result without square roots.
	/// closestEnemy is never cleared, so with no enemies found the previous target remains.
	/// </summary>
	public virtual GameObject FindClosestEnemy()
	{
		// Find all the enemies
		var enemies = (GameObject[])GameObject.FindGameObjectsWithTag("EnemyChest");
		var closestDistance = float.PositiveInfinity;
		var position = transform.position;
		float sqrDistance;
		Vector3 offset;
		for (var i = 0; i < enemies.Length; ++i)
		{
			offset = ((Vector3)(enemies[i].transform.position - position));
			sqrDistance = ((float)offset.sqrMagnitude);
			if(sqrDistance < closestDistance) 
			{
				closestEnemy = enemies[i];
				closestDistance = sqrDistance;
			}
		}
		
		// Return closestEnemy on this call
		return closestEnemy;
	}

	public virtual void Update()
	{
		// Access the mechbotanimation.js script
		var mechBotAnimation = GetComponentInChildren<MechBotAnimation>();

		// Access the navigation component of the MechBot
		NavComponent = transform.GetComponent<NavMeshAgent>();

		// Under 8 units the follow speed eases toward 2, otherwise toward 10, closing deltaTime of
		// the gap each frame.
		distance = Vector3.Distance(transform.position, Player.transform.position);

		FindClosestEnemyTimer += Time.deltaTime;
		shootTimer += Time.deltaTime;
		effectTimer += Time.deltaTime;

		// With totalBattery at 100 the percent falls by 4 per second, e.g. the label reads "[50%]"
		// after 12.5 s.
		currentBattery -= Time.deltaTime * 4;

		// When the opening animation of the MechBot is finished then it will follow the player
		if (mechBotAnimation.initiateFollow)
		{
			// The destination is refreshed every frame, so the bot keeps tracking the moving
			// player.
			NavComponent.destination = Player.transform.position;
		}

		// Set the speed at which robot will follow the player based on the distance between the player and bot
		if (distance < 8)
		{
			// Set the speed of which the robot approches the player
			NavComponent.speed = Mathf.Lerp(NavComponent.speed, 2, Time.deltaTime * 1);
		}
		else
		{
			// Set the speed of which the robot approches the player
			NavComponent.speed = Mathf.Lerp(NavComponent.speed, 10, Time.deltaTime * 1);
		}

		// The search walks every object tagged EnemyChest, so it runs every 0.5 s rather than
		// every frame.
		if (FindClosestEnemyTimer >= .5f)
		{
			FindClosestEnemy();
			FindClosestEnemyTimer = 0;
		}

		// A destroyed target tests false here, so the bot stops aiming at it.
		if (closestEnemy)
		{
			// Make the gun face closest target
			GunBase.transform.LookAt(closestEnemy.transform.position);

			// If no walls inbetween robot and target
			if (!(Physics.Linecast(transform.position, closestEnemy.transform.position, ViewMask.value)))
			{
				// Spin the gun
				GunRotator.transform.Rotate(Vector3.forward * Time.deltaTime * 1000);
				// At most one shot every 0.2 s (5 per second), and only while the linecast hits
				// nothing on ViewMask.
				if (shootTimer >= .2f)
				{
					audio.clip = shootSounds[UnityEngine.Random.Range(0, shootSounds.Length)];
					audio.Play();

					// The bullet leaves at 60 units per second. With integer Range(2, 4) the shell
					// is ejected at 2 or 3.
					var bullet = ((Transform)(((Transform)UnityEngine.Object.Instantiate(Bullet, bulletLocation.transform.position, bulletLocation.transform.rotation))));
					bullet.rigidbody.velocity = (bulletLocation.transform.forward * 60);

					var bulletShellObj = ((Transform)(((Transform)UnityEngine.Object.Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation))));
					bulletShellObj.rigidbody.velocity = shellLocation.transform.up * UnityEngine.Random.Range(2, 4);

					// Resetting effectTimer starts the flash: glow turns off after 0.025 s and the
					// flash after 0.05 s.
					shootLight.intensity = 4f;
					muzzleFlash.enabled = true;
					muzzleGlow.enabled = true;
					shootTimer = 0;
					effectTimer = 0;
				}
			}

		}

		// Change the time before the effect disappears
		if (effectTimer >= .025f)
		{
			muzzleGlow.enabled = false;
		} 

		if (effectTimer >= .05f)
		{
			muzzleFlash.enabled = false;
		}

		// Make the light fade when firing
		shootLight.intensity = Mathf.Lerp(shootLight.intensity, 0f, Time.deltaTime * 10);

		// Set the float 'percent' to the current health percent
		percent = ((currentBattery / totalBattery) * 100);

		// Make the Number text face the player
		TextPercent.transform.LookAt((2f * transform.position) - Cam.position);

		// Set the text to the number percent of the health - e.g. [99%]
		TextPercent.text = "[" + percent.ToString("f0") + "%]";


		// If the MechBot health is less than zero then the robot will die
		if (currentBattery < 0)
		{
			// Play the death function
			Die();
		}
	}

	public virtual void Die()
	{
		Transform dead = (Transform)Instantiate(deadReplacement, transform.position, transform.rotation);
		CopyTransformsRecurse(transform, dead);
		Destroy(gameObject);
	}

	/// <summary>
	/// Walks dst's children and matches each by name under src. Unmatched children keep the prefab
	/// pose.
	/// </summary>
	public static void CopyTransformsRecurse(Transform src, Transform dst)
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
		foreach (Transform child in dst)
		{
			Transform curSrc = src.Find(child.name);
			if (curSrc)
			{
				CopyTransformsRecurse(curSrc, child);
			}
		}
	}
}
