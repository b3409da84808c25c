using UnityEngine;
using System;

/// <summary>
/// Tutorial variant. It has fire only, with no difficulty scaling, currency or stats. It always
/// heals the player on death. It is an EnemyHealth, sharing its health, fire and particle fields,
/// so the weapons and the animation that look up EnemyHealth reach these rules.
/// </summary>
[Serializable]
public class EnemyHealthPrologue : EnemyHealth {
	
	private bool DeathByBodyShot;
	
	private string DeathBy = string.Empty;
	
	private float ParticleTimer;
	
	private Transform FireParticles1;
	
	public override void Start() 
	{			
		//Set Health
		currentHealth = totalHealth;
	}
	
	public override void Update() 
	{
		if (onFire)
		{
			currentHealth -= Time.deltaTime * 10;
			ParticleTimer += Time.deltaTime;
			
			if(ParticleTimer >= 3) {
				onFire = false;
			}
			
			if (currentHealth <= 0) {
				TypeOfDeath("Fire");	
			}
		}
		
		if(currentHealth <= 0)
			Die();
	}
	
	public override void DamageEnemy(int damage) 
	{
		currentHealth -= damage;		
	}
	
	public override void SetFire()
	{
		// The previous fire instance is released before it is replaced.
		if (onFire)
			FireParticles1.transform.parent = null;
		ParticleTimer = 0;
		FireParticles1 = (Transform)Instantiate(FireParticles, RootNode.transform.position, transform.rotation);
		FireParticles1.transform.parent = RootNode.transform;
		
		onFire = true;
	}
	
	public override void TypeOfDeath(string deathBy) 
	{
		if (currentHealth <= 0)
			DeathBy = deathBy;		
	}
	
	public override void bodyShot() 
	{
		if (currentHealth <= 0) {
			DeathByBodyShot = true;
		}
	}
	
	public override void Die() 
	{
		EnemyRagdoll Ragdoll = GetComponentInChildren<EnemyRagdoll>();
		HUD hud = (HUD) FindObjectOfType(typeof(HUD));
			
		if (DeathBy == "Fire")
			Ragdoll.BroadcastMessage("ReplaceWithFire", 3);
		else Ragdoll.BroadcastMessage("ReplaceWithDefault", 1);

		//Heal hp
		PlayerHealth.currentHealth += healthGiven;

		//Destroy
		Destroy(gameObject);
	}
}
