/*
 * Pushes non-kinematic rigidbodies on the chosen layers when the character controller walks into
 * them, by setting their horizontal velocity.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerPushBodies : MonoBehaviour
{
	public float pushPower;
	public LayerMask pushLayers;
	private PlayerController controller;
	public PlayerPushBodies()
	{
		pushPower = 0.5f;
		// A mask of -1 sets every bit, so every layer is pushable by default.
		pushLayers = (int) -1;
	}
	public virtual void Start()
	{
		controller = GetComponent<PlayerController>();
	}
	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.rigidbody)
		{
			var body = hit.collider.attachedRigidbody;
			if ((body == null || body.isKinematic))
			{
				return;
			}
			var bodyLayerMask = (int) 1 << ((body.gameObject.layer & 31));
			if ((((bodyLayerMask & pushLayers.value)) == (int) 0))
			{
				return;
			}
			// Skips mostly downward hits, such as standing on a body.
			if ((hit.moveDirection.y < -0.3f))
			{
				return;
			}
			var pushDir = new Vector3(hit.moveDirection.x, (int) 0, hit.moveDirection.z);
			// For example, a pushPower of 0.5 at speed 6 gives a velocity of 3 along the
			// horizontal move direction.
			body.velocity = (((pushDir * pushPower)) * Mathf.Min(controller.GetSpeed(), controller.playerSpeed));
		}
	}
}
