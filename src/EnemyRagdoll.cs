/*
 * Swaps a dying enemy for a ragdoll prefab chosen by the cause of death. Each ReplaceWith method
 * spawns its prefab at the enemy's transform, copies the pose bone by bone, and then tells the
 * ragdoll's Ragdoll component how the kill happened: 1 for a body shot, 2 for a head shot, 3 for
 * an elemental kill. The default variant has no case for 3, and MechSpider skips these calls
 * entirely. The enemy object is not removed here.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyRagdoll : MonoBehaviour {
	
	public Transform ragdollDefault;
	
	public Transform ragdollFire;
	
	public Transform ragdollIce;
	
	public Transform ragdollElectricity;
	
	public Transform ragdollCSElectricity;

	public bool MechSpider;
	
	public virtual void ReplaceWithDefault(int ShotType) 
	{
		Transform ragdoll = (Transform)Instantiate(ragdollDefault, transform.position, transform.rotation);
		CopyTransformsRecurse(transform, ragdoll);
		Ragdoll Source = ragdoll.GetComponentInChildren<Ragdoll>();
		
		if (!MechSpider) {
			if (ShotType == 1) {
				Source.BodyShot();
			} else if (ShotType == 2) {
				Source.HeadShot();
			}
		}
	}
	
	public virtual void ReplaceWithFire(int ShotType) 
	{
		Transform ragdoll = (Transform)Instantiate(ragdollFire, transform.position, transform.rotation);
		CopyTransformsRecurse(transform, ragdoll);
		Ragdoll Source = ragdoll.GetComponentInChildren<Ragdoll>();
		
		if (!MechSpider) {
			if (ShotType == 1) {
				Source.BodyShot();
			} else if (ShotType == 2) {
				Source.HeadShot();		
			} else if (ShotType == 3) {
				Source.ElementKill();
			}
		}
	}
	
	public virtual void ReplaceWithIce(int ShotType) 
	{		
	Transform ragdoll = (Transform)Instantiate(ragdollIce, transform.position, transform.rotation);
		CopyTransformsRecurse(transform, ragdoll);
		Ragdoll Source = ragdoll.GetComponentInChildren<Ragdoll>();
		
		if (!MechSpider) {
			if (ShotType == 1) {
				Source.BodyShot();
			} else if (ShotType == 2) {
				Source.HeadShot();		
			} else if (ShotType == 3) {
				Source.ElementKill();
			}
		}
	}
	
	public virtual void ReplaceWithElectricity(int ShotType) 
	{
		Transform ragdoll = (Transform)Instantiate(ragdollElectricity, transform.position, transform.rotation);
		CopyTransformsRecurse(transform, ragdoll);
		Ragdoll Source = ragdoll.GetComponentInChildren<Ragdoll>();
		
		if (!MechSpider) {
			if (ShotType == 1) {
				Source.BodyShot();
			} else if (ShotType == 2) {
				Source.HeadShot();		
			} else if (ShotType == 3) {
				Source.ElementKill();
			}
		}
	}
	
	public virtual void ReplaceWithCSElectricity(int ShotType) 
	{
		Transform ragdoll = (Transform)Instantiate(ragdollCSElectricity, transform.position, transform.rotation);
		CopyTransformsRecurse(transform, ragdoll);
		Ragdoll Source = ragdoll.GetComponentInChildren<Ragdoll>();
		
		if (!MechSpider) {
			if (ShotType == 1) {
				Source.BodyShot();
			} else if (ShotType == 2) {
				Source.HeadShot();		
			} else if (ShotType == 3) {
				Source.ElementKill();
			}
		}
	}
	
	/// <summary>
	/// Copies world position and rotation but not scale, then matches each ragdoll child to a
	/// direct child of src by name. Children with no match keep the prefab's pose, and with
	/// duplicate names Find returns only the first.
	/// </summary>
	public static void CopyTransformsRecurse(Transform src, Transform dst)
	{
		dst.position    = src.position;
		dst.rotation    = src.rotation;
		
		foreach(Transform child in dst) {
			Transform curSrc = src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse(curSrc, child);
			}
		}
	}
}
