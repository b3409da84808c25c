/*
 * Raises an ice mesh from below, then after 0.2 seconds shakes the camera, spawns the Replacement
 * object and arms the trigger. The first trigger contact after arming freezes and damages an enemy
 * or damages a tagged prop, then destroys this object whatever it touched.
 */
using System;
using UnityEngine;

[Serializable]
public class Siphon : MonoBehaviour
{
	public GameObject Mesh;

	public GameObject Replacement;

	public int damage;

	public Transform PL;

	private bool initiateDamage;

	public Siphon()
	{
		damage = 100;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(0.2f);
		// Detaching the light keeps it alive when this object is destroyed.
		PL.parent = null;
		CameraShake.decrease = 8;
		CameraShake.magnitude = 0.25f;
		CameraShake.shakeTime = 1;
		initiateDamage = true;
		UnityEngine.Object.Instantiate(Replacement, transform.position, Quaternion.identity);
	}

	public virtual void Update()
	{
		if (!(Mesh.transform.localPosition.y >= 0))
		{
			// Rising at 30 units per second, a mesh that starts at -2.5 reaches 0 in about 0.083
			// seconds.
			float risenY = Mesh.transform.localPosition.y + Time.deltaTime * 30;
			Mesh.transform.localPosition = new Vector3(Mesh.transform.localPosition.x, risenY, Mesh.transform.localPosition.z);
		}
		// The clamp removes any overshoot past 0 from the last step and holds the mesh between
		// -2.5 and 0.
		float clampedY = Mathf.Clamp(Mesh.transform.localPosition.y, -2.5f, 0);
		Mesh.transform.localPosition = new Vector3(Mesh.transform.localPosition.x, clampedY, Mesh.transform.localPosition.z);
	}

	public virtual void OnTriggerStay(Collider Touched)
	{
		if (initiateDamage)
		{
			if (Touched.gameObject.layer == 14)
			{
				EnemyHealth enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
				enemyHealth.Freeze();
				enemyHealth.DamageEnemy(damage);
				enemyHealth.TypeOfDeath("Ice");
				// Disarmed at the first target, since the frame's later callbacks still come
				// before the Destroy below takes effect.
				initiateDamage = false;
			}
			if ((Touched.gameObject.layer == 17 || Touched.gameObject.layer == 19) && Touched.gameObject.tag == "DynamicProp")
			{
				ExplosiveProp explosiveProp = Touched.GetComponent<ExplosiveProp>();
				explosiveProp.DamageProp(damage);
				initiateDamage = false;
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
