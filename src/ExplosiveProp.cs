using UnityEngine;

/// <summary>
/// A barrel (VTC_, VTL_, VTCS_ or VTR_Barrel) on layer 17 or 19, tagged DynamicProp. Bullets,
/// explosions, Inferno Pit, Siphon, Electrolysis and Aftershock take its health through
/// DamageProp; with none left, or when GravityPullObject sends Die where a thrown barrel lands, its
/// explosion (an ExplosionDamage) takes its place.
/// </summary>
[System.Serializable]
public class ExplosiveProp : MonoBehaviour
{
	public int health = 50;
	public GameObject explosion;
	private bool exploded;

	public virtual void DamageProp(int damage)
	{
		health -= damage;
		if (health <= 0)
			Die();
	}

	// Several hits in one frame explode the barrel once.
	public virtual void Die()
	{
		if (exploded)
			return;
		exploded = true;
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
