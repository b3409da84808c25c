/*
 * Blocks aiming while any trigger overlaps this collider. canAim is static so PlayerGun can read
 * it, and Update restores it once the remembered collider is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerGunCollider : MonoBehaviour
{
	[NonSerialized]
	public static bool canAim = true;
	private Collider other;
	public virtual void OnTriggerEnter(Collider other)
	{
		canAim = false;
		this.other = other;
	}
	public virtual void OnTriggerStay(Collider other)
	{
		canAim = false;
		this.other = other;
	}
	public virtual void OnTriggerExit()
	{
		canAim = true;
		other = null;
	}
	public virtual void Update()
	{
		if ((!canAim && (other == null)))
		{
			canAim = true;
		}
	}
}
