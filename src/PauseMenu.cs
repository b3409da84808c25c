// The initial settings of the game and options menu
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the pause and store states in static flags so other scripts can read them. Update sets
/// time scale, cursor and audio from them every frame.
/// </summary>
[Serializable]
public class PauseMenu : MonoBehaviour
{
	// The cursor using by the game
	public Texture2D cursorTexture;

	// Specifies how to render the cursor; If this is hardware, then it will use your OS cursor. 
	// If software then you can use textures which will support animations.
	public CursorMode cursorMode = CursorMode.Auto;
	/// <summary>
	/// Hidden at Start when canPause is true. Update only shows it in the store branch and hides it
	/// again in the last branch.
	/// </summary>
	public GameObject Store;

	// Pausable determines if the current scene is the main menu
	public bool canPause = true;

	// Determines if the game is in survival mode
	public bool Survival;

	/// <summary>
	/// Resize overwrites button font size, scrollbar heights and toggle size on this skin by
	/// screen-height band.
	/// </summary>
	public GUISkin Skin;

	// All text in the game
	public GUIText QuitText;
	public GUIText VolumeText;
	public GUIText MuteVolumeText;
	public GUIText ResolutionText;
	public GUIText AAText;
	public GUIText PPEffectText;
	public GUIText FullScreenText;
	public GUIText BrightnessText;
	public GUIText DifficultyText;
	public GUIText PausedText;
	public GUIText ControlsText;

	// The color of the text
	public Color TextColor;

	// The background GUI texture used when the game is paused
	public GUITexture BackgroundGUI;

	// The various clip sounds played when a button is clicked on.
	public AudioClip[] ClickingSounds;

	// Determines if the game is paused
	[NonSerialized]
	public static bool isPaused;

	// Determines if the store is open
	[NonSerialized]
	public static bool StoreOn;

	// All the panels using pause menu
	private string Panel = "Main";

	/* All variables on option menu strat */

	// The offset used
	private float TextOffset;

	// Number of available resolutions
	private int numOfResolutions;

	// The users current resolution
	private int currentResolution;

	// Available resolutions
	private object Res;

	/* All variables on option menu finish */

	// Access the main camera
	private Transform Cam;

	//Access the SavingManager.js script
	private SavingManager savingManager;

	/// <summary>
	/// Awake runs before Start, so saved options are loaded before the first frame. A scene object
	/// tagged SavingManager must exist or the lookup chain throws.
	/// </summary>
	public virtual void Awake()
	{
		// Set the cursor texture of the game and change in the inspector to see change immediately
		Cursor.SetCursor(cursorTexture, Vector2.zero, cursorMode);

		// Execute Reresolution function
		Reresolution();

		// Get the component from within objects with the tag SavingManager
		savingManager = GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>();

		// Load all game options saved in the prefs file
		savingManager.LoadOptions();
	}

	/// <summary>
	/// Resize is called only once from here, 0.2 s after start, using the screen height at that
	/// moment.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// If canPause is true inside the inspector
		if (canPause)
		{
			// Disable the users store
			Store.SetActive(false);

			// Disable the cursor icon on screen
			Screen.showCursor = false;
		}
		else
		{
			// Or show cursor icon on screen - e.g. at the menu
			Screen.showCursor = true;
		}

		// Get access to the object with the tag MainCamera
		Cam = GameObject.FindWithTag("MainCamera").transform;

		// Wait for two tenths of a second
		yield return new WaitForSeconds(0.2f);

