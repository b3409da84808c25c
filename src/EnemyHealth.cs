/*
 * Keeps an enemy's health and turns its death into rewards, stats and a ragdoll. Start scales the
 * reward and the health by store upgrade and difficulty, then fills currentHealth. The four
 * elemental setters detach the particles of earlier effects, restart one shared ParticleTimer and
 * raise a status flag. Update drains health while fire or electricity is active, clears a flag
 * once the timer reaches 3 seconds, and records the cause through TypeOfDeath before its last
 * check calls Die. Die picks the ragdoll and the reward from DeathBy and the hit flags, updates
 * global counters, and destroys the enemy.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyHealth : MonoBehaviour {

	public float totalHealth = 100;
	/// <summary>
	/// Filled from the scaled totalHealth in Start; damage and effects subtract from it with no
	/// floor, so it can drop below zero.
	/// </summary>
	[NonSerialized] public float currentHealth = 100;
	public int syntheticsGiven = 10;
	public int healthGiven = 20;

	public Transform FireParticles;
	public Transform IceParticles;
	public Transform ElectricityParticles;
	public Transform CentralServersElectricityParticles;
	public Transform RootNode;
	/// <summary>
	/// When true, the elemental setters only raise their status flag: no particles are moved or
	/// spawned and ParticleTimer is not reset.
	/// </summary>
	public bool MechSpider;
	
	[NonSerialized] public bool onFire;
	[NonSerialized] public bool isFreezing;
	[NonSerialized] public bool isElectrocuted;
	[NonSerialized] public bool isCSElectrocuted;
	
	/// <summary>
	/// Cause read by Die. Update never replaces "Explosives" with an elemental cause, and Die may
	/// rewrite the cause to "BodyShot" or "HeadShot" before passing it to the HUD.
	/// </summary>
	private string DeathBy = string.Empty;
	/// <summary>
	/// Set only when a shot finishes an enemy killed under an element; central-servers electricity
	/// is reported as "Electricity".
	/// </summary>
	private string ElementBy = string.Empty;
	
	private GameObject Hud;
	
	/// <summary>
	/// Raised only for the hit that kills, or by the destroy area; together with DeathBy they
	/// choose the reward and the ragdoll in Die.
	/// </summary>
	private bool DeathByBodyShot;
	private bool DeathByHeadShot;
	
	/// <summary>
	/// One timer for all four effects; each setter resets it, so the newest effect runs a full 3
	/// seconds and any older flag still set ends at the same moment.
	/// </summary>
	private float ParticleTimer;
	
	/// <summary>
	/// Live particle instances parented under RootNode; the setters use a set reference to decide
	/// which other effects to cancel.
	/// </summary>
	private Transform FireParticles1;
	private Transform IceParticles1;
	private Transform ElectricityParticles1;
	private Transform CSElectricityParticles1;
	
	public AudioClip[] onFireSounds;
	
	private bool soundPlay = false;
	
	public virtual void Start() 
	{
		//Unstoppable Mode
		if (StoreManager.Unstoppable == 0)
			healthGiven *= 1;
		// The int cast truncates: a healthGiven of 20 becomes 25 at level 2 and 30 at level 3.
		if (StoreManager.Unstoppable == 1)
			healthGiven = (int)(healthGiven * 1.15f);
		if (StoreManager.Unstoppable == 2)
			healthGiven = (int)(healthGiven * 1.25f);
		if (StoreManager.Unstoppable == 3)
			healthGiven = (int)(healthGiven * 1.5f);
		
		//Advanced Difficulty
		if(!SavingManager.survivalMode) {
			// Campaign levels 1, 2 and 3 scale health by 0.7, 1 and 1.2, so 100 becomes 70 or 120;
			// any other value leaves it unchanged.
			if(SavingManager.tempDifficulty == 1)
				totalHealth *= 0.7f;
			if(SavingManager.tempDifficulty == 2)
				totalHealth *= 1;
			if(SavingManager.tempDifficulty == 3)
				totalHealth *= 1.2f;
		} else {
			//Synthetics
			syntheticsGiven *= 3;
			//Survival Mode Difficulty
			if(SavingManager.survivalDifficulty == "Easy")
				totalHealth *= 0.7f;
			// Survival uses the same factors keyed by name, after the synthetics reward has been
			// tripled, so 10 becomes 30.
			if(SavingManager.survivalDifficulty == "Normal")
				totalHealth *= 1f;
			if(SavingManager.survivalDifficulty == "Hard")
				totalHealth *= 1.2f;
		}
		
		//Set Health
		currentHealth = totalHealth;
	}
	
	public virtual void Update() 
	{
		if (onFire)
		{
			// One random clip per burn; soundPlay clears only when the fire times out, so
			// re-igniting an enemy that is already burning does not restart the sound.
			if(onFireSounds.Length > 0 && soundPlay == false) {
				audio.clip = onFireSounds[UnityEngine.Random.Range(0, onFireSounds.Length)]; // Solves script error occuring when list of sounds is 0.
				audio.Play();
				soundPlay = true;
			}
			
			// Fire and both electric effects drain 10 health per second, about 30 over a full
			// 3-second effect; freezing drains none and only marks the cause.
			currentHealth -= Time.deltaTime * 10;
			ParticleTimer += Time.deltaTime;
			
			// The flag clears, but the health check below still runs in this same frame.
			if(ParticleTimer >= 3) {
				onFire = false;
				soundPlay = false;
			}
			
			if (currentHealth <= 0) {
				// Keeps an explosives cause, so a burning enemy finished by an explosion still
				// counts as an explosive kill.
				if (DeathBy != "Explosives")
					TypeOfDeath("Fire");
			}
		}
		
		if (isFreezing) 
		{
			ParticleTimer += Time.deltaTime;
			
			if (ParticleTimer >= 3)
				isFreezing = false;
			
			if (currentHealth <= 0 && DeathBy != "Explosives")
				TypeOfDeath("Ice");
		}
		
		if (isElectrocuted) 
		{
			currentHealth -= Time.deltaTime * 10;
			ParticleTimer += Time.deltaTime;
			
			if (ParticleTimer >= 3)
				isElectrocuted = false;
			
			if (currentHealth <= 0 && DeathBy != "Explosives")
				TypeOfDeath("Electricity");
		}
		
		if (isCSElectrocuted) 
		{
			currentHealth -= Time.deltaTime * 10;
			ParticleTimer += Time.deltaTime;
			
			if (ParticleTimer >= 3)
				isCSElectrocuted = false;
			
			if (currentHealth <= 0 && DeathBy != "Explosives")
				TypeOfDeath("CSElectricity");
		}
		
		// Runs after the effect blocks so that DeathBy is already set; damage from any source ends
		// here.
		if(currentHealth <= 0)
			Die();
	}
	
	public virtual void DamageEnemy(int damage) 
	{
		// Only lowers health; the death is handled in the next Update, which gives callers time to
		// call TypeOfDeath, bodyShot or headShot first.
		currentHealth -= damage;		
	}
	
	public virtual void SetFire() 
	{
		// Cancelled effects have their particles unparented rather than destroyed, so those
		// particles stop following the enemy.
		if (!MechSpider) {
			if (IceParticles1) {
				isFreezing = false;
				
				IceParticles1.transform.parent = null;
			}
			
			if (ElectricityParticles1) {
				isElectrocuted = false;
				
				ElectricityParticles1.transform.parent = null;
			}
			
			if (CSElectricityParticles1) {
				isCSElectrocuted = false;
				
				CSElectricityParticles1.transform.parent = null;
			}
			
			// Re-igniting while already burning detaches the old fire particles before spawning
			// new ones and restarting the timer.
			if (onFire)
				FireParticles1.transform.parent = null;
			ParticleTimer = 0;
			FireParticles1 = (Transform)Instantiate(FireParticles, RootNode.transform.position, transform.rotation);
			FireParticles1.transform.parent = RootNode.transform;
		} 
		
		onFire = true;
	}
	
	public virtual void Freeze() 
	{
		if (!MechSpider) {
			if (FireParticles1) {
				onFire = false;
				FireParticles1.transform.parent = null;
			}
			if (ElectricityParticles1) {
				isElectrocuted = false;
				ElectricityParticles1.transform.parent = null;
			}
			if (CSElectricityParticles1) {
				isCSElectrocuted = false;
    			CSElectricityParticles1.transform.parent = null;
			}
			
			if (isFreezing)
				IceParticles1.transform.parent = null;
			ParticleTimer = 0;
			IceParticles1 = (Transform)Instantiate(IceParticles, RootNode.transform.position, transform.rotation);
			IceParticles1.transform.parent = RootNode.transform;
		}
		
		isFreezing = true;
	}
	
	public virtual void Electrocute() 
	{
		if (!MechSpider) {
			if (FireParticles1) {
				onFire = false;			
				FireParticles1.transform.parent = null;
			}
			if (IceParticles1) {
				isFreezing = false;			
				IceParticles1.transform.parent = null;
			}
			if (CSElectricityParticles1) {
				isCSElectrocuted = false;
				CSElectricityParticles1.transform.parent = null;
			}
			
			if (isElectrocuted)
				ElectricityParticles1.transform.parent = null;
			ParticleTimer = 0;
			ElectricityParticles1 = (Transform)Instantiate(ElectricityParticles, RootNode.transform.position, transform.rotation);
			ElectricityParticles1.transform.parent = RootNode.transform;
		}
		
		isElectrocuted = true;
	}
	
	public virtual void CentralServersElectrocute() 
	{
		if (!MechSpider) {
			if (FireParticles1) {
				onFire = false;			
				FireParticles1.transform.parent = null;
			}
			if (IceParticles1) {
				isFreezing = false;			
				IceParticles1.transform.parent = null;
			}
			if (isElectrocuted) {
				isElectrocuted = false;
				ElectricityParticles1.transform.parent = null;
			}
			if (CSElectricityParticles1)
				CSElectricityParticles1.transform.parent = null;
			ParticleTimer = 0;
			CSElectricityParticles1 = (Transform)Instantiate(CentralServersElectricityParticles, RootNode.transform.position, transform.rotation);
			CSElectricityParticles1.transform.parent = RootNode.transform;
		}
		
		isCSElectrocuted = true;
	}
	
	public virtual void TypeOfDeath(string deathBy) 
	{
		// Records a cause only once health is at or below zero, so the killing damage must be
		// applied first; a later call overwrites an earlier cause.
		if (currentHealth <= 0)
			DeathBy = deathBy;		
	}
	
	public virtual void bodyShot() 
	{
		// Same rule as TypeOfDeath: only the hit that kills sets the flag.
		if (currentHealth <= 0) {
			DeathByBodyShot = true;
		}
	}
	
	public virtual void headShot() 
	{
		if (currentHealth <= 0) {
			DeathByHeadShot = true;
		}
	}
	
	public virtual void Die() 
	{
		EnemyRagdoll Ragdoll = GetComponentInChildren<EnemyRagdoll>();
			
		HUD hud = (HUD) FindObjectOfType(typeof(HUD));
			
		// Rewards with a base of 10: explosives give 15, a body shot on an element-affected enemy
		// gives 15, and a head shot gives 20. A cause not listed here spawns no ragdoll and keeps
		// the base reward.
		if (DeathBy == "Explosives") {
			syntheticsGiven = (int)(syntheticsGiven * 1.5f);
			Ragdoll.ReplaceWithFire(3);
			SurvivalStats.totalKillsByExplosives++;
		} else if (DeathBy == "Fire") {
			// Body shot is tested first, so if both flags are set the kill counts as a body shot.
			if (DeathByBodyShot) {
				syntheticsGiven = (int)(syntheticsGiven * 1.5f);
				Ragdoll.ReplaceWithFire(1);
				DeathBy = "BodyShot";
				ElementBy = "Fire";
				SurvivalStats.totalKillsByBullets++;
			} else if (DeathByHeadShot) {
				syntheticsGiven = syntheticsGiven * 2;
				Ragdoll.ReplaceWithFire(2);
				DeathBy = "HeadShot";
				ElementBy = "Fire";
				SurvivalStats.totalKillsByHeadshot++;
			} else {
				Ragdoll.ReplaceWithFire(3);
				SurvivalStats.totalKillsByFire++;
			}
		} else if (DeathBy == "Ice") {
			if (DeathByBodyShot) {
				syntheticsGiven = (int)(syntheticsGiven * 1.5f);
				Ragdoll.ReplaceWithIce(1);
				DeathBy = "BodyShot";
				ElementBy = "Ice";
				SurvivalStats.totalKillsByBullets++;
			} else if (DeathByHeadShot) {
				syntheticsGiven = syntheticsGiven * 2;
				Ragdoll.ReplaceWithIce(2);
				DeathBy = "HeadShot";
				ElementBy = "Ice";
				SurvivalStats.totalKillsByHeadshot++;
			} else {
				Ragdoll.ReplaceWithIce(3);
				SurvivalStats.totalKillsByIce++;
			}
		} else if (DeathBy == "Electricity") {
			if (DeathByBodyShot) {
				syntheticsGiven = (int)(syntheticsGiven * 1.5f);
				Ragdoll.ReplaceWithElectricity(1);
				DeathBy = "BodyShot";
				ElementBy = "Electricity";
				SurvivalStats.totalKillsByBullets++;
			} else if (DeathByHeadShot) {
				syntheticsGiven = syntheticsGiven * 2;
				Ragdoll.ReplaceWithElectricity(2);
				DeathBy = "HeadShot";
				ElementBy = "Electricity";
				SurvivalStats.totalKillsByHeadshot++;
			} else {
				Ragdoll.ReplaceWithElectricity(3);
				SurvivalStats.totalKillsByElectricity++;
			}
		} else if (DeathBy == "CSElectricity") {
			if (DeathByBodyShot) {
				syntheticsGiven = (int)(syntheticsGiven * 1.5f);
				Ragdoll.ReplaceWithCSElectricity(1);
				DeathBy = "BodyShot";
				ElementBy = "Electricity";
				SurvivalStats.totalKillsByBullets++;
			} else if (DeathByHeadShot) {
				syntheticsGiven = syntheticsGiven * 2;
				Ragdoll.ReplaceWithCSElectricity(2);
				DeathBy = "HeadShot";
				ElementBy = "Electricity";
				SurvivalStats.totalKillsByHeadshot++;
			} else {
				Ragdoll.ReplaceWithCSElectricity(3);
				SurvivalStats.totalKillsByElectricity++;
			}
		} else if (DeathBy == "IonPistol" || DeathBy == "Turret") {
			// A gun or turret kill with neither hit flag spawns no ragdoll and raises no kill-type
			// counter, but is still added to totalKilled below.
			if (DeathByBodyShot) {
				Ragdoll.ReplaceWithDefault(1);
				SurvivalStats.totalKillsByBullets++;
			} else if (DeathByHeadShot) {
				syntheticsGiven = (int)(syntheticsGiven * 1.5f);
				Ragdoll.ReplaceWithDefault(2);
				DeathBy = "HeadShot";
				SurvivalStats.totalKillsByHeadshot++;
			}
		}

		//Catalyst Kill Bonus
		if (StoreManager.Catalyster == 1)
			PlayerSkills.catalyst += 1.75f;
		if (StoreManager.Catalyster == 2)
			PlayerSkills.catalyst += 2.5f;
		if (StoreManager.Catalyster == 3)
			PlayerSkills.catalyst += 3.75f;
		if (StoreManager.Catalyster == 4)
			PlayerSkills.catalyst += 4.5f;

		//Heal hp
		if (PlayerHealth.currentHealth > 0)
			PlayerHealth.currentHealth += healthGiven;
		
		//Stats
		SurvivalStats.totalKilled ++;		
		// Added after every multiplier above, so in survival a head shot on a burning enemy adds
		// 60.
		SurvivalStats.totalSyntheticsMade += syntheticsGiven;

		// The HUD receives the cause as it may have been rewritten above, together with the final
		// reward and the element.
		hud.deathby(DeathBy, syntheticsGiven, ElementBy);
		
		WaveManager.TotalOnScreen--;
		
		//MultiKill
		HUD.MultiKill++;
		HUD.MultiKillTimer = 0;
		//Destroy
		Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter(Collider collider) 
	{
		//Destroy Area
		if (collider.gameObject.name == "DestroyArea") {
			// The next Update calls Die, which counts this as a body-shot gun kill and spawns the
			// default ragdoll.
			DeathByBodyShot = true;
			DeathBy = "IonPistol";
			currentHealth = 0;
		}
	}
}
