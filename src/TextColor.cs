// Shortcut for setting the text colour.
using System;
using UnityEngine;

[Serializable]
public class TextColor : MonoBehaviour
{
	public Color Colour;

	/// <summary>
	/// Applied once at start; later changes to Colour are not picked up.
	/// </summary>
	public virtual void Start()
	{
		gameObject.renderer.material.color = Colour;
	}
}
