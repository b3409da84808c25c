/*
 * Fades a full-screen GUI texture out when the level starts and back in before loading the next
 * level; the fade-in is driven by the public static loadNextLevel flag, which this class only ever
 * clears, and Start clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFader : MonoBehaviour
{
	public string nextLevelName;

	public bool Epilogue;

	private float Alpha;

	private bool beginLevel;

	private Transform Cam;

	[NonSerialized]
	public static bool loadNextLevel;

	public CameraFader()
	{
		Alpha = 0.8f;
		beginLevel = true;
	}

	static CameraFader()
	{
		loadNextLevel = false;
	}

	public virtual void Start()
	{
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		loadNextLevel = false;
	}

	public virtual void Update()
	{
		if (beginLevel)
		{
			// Lerping toward -0.1 rather than 0 lets Alpha fall below 0.01 in finite time; at 60
			// fps each frame closes about 1.1% of the gap.
			Alpha = Mathf.Lerp(Alpha, -0.1f, Time.deltaTime / 1.5f);
			if (!(Alpha >= 0.01f))
			{
				beginLevel = false;
				guiTexture.enabled = false;
			}
		}
		if (loadNextLevel && !beginLevel)
		{
			guiTexture.enabled = true;
			if (!Epilogue)
			{
				Alpha = Mathf.Lerp(Alpha, 0.8f, Time.deltaTime / 2);
			}
			else if (Epilogue)
			{
				Alpha = Mathf.Lerp(Alpha, 0.8f, Time.deltaTime / 5);
			}
			// The fade-in stops at 0.6 because a lerp toward 0.8 never quite reaches it.
			if (!(Alpha < 0.6f))
			{
				loadNextLevel = false;
				Alpha = 0.8f;
				Application.LoadLevel(nextLevelName);
			}
		}
		if (loadNextLevel && !Epilogue)
		{
			Cam = GameObject.FindWithTag("MainCamera").transform;
			Cam.audio.volume = Cam.audio.volume - Time.deltaTime / 5;
		}
		Color color = guiTexture.color;
		color.a = Alpha;
		guiTexture.color = color;
	}

	public virtual void CallLoadLevel(string LevelName)
	{
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		nextLevelName = LevelName;
	}
}
