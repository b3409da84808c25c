/*
 * Counts a force field down over 10 seconds: a camera-facing label shows the remaining percent,
 * the particles stop and the mesh fades out during the last second, and then the object is
 * destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class VexelForceField : ForceField
{
	public ParticleSystem Particles;

	public TextMesh Text;

	public Renderer Mesh;

	private float Percent;

	private Transform Player;

	private Transform Cam;

	private float Counter;

	private float UpdateTimer;

	public VexelForceField()
	{
		Percent = 100f;
	}

	public virtual void Start()
	{
		Player = GameObject.FindWithTag("Player").transform;
		Cam = GameObject.FindWithTag("MainCamera").transform;
		transform.LookAt(Player);
	}

	public virtual void Update()
	{
		Counter += Time.deltaTime;
		// Percent tracks Counter as 100 minus 10 per second, so it reads about 10% when the fade
		// starts at 9 seconds and about 0% at 10.
		Percent -= Time.deltaTime * 10;
		UpdateTimer += Time.deltaTime;
		if (!(UpdateTimer <= 0.2f))
		{
			Text.transform.rotation = Quaternion.LookRotation(Text.transform.position - Cam.position);
			Text.renderer.material.color = new Color(1, 1, 1, 0.25f);
			Text.text = "[" + Percent.ToString("f0") + "%]";
			UpdateTimer = 0;
		}
		if (!(Counter < 9) && !(Counter >= 10))
		{
			Particles.emissionRate = 0;
			float fadedAlpha = Mathf.Lerp(Mesh.material.color.a, 0, Time.deltaTime * 3);
			Color color = Mesh.material.color;
			color.a = fadedAlpha;
			Mesh.material.color = color;
		}
		else if (!(Counter < 10))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
