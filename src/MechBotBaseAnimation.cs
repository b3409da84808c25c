// Used for opening and closing the base that the Mech Bot comes out of. Plays an animation and a sound.
using System;
using UnityEngine;

/// <summary>
/// ClampForever holds the last frame, so the base stays open or closed. Only colliders on layer 23
/// trigger it.
/// </summary>
[Serializable]
public class MechBotBaseAnimation : MonoBehaviour
{
	public AudioClip soundEffect;

	/// <summary>
	/// Stops any automatic play, so neither clip runs before the first trigger.
	/// </summary>
	public virtual void Start()
	{
		animation["open"].wrapMode = WrapMode.ClampForever;
		animation["close"].wrapMode = WrapMode.ClampForever;
		animation.Stop();
	}

	public virtual void OnTriggerEnter(Collider collided)
	{
		if (((GameObject)collided.gameObject).layer == 23)
		{
			animation.CrossFade("open");
		}
	}

	public virtual void OnTriggerExit(Collider collided)
	{
		if (((GameObject)collided.gameObject).layer == 23)
		{
			animation.CrossFade("close");
		}
	}

	/// <summary>
	/// Uses PlayOneShot, so it does not replace audio.clip.
	/// </summary>
	public virtual void SoundEffect()
	{
		audio.PlayOneShot(soundEffect);
	}
}
