// Used for the dead replacement to destroy itself, seperate each part and apply an explosion effect.
using System;
using UnityEngine;

[Serializable]
public class MechBotReplacement : MonoBehaviour
{
	public Transform[] Pieces;
	public Transform Explosion;
	private int use = 0;

	/// <summary>
	/// use lets the pieces split only once, even if several triggers fire before Destroy takes
	/// effect. Layer 22 colliders are ignored.
	/// </summary>
	public virtual void OnTriggerEnter(Collider collided)
	{
		if (use == 0 && ((GameObject)collided.gameObject).layer != 22)
		{
			use++;
			int i;
			for (i = 0; i <= Pieces.Length - 1; i++)
			{

				// Unparenting keeps the pieces alive after this object is destroyed, and enables
				// gravity and physics on them.
				Pieces[i].parent = null;
				Pieces[i].rigidbody.useGravity = true;
				Pieces[i].rigidbody.isKinematic = false;
			}

			Transform explode = ((Transform)(UnityEngine.Object.Instantiate(Explosion, transform.position, transform.rotation)));
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
