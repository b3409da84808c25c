/*
 * Plays a one-time electric burst: Start schedules this object's destruction after 4 seconds and
 * arms the burst after 0.25 seconds, and the next Update plays the sound, shakes the camera,
 * flashes the light and spawns bolts. Bolts link the burst to up to 6 enemies and 2 barrels found
 * within radius 16, plus 11 sparks at random points, and the light then fades every frame until
 * the object is gone.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ImperialCry : MonoBehaviour
{
	public Transform ElectrolysisPrefab;

	public Transform ElectrolysisPrefabEnd;

	public Transform ImperialCryElectricity;

	public Transform ImperialCryEnd;

	public Light PL;

	public GameObject Particles;

	public AudioClip ExplosionAudio;

	private bool Initialized;

	private int BarrelLimitation;

	private int EnemyLimitation;

	private Electrolysis electrolysis;

	public virtual System.Collections.IEnumerator Start()
	{
		UnityEngine.Object.Destroy(gameObject, 4);
		yield return new WaitForSeconds(0.25f);
		Initialized = true;
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, 16);
	}

	public virtual void Update()
	{
		if (Initialized)
		{
			audio.PlayOneShot(ExplosionAudio);
			CameraShake.decrease = 8;
			CameraShake.magnitude = 0.5f;
			CameraShake.shakeTime = 1;
			PL.intensity = 4;
			Particles.SetActive(true);
			// Same radius 16 as the red wire sphere drawn in the editor.
			Collider[] targets = Physics.OverlapSphere(transform.position, 16);
			for (int i = 0; i < targets.Length; i++)
			{
				// The cap of 6 is shared by neck colliders and spiders, and it counts matching
				// colliders, not distinct enemies.
				if (EnemyLimitation < 6)
				{
					if (targets[i].gameObject.name == "C_Neck" && targets[i].gameObject.layer == 14)
					{
						EnemyLimitation++;
						// The bolt end sits 1 unit below the neck, while for spiders it sits 0.5
						// above the transform position.
						Transform enemyEnd = (Transform)UnityEngine.Object.Instantiate(ElectrolysisPrefabEnd, new Vector3(targets[i].transform.position.x, targets[i].transform.position.y - 1, targets[i].transform.position.z), Quaternion.identity);
						Transform enemyBolt = (Transform)UnityEngine.Object.Instantiate(ElectrolysisPrefab, transform.position, transform.rotation);
						// Enumerating a Transform visits its direct children; each must carry an
						// Electrolysis component, which is aimed at the end point.
						foreach (Transform enemyPart in enemyBolt)
						{
							electrolysis = enemyPart.GetComponent<Electrolysis>();
							electrolysis.GetTarget(enemyEnd);
						}
					}
					if (targets[i].gameObject.name == "MechSpider(Clone)" && targets[i].gameObject.layer == 14)
					{
						EnemyLimitation++;
						Transform spiderEnd = (Transform)UnityEngine.Object.Instantiate(ElectrolysisPrefabEnd, new Vector3(targets[i].transform.position.x, targets[i].transform.position.y + 0.5f, targets[i].transform.position.z), Quaternion.identity);
						Transform spiderBolt = (Transform)UnityEngine.Object.Instantiate(ElectrolysisPrefab, transform.position, transform.rotation);
						foreach (Transform spiderPart in spiderBolt)
						{
							electrolysis = spiderPart.GetComponent<Electrolysis>();
							electrolysis.GetTarget(spiderEnd);
						}
					}
				}
				// Any collider not named as one of the four barrels skips the barrel step.
				if (!(targets[i].gameObject.name == "VTC_Barrel") && !(targets[i].gameObject.name == "VTL_Barrel") && !(targets[i].gameObject.name == "VTCS_Barrel") && !(targets[i].gameObject.name == "VTR_Barrel"))
				{
					continue;
				}
				if (BarrelLimitation < 2)
				{
					BarrelLimitation++;
					Transform barrelEnd = (Transform)UnityEngine.Object.Instantiate(ElectrolysisPrefabEnd, targets[i].transform.position, Quaternion.identity);
					Transform barrelBolt = (Transform)UnityEngine.Object.Instantiate(ElectrolysisPrefab, transform.position, transform.rotation);
					foreach (Transform barrelPart in barrelBolt)
					{
						electrolysis = barrelPart.GetComponent<Electrolysis>();
						electrolysis.GetTarget(barrelEnd);
					}
				}
			}
			// j runs from 0 to 10 inclusive, so 11 sparks land within 15 units in x and z and
			// between 2 below and 10 above in y.
			for (int j = 0; j <= 10; j++)
			{
				float sparkX = UnityEngine.Random.Range(transform.position.x - 15, transform.position.x + 15);
				float sparkY = UnityEngine.Random.Range(transform.position.y - 2, transform.position.y + 10);
				float sparkZ = UnityEngine.Random.Range(transform.position.z - 15, transform.position.z + 15);
				Transform sparkEnd = (Transform)UnityEngine.Object.Instantiate(ImperialCryEnd, new Vector3(sparkX, sparkY, sparkZ), Quaternion.identity);
				Transform spark = (Transform)UnityEngine.Object.Instantiate(ImperialCryElectricity, transform.position, transform.rotation);
				foreach (Transform sparkPart in spark)
				{
					electrolysis = sparkPart.GetComponent<Electrolysis>();
					electrolysis.GetTarget(sparkEnd);
				}
			}
			// Clearing the flag confines the burst to a single frame.
			Initialized = false;
		}
		// Runs every frame, so the flash of 4 decays toward 0 at rate deltaTime times 4.
		PL.intensity = Mathf.Lerp(PL.intensity, 0, Time.deltaTime * 4);
	}
}
