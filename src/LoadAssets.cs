/*
 * In Awake, before any Start runs, loads every asset of a fixed type under each listed Resources
 * path; the returned arrays are discarded, so the load itself is the only effect.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadAssets : MonoBehaviour
{
	public string[] Animations;

	public string[] Diffuses;

	public string[] Emissives;

	public string[] Materials;

	public string[] Meshes;

	public string[] Shaders;

	public string[] Prefabs;

	public virtual void Awake()
	{
		// Each loop is independent, and an empty array skips its type.
		for (int i = 0; i < Animations.Length; i++)
		{
			// Animation here is the component type, not an AnimationClip.
			Resources.LoadAll(Animations[i], typeof(Animation));
		}
		for (int i = 0; i < Diffuses.Length; i++)
		{
			Resources.LoadAll(Diffuses[i], typeof(Texture2D));
		}
		for (int i = 0; i < Emissives.Length; i++)
		{
			Resources.LoadAll(Emissives[i], typeof(Texture2D));
		}
		for (int i = 0; i < Materials.Length; i++)
		{
			Resources.LoadAll(Materials[i], typeof(Material));
		}
		for (int i = 0; i < Meshes.Length; i++)
		{
			Resources.LoadAll(Meshes[i], typeof(Mesh));
		}
		for (int i = 0; i < Shaders.Length; i++)
		{
			Resources.LoadAll(Shaders[i], typeof(Shader));
		}
		for (int i = 0; i < Prefabs.Length; i++)
		{
			Resources.LoadAll(Prefabs[i], typeof(Rigidbody));
		}
	}
}
