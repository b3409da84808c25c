// Animates the ball; In essence just simple animations
using System;
using UnityEngine;

[Serializable]
public class MechBotAnimation : MonoBehaviour
{
	public Renderer VLight;
	public Light PLight;
	[NonSerialized]
	public bool initiateFollow;
	private float timer;

	public virtual void Start()
	{
		// Start transparent and unlit so Update can fade both in.
		var color = VLight.renderer.material.color;
		color.a = 0;
		VLight.renderer.material.color = color;
		PLight.intensity = 0f;
		animation["spawned"].wrapMode = WrapMode.Once;
		animation["idle"].wrapMode = WrapMode.Loop;
		animation.Play("spawned");
	}

	public virtual void Update()
	{
		// Past about one second the timer stops growing, so the else branch runs every frame
		// after.
		if (timer <= 1)
		{
			timer += Time.deltaTime;
		}
		else
		{
			animation.Play("idle");
			// MechBotController waits on this flag before sending the bot after the player.
			initiateFollow = true;
		}

		// At 60 fps each frame closes about 0.8% of the gap to 0.16.
		var alpha = Mathf.Lerp(VLight.renderer.material.color.a, .16f, Time.deltaTime / 2);
		var color = VLight.renderer.material.color;
		color.a = alpha;
		VLight.renderer.material.color = color;
		PLight.intensity = Mathf.Lerp(PLight.intensity, 1f, Time.deltaTime / 2);
	}
}
