using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GameOverMenu : MonoBehaviour
{
	public GUISkin Skin;
	public GUIText GameOverText;
	public Color TextColor;
	public GUITexture BackgroundGUI;
	public GameObject waveManager;
	public bool Prologue;
	public bool Survival;
	public bool VTCells;
	public bool VTLabs;
	public bool VTCentralServers;
	public bool VTRooftops;
	public AudioClip[] ClickingSounds;
	
	private float TextOffset;
	private Transform Cam;
	[NonSerialized]
	public static bool isGameOver = false;
	
	public virtual void Awake()
	{
		StartCoroutine(Resize());
		isGameOver = false;
	}
	
	public virtual void Start()
	{
		Cam = GameObject.FindWithTag("MainCamera").transform;
	}
	
	public virtual IEnumerator Resize()
	{
		// Truncated by the int casts below: 17.5 gives font size 17 and 12.5 gives 12.
		float width = ((float)17.5);
		float minWidth = ((float)12.5);
		// Runs a quarter second after Awake, so the sizes set here override whatever the child
		// labels held at start.
		yield return new WaitForSeconds(0.25f);
		Component[] FontSizes = (Component[])null;
		FontSizes = (Component[])GetComponentsInChildren(typeof(GUIText));
		// Heights under 480 match no branch and keep their existing font sizes and a zero
		// TextOffset, though labels are still recoloured and the heading still enlarged.
		if (Screen.height >= 1080)
		{
			TextOffset = (float)60;
			Skin.button.fontSize = 20;
			for (int i = 0; i < FontSizes.Length; i++)
			{
				((GUIText)FontSizes[i]).fontSize = 20;
			}
		}
		else
		{
			if (Screen.height >= 768)
			{
				TextOffset = (float)45;
				Skin.button.fontSize = (int)width;
				for (int i = 0; i < FontSizes.Length; i++)
				{
					((GUIText)FontSizes[i]).fontSize = (int)width;
				}
			}
			else
			{
				if (Screen.height >= 600)
				{
					TextOffset = (float)35;
					Skin.button.fontSize = 15;
					for (int i = 0; i < FontSizes.Length; i++)
					{
						((GUIText)FontSizes[i]).fontSize = 15;
					}
				}
				else
				{
					if (Screen.height >= 480)
					{
						TextOffset = (float)25;
						Skin.button.fontSize = (int)minWidth;
						for (int i = 0; i < FontSizes.Length; i++)
						{
							((GUIText)FontSizes[i]).fontSize = (int)minWidth;
						}
					}
				}
			}
		}
		for (int i = 0; i < FontSizes.Length; i++)
		{
			((GUIText)FontSizes[i]).material.color = TextColor;
		}
		// Applied after the loop, so the heading ends at 1.5 times its tier size, e.g. 20 becomes
		// 30 at 1080 or more.
		GameOverText.guiText.fontSize = (int)(GameOverText.guiText.fontSize * 1.5f);
	}
	
	public virtual void PlayClickSound()
	{
		// Random.Range with ints excludes the upper bound, so every clip index is reachable; an
		// empty array throws here.
		audio.clip = ClickingSounds[UnityEngine.Random.Range(0, ClickingSounds.Length)];
		audio.Play();
	}
	
	public virtual void Main()
	{
	}
}
