using UnityEngine;
using System;

/// <summary>
/// Tutorial variant. It has fire only, with no difficulty scaling, currency or stats. It always
/// heals the player on death.
/// </summary>
[Serializable]
public class EnemyHealthPrologue : MonoBehaviour {
	
	public float totalHealth = 100;
	[NonSerialized] public float currentHealth = 100;
	public int healthGiven = 20;

	public Transform FireParticles;
	
	public Transform RootNode;
	
	[NonSerialized] public bool onFire;
	
	private bool DeathByBodyShot;
	
	private string DeathBy = string.Empty;
	
	private float ParticleTimer;
	
	private Transform FireParticles1;
	
	public virtual void Start() 
	{			
		//Set Health
		currentHealth = totalHealth;
	}
	
	public virtual void Update() 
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
	
	public virtual void DamageEnemy(int damage) 
	{
		currentHealth -= damage;		
	}
	
	public virtual void SetFire()
	{
		// The previous fire instance is released before it is replaced.
		if (onFire)
			FireParticles1.transform.parent = null;
		ParticleTimer = 0;
		FireParticles1 = (Transform)Instantiate(FireParticles, RootNode.transform.position, transform.rotation);
		FireParticles1.transform.parent = RootNode.transform;
		
		onFire = true;
	}
	
	public virtual void TypeOfDeath(string deathBy) 
	{
		if (currentHealth <= 0)
			DeathBy = deathBy;		
	}
	
	public virtual void bodyShot() 
	{
		if (currentHealth <= 0) {
			DeathByBodyShot = true;
		}
	}
	
	public virtual void Die() 
	{
		EnemyRagdoll Ragdoll = (EnemyRagdoll) GetComponentInChildren(typeof(EnemyRagdoll));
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
