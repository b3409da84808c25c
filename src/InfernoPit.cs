/*
 * Runs a timed fire pit that lives 7 seconds: the crack light brightens first, fire, smoke and
 * embers emit from 0.1 to 5 seconds, then the lights fade and emission drops to zero. Its trigger
 * sets entering enemies on fire and deals periodic damage to enemies and tagged props.
 */
using System;
using UnityEngine;

[Serializable]
public class InfernoPit : MonoBehaviour
{
	public Light PitLight;

	public Light CrackLight;

	public ParticleEmitter FireA;

	public ParticleEmitter FireB;

	public ParticleEmitter Smoke;

	public ParticleEmitter Ember;

	public string deathBy;

	public float PitDamage;

	private float Timer;

	private float PitTimer;

	public InfernoPit()
	{
		deathBy = string.Empty;
		PitDamage = 10f;
	}

	public virtual void Start()
	{
		FireA.emit = false;
		FireB.emit = false;
		Smoke.emit = false;
		Ember.emit = false;
		PitLight.intensity = 0;
		CrackLight.intensity = 0;
		UnityEngine.Object.Destroy(gameObject, 7);
	}

	public virtual void Update()
	{
		Timer += Time.deltaTime;
		if (!(Timer >= 5))
		{
			CrackLight.intensity = Mathf.Lerp(CrackLight.intensity, 4, Time.deltaTime * 8);
		}
		// Emitters stay off during the first 0.1 seconds, while only the crack light rises.
		if (!(Timer <= 0.1f) && !(Timer >= 5))
		{
			PitLight.intensity = 2;
			FireA.emit = true;
			FireB.emit = true;
			Smoke.emit = true;
			Ember.emit = true;
		}
		if (!(Timer < 5))
		{
			PitLight.intensity = Mathf.Lerp(PitLight.intensity, 0, Time.deltaTime * 4);
			CrackLight.intensity = Mathf.Lerp(CrackLight.intensity, 0, Time.deltaTime * 5);
			// The emit flags stay set; zeroing the emission amounts is what stops new particles.
			FireA.maxEmission = 0;
			FireA.minEmission = 0;
			FireB.maxEmission = 0;
			FireB.minEmission = 0;
			Smoke.maxEmission = 0;
			Smoke.minEmission = 0;
			Ember.maxEmission = 0;
			Ember.minEmission = 0;
		}
	}

	public virtual void OnTriggerStay(Collider Touched)
	{
		// One timer is shared by every collider in the trigger and grows once per callback, so the
		// touch that pushes it to 0.25 takes the 10 damage and the timer restarts.
		PitTimer += Time.deltaTime;
		if (!(PitTimer < 0.25f))
		{
			if ((Touched.gameObject.layer == 17 || Touched.gameObject.layer == 19) && Touched.gameObject.tag == "DynamicProp")
			{
				ExplosiveProp explosiveProp = Touched.GetComponent<ExplosiveProp>();
				explosiveProp.DamageProp((int)PitDamage);
			}
			if (Touched.gameObject.layer == 14)
			{
				EnemyHealth enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
				enemyHealth.DamageEnemy((int)PitDamage);
				enemyHealth.TypeOfDeath(deathBy);
			}
			PitTimer = 0;
		}
	}

	public virtual void OnTriggerEnter(Collider Touched)
	{
		if (Touched.gameObject.layer == 14)
		{
			EnemyHealth enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
			enemyHealth.SetFire();
		}
	}
}
