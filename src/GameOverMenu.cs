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
		float minHeight768Font = 17.5f;
		float minHeight480Font = 12.5f;
		// Runs a quarter second after Awake, so the sizes set here override whatever the child
		// labels held at start.
		yield return new WaitForSeconds(0.25f);
		Component[] texts = GetComponentsInChildren(typeof(GUIText));
		// Heights under 480 match no branch and keep their existing font sizes and a zero
		// TextOffset, though labels are still recoloured and the heading still enlarged.
		if (Screen.height >= 1080)
		{
			TextOffset = 60f;
			Skin.button.fontSize = 20;
			for (int i = 0; i < texts.Length; i++)
			{
				((GUIText)texts[i]).fontSize = 20;
			}
		}
		else
		{
			if (Screen.height >= 768)
			{
				TextOffset = 45f;
				Skin.button.fontSize = (int)minHeight768Font;
				for (int i = 0; i < texts.Length; i++)
				{
					((GUIText)texts[i]).fontSize = (int)minHeight768Font;
				}
			}
			else
			{
				if (Screen.height >= 600)
				{
					TextOffset = 35f;
					Skin.button.fontSize = 15;
					for (int i = 0; i < texts.Length; i++)
					{
						((GUIText)texts[i]).fontSize = 15;
					}
				}
				else
				{
					if (Screen.height >= 480)
					{
						TextOffset = 25f;
						Skin.button.fontSize = (int)minHeight480Font;
						for (int i = 0; i < texts.Length; i++)
						{
							((GUIText)texts[i]).fontSize = (int)minHeight480Font;
						}
					}
				}
			}
		}
		for (int i = 0; i < texts.Length; i++)
		{
			((GUIText)texts[i]).material.color = TextColor;
		}
		// Applied after the loop, so the heading ends at 1.5 times its tier size, e.g. 20 becomes
		// 30 at 1080 or more.
		GameOverText.guiText.fontSize = (int)(GameOverText.guiText.fontSize * 1.5f);
	}
	
	/// <summary>
	/// While isGameOver: the heading over the background, a retry of the stage and a way back to
	/// the main menu, each loading through the CameraFader. The campaign retries the saved level,
	/// as JournalHUD loads it; a survival map starts again from its A scene, as SurvivalStats'
	/// ReplayMap does, and leaving a survival run resets it, as QuitToMenu does.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = Skin;
		GameOverText.enabled = isGameOver;
		BackgroundGUI.enabled = isGameOver;
		if (isGameOver)
		{
			BackgroundGUI.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			GameOverText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 + TextOffset * 2);
			string level = null;
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset, TextOffset * 4, TextOffset), "[Retry]"))
			{
				if (!Survival)
				{
					string[] levels = { "1. VT_TrainingFacilityA", "2. VT_Cells_A", "2. VT_Cells_B", "3. VT_Labs_A", "3. VT_Labs_B", "4. VT_CentralServers_A", "4. VT_CentralServers_B", "5. VT_Rooftops", "6. City_Slums" };
					level = levels[Prologue ? 0 : SavingManager.tempCurrentLevel - 1];
				}
				else if (VTCells)
					level = "2. VT_Cells_A_Survival";
				else if (VTLabs)
					level = "3. VT_Labs_A_Survival";
				else if (VTCentralServers)
					level = "4. VT_CentralServers_A_Survival";
				else if (VTRooftops)
					level = "5. VT_Rooftops_Survival";
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2, TextOffset * 5, TextOffset), "[Main Menu]"))
				level = "0. Main_Menu";
			if (level != null && !CameraFader.loadNextLevel)
			{
				if (Survival)
				{
					// The wave manager's SurvivalStats holds the run; a replay starts with fresh
					// upgrades and 3000 synthetics
					SurvivalStats stats = waveManager.GetComponent<SurvivalStats>();
					stats.ResetSkills();
					stats.ResetStats();
					HUD.Synthetics = 3000;
				}
				// Time runs again so the fader can fade out
				isGameOver = false;
				CameraFader.loadNextLevel = true;
				GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>().CallLoadLevel(level);
				PlayClickSound();
			}
		}
	}

	public virtual void PlayClickSound()
	{
		// Random.Range with ints excludes the upper bound, so every clip index is reachable; an
		// empty array throws here.
		audio.clip = ClickingSounds[UnityEngine.Random.Range(0, ClickingSounds.Length)];
		audio.Play();
	}
}