		// Call Resize function
		Resize();
	}

	/// <summary>
	/// Bands are checked from the top: 1080 or more, then 768, 600 and 480. Below 480 no band
	/// matches, so sizes and TextOffset keep their old values. Colour and the PausedText scaling
	/// still apply. At a height of 768, texts get 17 and PausedText ends at 25 (17 * 1.5 = 25.5,
	/// truncated).
	/// </summary>
	public virtual void Resize()
	{
		// Set the 480 screen size font size constant
		float minHeight480Font = 12.5f;

		// Set the 768 screen size font size constant
		float minHeight768Font = 17.5f;

		// Set the 1080 screen size font size constant
		var minHeight1080Font = 20;

		// Get all text components inside this gameObject and all it's children
		var texts = GetComponentsInChildren(typeof(GUIText));

		// If the screen is more that 1080p quality font will be 20
		if (Screen.height >= 1080)
		{
			this.TextOffset = 60;
			Skin.button.fontSize = minHeight1080Font;
			Skin.horizontalScrollbar.fixedHeight = 15f;
			Skin.horizontalScrollbarThumb.fixedHeight = 15f;
			Skin.toggle.fixedHeight = 22f;
			Skin.toggle.fixedWidth = 22f;

			foreach (GUIText text in texts)
			{
				text.fontSize = minHeight1080Font;
			}
		}

		// Else if the screen is more than 768p it will be it's size
		else if (Screen.height >= 768)
		{
			this.TextOffset = 45;
			// The int cast truncates 17.5 to 17. Likewise 12.5 becomes 12 in the 480 band.
			Skin.button.fontSize = ((int)minHeight768Font);
			Skin.horizontalScrollbar.fixedHeight = 12.5f;
			Skin.horizontalScrollbarThumb.fixedHeight = 12.5f;
			Skin.toggle.fixedHeight = 20f;
			Skin.toggle.fixedWidth = 20f;

			foreach (GUIText text in texts)
			{
				text.fontSize = ((int)minHeight768Font);
			}
		}

		// Else if the screen is more than 600p it will be it's size
		else if (Screen.height >= 600)
		{
			this.TextOffset = 35;
			Skin.button.fontSize = 15;
			Skin.horizontalScrollbar.fixedHeight = 10f;
			Skin.horizontalScrollbarThumb.fixedHeight = 10f;
			Skin.toggle.fixedHeight = 17.5f;
			Skin.toggle.fixedWidth = 17.5f;

			foreach (GUIText text in texts)
			{
				text.fontSize = 15;
			}
		}

		// Else if the screen is more than 480 quality font will be it's size
		else if (Screen.height >= 480)
		{
			this.TextOffset = 25;
			Skin.button.fontSize = ((int)minHeight480Font);
			Skin.horizontalScrollbar.fixedHeight = 7.5f;
			Skin.horizontalScrollbarThumb.fixedHeight = 7.5f;
			Skin.toggle.fixedHeight = 15f;
			Skin.toggle.fixedWidth = 15f;
			foreach (GUIText text in texts)
			{
				text.fontSize = ((int)minHeight480Font);
			}
		}

		// Set the color of the text contained in this object and all it's children to TextColor colour
		foreach (GUIText text in texts)
		{
			text.material.color = this.TextColor;
		}

		// Make PausedText text 50% bigger
		this.PausedText.guiText.fontSize = (int)(this.PausedText.guiText.fontSize * 1.5f);
	}

	/// <summary>
	/// Called once from Awake. It adds the length of Screen.resolutions to numOfResolutions and
	/// keeps the array in Res.
	/// </summary>
	public virtual void Reresolution()
	{
		// Set the screens full resolutions in 'resolutions'
		var resolutions = Screen.resolutions;

		for (var i = 0; i < resolutions.Length; i++)
		{
			// Get the number of available resolutions
			this.numOfResolutions++;
		}

		// Store the screens full resolutions
		this.Res = resolutions;
	}

	/// <summary>
	/// This save runs before the toggle below while isPaused is still true, so options are saved on
	/// leaving the pause menu, not on entering it. The branch order below sets precedence: pause or
	/// game over, then store, then radial skill, then normal play.
	/// </summary>
	public virtual void Update()
	{

		// Check that the game is paused and the pause button was pressed
		if (isPaused && Input.GetButtonDown("Pause"))
		{

			// If the user leaves the pause menu then call SaveOptions function which will save all the options
			savingManager.SaveOptions();
		}

		// If not on the main menu
		if (canPause)
		{
			// Pause only toggles when no radial menu, store or game-over screen is up. Each toggle
			// returns to the Main panel.
			if (Input.GetButtonDown("Pause") && !RadialSkill.isRadialSkill && !StoreOn && canPause && !GameOverMenu.isGameOver)
			{
				// If player presses pause then go back to main screen
				this.Panel = "Main";

				// And pause the game by setting isPaused to true or false
				isPaused = !isPaused;

			}


			// If the player has paused or the game over menu is up
			if (isPaused || GameOverMenu.isGameOver)
			{
				// Enable mouse cursor
				Screen.showCursor = true;

				// And if not in survival mode
				if (!Survival)
				{

					// Freeze Time so that player cannot move
					Time.timeScale = 0.0001f;

					// Stop all audio sounds
					AudioListener.pause = true;
				}
			}

			// Else if the player is in their store
			else if (StoreOn)
			{
				// Enable the mouse cursor
				Screen.showCursor = true;

				// Freeze time or move very slow so that the player cannot move
				Time.timeScale = 0.0001f;

				// Display the store
				Store.SetActive(true);

				// Enable all audio sounds
				AudioListener.pause = false;
			}

			// If the player has activated the radial skill menu
			else if (RadialSkill.isRadialSkill)
			{
				// The radial menu slows time to one fifth and keeps audio running. The store's
				// active state is left unchanged here.
				Screen.showCursor = true;

				// Slow down time
				Time.timeScale = .2f;

				// Enable all audio sounds
				AudioListener.pause = false;
			}

			// Else if the player is out of the pause menu
			else if (!isPaused || !RadialSkill.isRadialSkill || !StoreOn)
			{
				// Disable the mouse cursor
				Screen.showCursor = false;

				// Make the store invisible
				Store.SetActive(false);

				// Set the game speed back to normal
				Time.timeScale = 1;

				// Enable all audio sounds
				AudioListener.pause = false;
			}
		}
	}

	/// <summary>
	/// Draws the pause menu while the game is paused, panel by panel as the main menu does: Main
	/// (resume, options, controls, quit), Options (video, audio and, outside survival, the
	/// difficulty), Video, Audio, Difficulty, Controls and Quit. Each pass clears the labels of the
	/// panels not shown.
	/// </summary>
	public virtual void OnGUI()
	{
		// Set before any GUI call so the resized skin takes effect
		GUI.skin = Skin;

		// The background and heading show only while paused
		BackgroundGUI.enabled = isPaused;
		BackgroundGUI.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		PausedText.text = isPaused && Panel == "Main" ? "[Paused]" : string.Empty;
		PausedText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 + TextOffset * 3);
		QuitText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 + TextOffset * 2);
		VolumeText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 + TextOffset * 2);
		ResolutionText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 + TextOffset * 2);
		BrightnessText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2);
		AAText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 - TextOffset * 2);
		PPEffectText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 - TextOffset * 3);
		FullScreenText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 - TextOffset * 4);
		DifficultyText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 + TextOffset * 2);
		ControlsText.pixelOffset = new Vector2(Screen.width / 4, Screen.height / 2 + TextOffset * 3);
		string panel = isPaused ? Panel : string.Empty;

		// The paused panel
		if (panel == "Main")
		{
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset * 2, TextOffset * 4, TextOffset), "[Resume]"))
			{
				// Leaving the pause menu saves the options, as the Pause button does
				savingManager.SaveOptions();
				isPaused = false;
				PlayClickSound();
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset, TextOffset * 4, TextOffset), "[Options]"))
			{
				Panel = "Options";
				PlayClickSound();
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2, TextOffset * 5, TextOffset), "[Controls]"))
			{
				Panel = "Controls";
				PlayClickSound();
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 + TextOffset, TextOffset * 3, TextOffset), "[Quit]"))
			{
				Panel = "Quit";
				PlayClickSound();
			}
		}

		if (panel == "Options")
		{
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset * 2, TextOffset * 4, TextOffset), "[Video]"))
			{
				// The video panel starts from the resolution in use
				currentResolution = SavingManager.tempCurrentResolution;
				Panel = "Video";
				PlayClickSound();
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset, TextOffset * 4, TextOffset), "[Audio]"))
			{
				Panel = "Audio";
				PlayClickSound();
			}
			// Survival difficulty may not be changed in game
			if (!Survival && GUI.Button(new Rect(Screen.width / 4, Screen.height / 2, TextOffset * 5, TextOffset), "[Difficulty]"))
			{
				Panel = "Difficulty";
				PlayClickSound();
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 + TextOffset, TextOffset * 2, TextOffset), "[<]"))
			{
				Panel = "Main";
				PlayClickSound();
			}
		}

		// Labels show the values before this pass's changes, as on the main menu
		if (panel == "Video")
		{
			Resolution[] resolutions = (Resolution[])Res;
			ResolutionText.text = "[Resolution] : " + resolutions[currentResolution].width + " x " + resolutions[currentResolution].height;
			BrightnessText.text = "[Screen Brightness] : " + SavingManager.tempBrightness.ToString("f2");
			AAText.text = SavingManager.tempAA ? "[Anti Aliasing] : On" : "[Anti Aliasing] : Off";
			PPEffectText.text = SavingManager.tempPPEffect ? "[Post Processing] : On" : "[Post Processing] : Off";
			FullScreenText.text = SavingManager.tempFullScreen ? "[Full Screen] : On" : "[Full Screen] : Off";
			currentResolution = (int)GUI.HorizontalScrollbar(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset, TextOffset * 8, Skin.horizontalScrollbar.fixedHeight), currentResolution, 1.5f, 0, numOfResolutions - 1 + 1.5f);
			SavingManager.tempBrightness = GUI.HorizontalScrollbar(new Rect(Screen.width / 4, Screen.height / 2 + TextOffset, TextOffset * 8, Skin.horizontalScrollbar.fixedHeight), SavingManager.tempBrightness, 0.05f, 0.75f, 1.3f);
			SavingManager.tempAA = GUI.Toggle(new Rect(Screen.width / 2, Screen.height / 2 + TextOffset * 2, 25, 25), SavingManager.tempAA, string.Empty);
			SavingManager.tempPPEffect = GUI.Toggle(new Rect(Screen.width / 2, Screen.height / 2 + TextOffset * 3, 25, 25), SavingManager.tempPPEffect, string.Empty);
			SavingManager.tempFullScreen = GUI.Toggle(new Rect(Screen.width / 2, Screen.height / 2 + TextOffset * 4, 25, 25), SavingManager.tempFullScreen, string.Empty);
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 + TextOffset * 5, TextOffset * 2, TextOffset), "[<]"))
			{
				Panel = "Options";
				// Saving applies the resolution, full screen and the rest
				SavingManager.tempCurrentResolution = currentResolution;
				savingManager.SaveOptions();
				PlayClickSound();
			}
		}
		else
		{
			ResolutionText.text = string.Empty;
			BrightnessText.text = string.Empty;
			AAText.text = string.Empty;
			PPEffectText.text = string.Empty;
			FullScreenText.text = string.Empty;
		}

		if (panel == "Audio")
		{
			SavingManager.tempVolumePercent = (int)(SavingManager.tempVolume * 100);
			VolumeText.text = "[Background Volume] : " + SavingManager.tempVolumePercent + "%";
			SavingManager.tempVolume = GUI.HorizontalScrollbar(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset, TextOffset * 8, Skin.horizontalScrollbar.fixedHeight), SavingManager.tempVolume, 0.1f, 0, 1.1f);
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2, TextOffset * 2, TextOffset), "[<]"))
			{
				Panel = "Options";
				savingManager.SaveOptions();
				PlayClickSound();
			}
		}
		else
		{
			VolumeText.text = string.Empty;
			MuteVolumeText.text = string.Empty;
		}

		// Difficulty 1, 2 or 3, as a new game sets it
		if (panel == "Difficulty")
		{
			string[] names = { string.Empty, "Easy", "Normal", "Hard" };
			DifficultyText.text = "[Difficulty] : " + names[SavingManager.tempDifficulty];
			for (int i = 1; i <= 3; i++)
			{
				if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 + TextOffset * (i - 2), TextOffset * 4, TextOffset), "[" + names[i] + "]"))
				{
					SavingManager.tempDifficulty = i;
					PlayClickSound();
				}
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 + TextOffset * 2, TextOffset * 2, TextOffset), "[<]"))
			{
				Panel = "Options";
				savingManager.SaveOptions();
				PlayClickSound();
			}
		}
		else
		{
			DifficultyText.text = string.Empty;
		}

		if (panel == "Controls")
		{
			ControlsText.text = "[The following are default controls, they are changable in the Configuration Input]: \n\n[WASD] - Move\n\n[Left Mouse Button] - Cast Element\n\n[Right + Left Mouse Button] -  Aim & Shoot\n\n[Shift] - Dash\n\n[Spacebar] - Skill Swapper\n\n[Q] - Skill Switcher\n\n[E] - Hack/Use\n\n[1] - Health Stim Pack\n\n[2] - Catalyst Stim Pack\n\n[3] - Battery Stim Pack";
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 + TextOffset * 7, TextOffset * 2, TextOffset), "[<]"))
			{
				Panel = "Main";
				PlayClickSound();
			}
		}
		else
		{
			ControlsText.text = string.Empty;
		}

		if (panel == "Quit")
		{
			QuitText.text = "Are you sure you want to quit?";
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - TextOffset, TextOffset * 2, TextOffset), "[ + ]") && !CameraFader.loadNextLevel)
			{
				// Time runs again so the fader can fade out to the main menu; leaving a survival run
				// resets it, as SurvivalStats' QuitToMenu does
				savingManager.SaveOptions();
				if (Survival)
					((SurvivalStats)FindObjectOfType(typeof(SurvivalStats))).ResetStats();
				isPaused = false;
				Panel = "Main";
				CameraFader.loadNextLevel = true;
				GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>().CallLoadLevel("0. Main_Menu");
				PlayClickSound();
			}
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2, TextOffset * 2, TextOffset), "[ - ]"))
			{
				Panel = "Main";
				PlayClickSound();
			}
		}
		else
		{
			QuitText.text = string.Empty;
		}
	}

	/* All functions on option menu start */

	// Plays audio clip
	public virtual void PlayClickSound()
	{
		audio.clip = ClickingSounds[UnityEngine.Random.Range(0, ClickingSounds.Length)];
		audio.Play();
	}

}
