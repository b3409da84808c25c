/*
 * Keeps the player's health in static fields that other scripts read, and each frame redraws a
 * percentage readout and scales a bar along x to match. Update clamps health, recomputes the
 * percentage, applies the Constitution maximum, regenerates health, and broadcasts Die once when
 * health reaches zero. DamagePlayer scales damage down by Reinforcement level, restarts the
 * regeneration delay, and triggers a blood effect and camera shake. Die waits, then sets the
 * game-over flag.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class PlayerHealth : MonoBehaviour
{
	public TextMesh healthText;
	public GameObject healthBar;
	public GameObject healthBarMesh;
	public GameObject bloodEffect;
	public bool Survival;

	float regenerationTimer;
	[NonSerialized]
	public static float currentHealth = 500f;
	[NonSerialized]
	public static float totalHealth = 500f;
	[NonSerialized]
	public static float healthPercent = 100f;
	GameObject[] totalBloodEffects;
	bool isAlive = true;

	public virtual void Awake()
	{
		isAlive = true;
	}

	public virtual void Start()
	{
		// totalHealth may still hold an earlier Constitution value here, because ApplyConstitution
		// first runs in Update.
		currentHealth = totalHealth;
		healthText.renderer.material.color = new Color(0.4f, 0.78f, 0.78f, 1);
		healthBarMesh.renderer.material.color = new Color(0.4f, 0.78f, 0.78f, 0.5f);
	}

	public virtual void Update()
	{
		regenerationTimer += Time.deltaTime;
		// The clamp runs before ApplyConstitution, so a lowered maximum takes effect on the next
		// frame.
		currentHealth = Mathf.Clamp(currentHealth, 0, totalHealth);
		healthPercent = currentHealth / totalHealth * 100;
		healthText.text = "[" + healthPercent.ToString("f1") + "%]";

		float scaleBar = currentHealth / totalHealth;

		Vector3 scale = healthBar.transform.localScale;
		scale.x = scaleBar;
		healthBar.transform.localScale = scale;

		ApplyConstitution();

		// Regeneration starts only after two seconds without damage and runs at 15 per second
		// below a threshold set by Rejuvenation. For example, at level 1 and 40% health, health
		// rises until it passes 45%. Any other level never regenerates.
		if(regenerationTimer >= 2 && currentHealth > 0)
		{
			if(StoreManager.Rejuvenation == 0)
			{
				if(healthPercent <= 30)
				{
					currentHealth += Time.deltaTime * 15;
				}
			}
			else if(StoreManager.Rejuvenation == 1)
			{
				if(healthPercent <= 45)
				{
					currentHealth += Time.deltaTime * 15;
				}
			}
			else if(StoreManager.Rejuvenation == 2)
			{
				if(healthPercent <= 60)
				{
					currentHealth += Time.deltaTime * 15;
				}
			}
		}

		// isAlive stops Die from being broadcast again on later frames while health stays at zero.
		if(currentHealth <= 0 && isAlive)
		{
			BroadcastMessage ("Die");
			currentHealth = 0;
			isAlive = false;
		}

		// For example, 50% gives yellow. A value between 60 and 61 also falls to the yellow
		// branch.
		if(healthPercent >= 61)
		{
			healthText.renderer.material.color = new Color(0.4f, 0.78f, 0.78f, 1);
			healthBarMesh.renderer.material.color = new Color(0.4f, 0.78f, 0.78f, 0.5f);
		} 
		else if(healthPercent >= 41)
		{
			healthText.renderer.material.color = new Color(0.78f, 0.78f, 0.4f, 1);
			healthBarMesh.renderer.material.color = new Color(0.78f, 0.78f, 0.4f, 0.5f);
		}
		else if(healthPercent >= 21)
		{
			healthText.renderer.material.color = new Color(0.78f, 0.6f, 0.4f, 1);
			healthBarMesh.renderer.material.color = new Color(0.78f, 0.6f, 0.4f, 0.5f);
		}
		else if(healthPercent >= 0)
		{
			healthText.renderer.material.color = new Color(0.78f, 0.4f, 0.4f, 1);
			healthBarMesh.renderer.material.color = new Color(0.78f, 0.4f, 0.4f, 0.5f);
		}
	}

	/// <summary>
	/// Sets totalHealth from the Constitution level; the store calls it too, to refill health to
	/// the new maximum.
	/// </summary>
	public static void ApplyConstitution()
	{
		if(StoreManager.Constitution == 0)
		{
			totalHealth = 500;
		}
		else if(StoreManager.Constitution == 1)
		{
			totalHealth = 575;
		}
		else if(StoreManager.Constitution == 2)
		{
			totalHealth = 625;
		}
		else if(StoreManager.Constitution == 3)
		{
			totalHealth = 750;
		}
	}

	public virtual void DamagePlayer(int damage)
	{
		if(StoreManager.Reinforcement == 0)
		{
			damage = damage / 1;
		}
		else if(StoreManager.Reinforcement == 1)
		{
			// The cast truncates. For example, 50 damage at level 3 gives 50 / 1.3 = 38.46, so 38.
			damage = (int)(damage / 1.1f);
		}
		else if(StoreManager.Reinforcement == 2)
		{
			damage = (int)(damage / 1.2f);
		}
		else if(StoreManager.Reinforcement == 3)
		{
			damage = (int)(damage / 1.3f);
		}
		regenerationTimer = 0;
		currentHealth -= damage;
		totalBloodEffects = GameObject.FindGameObjectsWithTag ("BloodEffect");
		// A new blood effect spawns only while three or fewer tagged ones exist.
		if(totalBloodEffects.Length <= 3)
		{
			GameObject bloodInstance = (GameObject)(UnityEngine.Object.Instantiate (bloodEffect, Vector3.zero, Quaternion.identity));
		}
		CameraShake.decrease = 8;
		CameraShake.magnitude = 0.25f;
		CameraShake.shakeTime = 1;
		SurvivalStats.totalDamageTaken += damage;
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name == "DestroyArea")
		{
			// Death is then handled by the next Update.
			currentHealth = 0;
		}
	}


	public virtual IEnumerator Die()
	{
		// The game-over flag is set after 1 second in Survival and after 4 seconds otherwise.
		if(Survival)
		{
			yield return new WaitForSeconds (1);
			GameOverMenu.isGameOver = true;
			yield break;
		}
		else
		{
			yield return new WaitForSeconds (4);
			GameOverMenu.isGameOver = true;
			yield break;
		}

	}

}
