/*
 * Runs a radial menu that picks the active skill and bullet type, and also handles the three
 * stim-pack hotkeys. Start hides the menu and sets the defaults, and OnGUI records the mouse
 * position as fractions of the screen. Each Update then does its work in order: stim packs, the
 * skill-swap key, the fade-in of the HUD icons, opening or closing the menu, raycast clicks on the
 * icons, and finally rewriting the public static flags from the private Skill1 and Bullet strings.
 * Other code reads those static flags, so after every Update exactly one skill flag and one bullet
 * flag is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RadialSkill : MonoBehaviour
{
	/// <summary>
	/// Graphic is the menu's root object, enabled while the swap button is held and tilted toward
	/// the mouse; disabling it hides the whole menu.
	/// </summary>
	public GameObject Graphic;
	public GameObject Border;
	public GameObject SkillIcon;
	public GameObject BulletIcon;
	public Transform SkillGlow;
	public Transform BulletGlow;
	public Transform Elements;
	public Transform Bullets;
	public Transform Defense;
	public Transform A;
	public Transform B;
	public Transform C;
	public Transform D;
	public Transform E;
	public Transform F;
	public Transform G;
	public Transform H;
	public Transform I;
	public Transform J;
	public Transform K;
	public Transform L;
	/// <summary>
	/// Only UpdateIconColors uses these two colours, and it uses them once to tint icons by
	/// purchase state; after that Update changes only their alpha.
	/// </summary>
	public Color InactiveColor;
	public Color ActiveColor;
	/// <summary>
	/// When true, the open/close block in Update is skipped, so the menu cannot be opened.
	/// </summary>
	public Boolean Epilogue = false;
	public AudioClip StimPackSound;
	public AudioClip EmptyStimPackSound;
	public AudioClip MenuInSound;
	public AudioClip MenuOutSound;
	public AudioClip SelectSkillSound;
	/// <summary>
	/// These static flags are shared by every instance and rebuilt from Skill1 and Bullet at the
	/// end of each Update, so values written here by other code only last until the next frame.
	/// </summary>
	[NonSerialized]
	public static Boolean BulletShot;
	[NonSerialized]
	public static Boolean LandmineShot;
	[NonSerialized]
	public static Boolean SmokeShot;
	[NonSerialized]
	public static Boolean Thermogenesis;
	[NonSerialized]
	public static Boolean InfernoPit;
	[NonSerialized]
	public static Boolean Electrolysis;
	[NonSerialized]
	public static Boolean ImperialCry;
	[NonSerialized]
	public static Boolean Glaciate;
	[NonSerialized]
	public static Boolean Siphon;
	[NonSerialized]
	public static Boolean VexelForceField;
	[NonSerialized]
	public static Boolean GravityPull;
	[NonSerialized]
	public static Boolean AtomSmash;
	/// <summary>
	/// True until the first held frame of a menu opening; it makes the cursor lock for exactly one
	/// frame per opening.
	/// </summary>
	private Boolean ResetCursor = true;
	/// <summary>
	/// Seconds since the menu last closed; the menu can only open once this reaches 0.5.
	/// </summary>
	private float reuseTimer = 0f;
	/// <summary>
	/// AddX comes from the mouse's vertical fraction and AddY from its horizontal one, because they
	/// drive rotation about the X and Y axes respectively.
	/// </summary>
	private float AddX;
	private float AddY;
	/// <summary>
	/// Skill1 is the active skill and Skill2 the one the SkillSwitcher key swaps in; both only ever
	/// hold one of the nine skill names.
	/// </summary>
	private String Skill1 = "AtomSmash";
	private String Skill2 = "GravityPull";
	/// <summary>
	/// The selected bullet name; the bullet flags are rebuilt from it each frame.
	/// </summary>
	private String Bullet = "BulletShot";
	/// <summary>
	/// Set when the menu-in sound plays, so holding the button plays it once rather than every
	/// frame, and cleared when the button is released.
	/// </summary>
	private Boolean menuInSound = false;
	/// <summary>
	/// True while the menu is held open; the comment below says guns check it to hold fire.
	/// </summary>
	[NonSerialized]
	public static Boolean isRadialSkill;
	
	/// <summary>
	/// Puts the HUD into its closed, default state: no border, menu hidden, panels pushed down,
	/// AtomSmash and BulletShot selected and their icons ready to fade in.
	/// </summary>
	public virtual void Start()
	{
		ResetCursor = true;
		Color color = Border.renderer.material.color;
		//Turn off border GUI
		color.a = 0f;
		Border.renderer.material.color = color;
		color = SkillGlow.renderer.material.color;
		//Turn off skill symbol GUI
		color.a = 0f;
		SkillGlow.renderer.material.color = color;
		color = BulletGlow.renderer.material.color;
		//Turn off bullet symbol GUI
		color.a = 0f;
		BulletGlow.renderer.material.color = color;
		//Turn off Graphic
		Graphic.SetActive(false);
		// The three panels start at y = -1 so the open branch of Update can slide them up to 0.
		Vector3 position = Elements.transform.localPosition;
		position.y = (-1);
		Elements.transform.localPosition = position;
		position = Bullets.transform.localPosition;
		position.y = (-1);
		Bullets.transform.localPosition = position;
		position = Defense.transform.localPosition;
		//Reset GUI positions so they can lerp
		position.y = (-1);
		Defense.transform.localPosition = position;
		//Select default skills
		BulletShot = true;
		LandmineShot = false;
		SmokeShot = false;
		color = J.renderer.material.color;
		//Set all bullet icons to be inactive
		color.a = 0.35f;
		J.renderer.material.color = color;
		color = K.renderer.material.color;
		color.a = 0.35f;
		K.renderer.material.color = color;
		color = L.renderer.material.color;
		//Set shooting bullet as default bullet
		color.a = 1;
		L.renderer.material.color = color;
		color = BulletGlow.renderer.material.color;
		color.a = 0.5f;
		BulletGlow.renderer.material.color = color;
		// A glow height of 0 and an icon at alpha 0 and x = 0.42 are the starting state that
		// Update's effect code grows and slides back to rest.
		Vector3 scale = BulletGlow.transform.localScale;
		scale.y = 0f;
		BulletGlow.transform.localScale = scale;
		color = BulletIcon.renderer.material.color;
		color.a = 0f;
		BulletIcon.renderer.material.color = color;
		position = BulletIcon.transform.localPosition;
		position.x = 0.42f;
		BulletIcon.transform.localPosition = position;
		//Set proper bullet icon
		BulletIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
		BulletIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
		//Select default skills
		AtomSmash = true;
		GravityPull = false;
		VexelForceField = false;
		Thermogenesis = false;
		InfernoPit = false;
		Electrolysis = false;
		ImperialCry = false;
		Glaciate = false;
		Siphon = false;
		color = A.renderer.material.color;
		//Set the default skill icon active and all others inactive
		color.a = 1;
		A.renderer.material.color = color;
		color = B.renderer.material.color;
		color.a = 0.35f;
		B.renderer.material.color = color;
		color = C.renderer.material.color;
		color.a = 0.35f;
		C.renderer.material.color = color;
		color = D.renderer.material.color;
		color.a = 0.35f;
		D.renderer.material.color = color;
		color = E.renderer.material.color;
		color.a = 0.35f;
		E.renderer.material.color = color;
		color = F.renderer.material.color;
		color.a = 0.35f;
		F.renderer.material.color = color;
		color = G.renderer.material.color;
		color.a = 0.35f;
		G.renderer.material.color = color;
		color = H.renderer.material.color;
		color.a = 0.35f;
		H.renderer.material.color = color;
		color = I.renderer.material.color;
		color.a = 0.35f;
		I.renderer.material.color = color;
		color = SkillGlow.renderer.material.color;
		//Set skill glow and position
		color.a = 0.5f;
		SkillGlow.renderer.material.color = color;
		scale = SkillGlow.transform.localScale;
		scale.y = 0f;
		SkillGlow.transform.localScale = scale;
		color = SkillIcon.renderer.material.color;
		color.a = 0f;
		SkillIcon.renderer.material.color = color;
		position = SkillIcon.transform.localPosition;
		position.x = 0.42f;
		SkillIcon.transform.localPosition = position;
		//Set proper skill icon
		SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
		SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0f));
		// Purchase-state tinting runs once, after a short delay, rather than every frame.
		StartCoroutine(UpdateIconColors());
	}
	
	/// <summary>
	/// Stores the mouse position as 0 to 1 fractions for Update's tilt. For example, with the mouse
	/// at screen centre both values are 0.5, which gives a tilt of 0.5 * 40 - 20 = 0 degrees.
	/// </summary>
	public virtual void OnGUI()
	{
		Event current = Event.current;
		AddX = current.mousePosition.y / Screen.height;
		AddY = current.mousePosition.x / Screen.width;
	}
	
	/// <summary>
	/// Frame logic. The order matters: clicks and the swap key change Skill1 first, and the flag
	/// and icon-alpha rewrite at the end turns that into this frame's visible state.
	/// </summary>
	public virtual void Update()
	{
		reuseTimer += Time.deltaTime;
		// Stim packs and menu sounds only respond while the player is alive; the skill-swap key
		// and the menu logic below are gated separately.
		if (PlayerHealth.currentHealth > 0)
		{
			// A health pack adds half of total health; for example, at 30 of 100 it gives 80. If
			// packs remain but health is already full, nothing happens and no sound plays.
			if (Input.GetButtonDown("HealthStimPack") && StoreManager.HealthStimPacks > 0 && PlayerHealth.currentHealth < PlayerHealth.totalHealth)
			{
				(PlayerHealth.currentHealth) += PlayerHealth.totalHealth / 2;
				StoreManager.HealthStimPacks--;
				audio.PlayOneShot(StimPackSound);
			}
			else if (Input.GetButtonDown("HealthStimPack") && StoreManager.HealthStimPacks <= 0)
			{
				audio.PlayOneShot(EmptyStimPackSound);
			}
			// Catalyst and battery packs set the value to 99 and are only spent when the value is
			// below 99; with none left, the empty sound plays whatever the current value is.
			if (Input.GetButtonDown("CatalystStimPack") && StoreManager.CatalystStimPacks > 0 && PlayerSkills.catalyst < 99)
			{
				PlayerSkills.catalyst = 99;
				StoreManager.CatalystStimPacks--;
				audio.PlayOneShot(StimPackSound);
			}
			else if (Input.GetButtonDown("CatalystStimPack") && StoreManager.CatalystStimPacks <= 0)
			{
				audio.PlayOneShot(EmptyStimPackSound);
			}
			if (Input.GetButtonDown("BatteryStimPack") && StoreManager.BatteryStimPacks > 0 && PlayerGun.battery < 99)
			{
				PlayerGun.battery = 99;
				StoreManager.BatteryStimPacks--;
				audio.PlayOneShot(StimPackSound);
			}
			else if (Input.GetButtonDown("BatteryStimPack") && StoreManager.BatteryStimPacks <= 0)
			{
				audio.PlayOneShot(EmptyStimPackSound);
			}
			// GetButton is true on every held frame, so menuInSound is what limits the sound to a
			// single play.
			if (Input.GetButton("SkillSwapper") && !(menuInSound))
			{
				audio.PlayOneShot(MenuInSound);
				menuInSound = true;
			}
			if (Input.GetButtonUp("SkillSwapper") && menuInSound)
			{
				audio.PlayOneShot(MenuOutSound);
				menuInSound = false;
			}
		}
		// Pressing the switch key exchanges the active and the stored skill, then shows the new
		// Skill1 in the atlas. The flags keep last frame's values until the rewrite near the end
		// of Update.
		if (Input.GetButtonDown("SkillSwitcher"))
		{
			String previousSkill1 = Skill1;
			Skill1 = Skill2;
			Skill2 = previousSkill1;
			if (Skill1 == "AtomSmash")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0f));
			}
			else if (Skill1 == "GravityPull")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0f));
			}
			else if (Skill1 == "VexelForceField")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			}
			else if (Skill1 == "Thermogenesis")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.67f));
			}
			else if (Skill1 == "InfernoPit")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0.67f));
			}
			else if (Skill1 == "Electrolysis")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.67f));
			}
			else if (Skill1 == "ImperialCry")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.33f));
			}
			else if (Skill1 == "Glaciate")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0.33f));
			}
			else if (Skill1 == "Siphon")
			{
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.33f));
			}
			//Play a nice visual effect to show the skills have been swapped
			HUDSkillEffect();
		}
		//Visual effect to show that a new skill or bullet type has been selected
		if (Thermogenesis || InfernoPit || Electrolysis || ImperialCry || Glaciate || Siphon || VexelForceField || GravityPull || AtomSmash)
		{
			// Each value eases toward a target just past its stop threshold (0.81 against 0.8,
			// 0.29 against 0.3, -0.01 against 0, 1.41 against 1.4), so the condition eventually
			// fails and the animation stops. At 60 fps, the alpha step is 0.1 of the remaining
			// gap, so the first frame takes alpha from 0 to about 0.081.
			if (SkillIcon.renderer.material.color.a < 0.8f)
			{
				Color color = SkillIcon.renderer.material.color;
				color.a = Mathf.Lerp(SkillIcon.renderer.material.color.a, 0.81f, Time.deltaTime * 6);
				SkillIcon.renderer.material.color = color;
			}
			if (SkillIcon.transform.localPosition.x > 0.3f)
			{
				Vector3 position = SkillIcon.transform.localPosition;
				position.x = Mathf.Lerp(SkillIcon.transform.localPosition.x, 0.29f, Time.deltaTime * 12);
				SkillIcon.transform.localPosition = position;
			}
			if (SkillGlow.renderer.material.color.a > 0f)
			{
				Color color = SkillGlow.renderer.material.color;
				color.a = Mathf.Lerp(SkillGlow.renderer.material.color.a, (-0.01f), Time.deltaTime * 6);
				SkillGlow.renderer.material.color = color;
			}
			if (SkillGlow.transform.localScale.y < 1.4f)
			{
				Vector3 scale = SkillGlow.transform.localScale;
				scale.y = Mathf.Lerp(SkillGlow.transform.localScale.y, 1.41f, Time.deltaTime * 12);
				SkillGlow.transform.localScale = scale;
			}
		}
		//Visual effect to show that a new skill or bullet type has been selected
		if (BulletShot || LandmineShot || SmokeShot)
		{
			if (BulletIcon.renderer.material.color.a < 0.8f)
			{
				Color color = BulletIcon.renderer.material.color;
				color.a = Mathf.Lerp(BulletIcon.renderer.material.color.a, 0.81f, Time.deltaTime * 6);
				BulletIcon.renderer.material.color = color;
			}
			if (BulletIcon.transform.localPosition.x > 0.3f)
			{
				Vector3 position = BulletIcon.transform.localPosition;
				position.x = Mathf.Lerp(BulletIcon.transform.localPosition.x, 0.29f, Time.deltaTime * 12);
				BulletIcon.transform.localPosition = position;
			}
			if (BulletGlow.renderer.material.color.a > 0f)
			{
				Color color = BulletGlow.renderer.material.color;
				color.a = Mathf.Lerp(BulletGlow.renderer.material.color.a, (-0.01f), Time.deltaTime * 6);
				BulletGlow.renderer.material.color = color;
			}
			if (BulletGlow.transform.localScale.y < 1.4f)
			{
				Vector3 scale = BulletGlow.transform.localScale;
				scale.y = Mathf.Lerp(BulletGlow.transform.localScale.y, 1.41f, Time.deltaTime * 12);
				BulletGlow.transform.localScale = scale;
			}
		}
		// Opening and closing both sit behind the 0.5 s cooldown, the pause menu and Epilogue.
		if (reuseTimer >= 0.5f && !PauseMenu.isPaused && !(Epilogue))
		{
			// The menu stays open only while the swap button is held, the store is closed and the
			// player is alive.
			if (Input.GetButton("SkillSwapper") && !PauseMenu.StoreOn && !(PlayerHealth.currentHealth <= 0))
			{
				// The cursor is locked on the first held frame and unlocked on every later one, so
				// the lock lasts a single frame.
				if (ResetCursor)
				{
					Screen.lockCursor = true;
					ResetCursor = false;
				}
				else
				{
					Screen.lockCursor = false;
				}
				Graphic.SetActive(true);
				//Makes the guns unable to fire as long as this is true
				isRadialSkill = true;
				// Tilts the menu up to plus or minus 20 degrees on each axis while the mouse is on
				// screen. For example, with the mouse at the left edge AddY is 0, giving -20 about
				// Y.
				Graphic.transform.localEulerAngles = new Vector3(AddX * 40 - 20, AddY * 40 - 20, 0f);
				Color color = Border.renderer.material.color;
				color.a = Mathf.Lerp(Border.renderer.material.color.a, 0.7f, Time.deltaTime * 10);
				Border.renderer.material.color = color;
				Vector3 position = Elements.transform.localPosition;
				position.y = Mathf.Lerp(Elements.transform.localPosition.y, 0f, Time.deltaTime * 30);
				Elements.transform.localPosition = position;
				// The panels rise one after another: Bullets only starts moving once Elements is
				// at or above -0.5, and Defense waits the same way for Bullets. At 60 fps the lerp
				// factor is 0.5, so Elements goes from -1 to -0.5 in one frame and Bullets begins
				// moving in that same frame.
				if (!(Elements.transform.localPosition.y < (-0.5f)))
				{
					position = Bullets.transform.localPosition;
					position.y = Mathf.Lerp(Bullets.transform.localPosition.y, 0f, Time.deltaTime * 30);
					Bullets.transform.localPosition = position;
					if (!(Bullets.transform.localPosition.y < (-0.5f)))
					{
						position = Defense.transform.localPosition;
						position.y = Mathf.Lerp(Defense.transform.localPosition.y, 0f, Time.deltaTime * 30);
						Defense.transform.localPosition = position;
					}
				}
			}
			else if (Input.GetButtonUp("SkillSwapper") || PauseMenu.StoreOn)
			{
				//Makes the guns unable to fire as long as this is true
				isRadialSkill = false;
				// Runs on release or while the store is open. In the store case it runs every
				// frame, resetting reuseTimer each time, so the menu can only reopen 0.5 s after
				// the store closes. It also restores the closed state from Start and re-arms the
				// one-frame cursor lock.
				Color color = Border.renderer.material.color;
				//Turn off border GUI
				color.a = 0f;
				Border.renderer.material.color = color;
				//Turn off Graphic
				Graphic.SetActive(false);
				Vector3 position = Elements.transform.localPosition;
				position.y = (-1);
				Elements.transform.localPosition = position;
				position = Bullets.transform.localPosition;
				position.y = (-1);
				Bullets.transform.localPosition = position;
				position = Defense.transform.localPosition;
				//Reset GUI positions so they can lerp
				position.y = (-1);
				Defense.transform.localPosition = position;
				reuseTimer = 0;
				ResetCursor = true;
			}
		}
		// Clicks are resolved by the name of whatever collider the mouse ray hits first within 100
		// units.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Input.GetButtonDown("Shoot") && Physics.Raycast(ray, out hit, 100))
		{
			// The !AtomSmash test reads last frame's flags, while Skill1 may already have been
			// changed by the switch key this frame. The inner check stops Skill2 from becoming
			// equal to the newly chosen skill. Otherwise, the old active skill becomes the swap
			// partner. For example, if GravityPull is active and A is clicked, Skill2 becomes
			// GravityPull.
			if (hit.collider.gameObject.name == "A" && !AtomSmash)
			{
				//Unless its already selected, change the second skill index to equal what the first was
				if (Skill1 != "AtomSmash")
				{
					Skill2 = Skill1;
				}
				//Change current skill to Atom Smasher
				Skill1 = "AtomSmash";
				//Play a nice visual effect to show the skills have been swapped
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0f));
			}
			else if (hit.collider.gameObject.name == "B" && !GravityPull)
			{
				if (Skill1 != "GravityPull")
				{
					Skill2 = Skill1;
				}
				Skill1 = "GravityPull";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0f));
			}
			else if (hit.collider.gameObject.name == "C" && !VexelForceField)
			{
				if (Skill1 != "VexelForceField")
				{
					Skill2 = Skill1;
				}
				Skill1 = "VexelForceField";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			}
			else if (hit.collider.gameObject.name == "D" && !Thermogenesis && StoreManager.Thermogenesis)
			{
				if (Skill1 != "Thermogenesis")
				{
					Skill2 = Skill1;
				}
				Skill1 = "Thermogenesis";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.67f));
			}
			else if (hit.collider.gameObject.name == "E" && !InfernoPit && StoreManager.InfernoPit)
			{
				if (Skill1 != "InfernoPit")
				{
					Skill2 = Skill1;
				}
				Skill1 = "InfernoPit";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0.67f));
			}
			else if (hit.collider.gameObject.name == "F" && !Electrolysis && StoreManager.Electrolysis)
			{
				if (Skill1 != "Electrolysis")
				{
					Skill2 = Skill1;
				}
				Skill1 = "Electrolysis";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.67f));
			}
			else if (hit.collider.gameObject.name == "G" && !ImperialCry && StoreManager.ImperialCry)
			{
				if (Skill1 != "ImperialCry")
				{
					Skill2 = Skill1;
				}
				Skill1 = "ImperialCry";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.33f));
			}
			else if (hit.collider.gameObject.name == "H" && !Glaciate && StoreManager.Glaciate)
			{
				if (Skill1 != "Glaciate")
				{
					Skill2 = Skill1;
				}
				Skill1 = "Glaciate";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0.33f));
			}
			else if (hit.collider.gameObject.name == "I" && !Siphon && StoreManager.Siphon)
			{
				if (Skill1 != "Siphon")
				{
					Skill2 = Skill1;
				}
				Skill1 = "Siphon";
				HUDSkillEffect();
				audio.PlayOneShot(SelectSkillSound);
				SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
				SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.33f));
			}
			// Bullets are checked in a separate chain, so a click is tested against both skill and
			// bullet names. Only L (BulletShot) needs no purchase. Choosing a bullet does not keep
			// a swap partner the way skills do.
			if (hit.collider.gameObject.name == "L" && (!BulletShot))
			{
				Bullet = "BulletShot";
				HUDBulletEffect();
				audio.PlayOneShot(SelectSkillSound);
				BulletIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
				BulletIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
			}
			else if (hit.collider.gameObject.name == "K" && !LandmineShot && StoreManager.LandmineShot)
			{
				Bullet = "LandmineShot";
				HUDBulletEffect();
				audio.PlayOneShot(SelectSkillSound);
				BulletIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
				BulletIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.5f));
			}
			else if (hit.collider.gameObject.name == "J" && !SmokeShot && StoreManager.SmokeShot)
			{
				Bullet = "SmokeShot";
				HUDBulletEffect();
				audio.PlayOneShot(SelectSkillSound);
				BulletIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
				BulletIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			}
		}
		// Rebuilds the static skill flags from Skill1 so that exactly one is true. This is where a
		// selection made earlier in the frame becomes visible to other code.
		if (Skill1 == "AtomSmash")
		{
			AtomSmash = true;
			GravityPull = false;
			VexelForceField = false;
			Thermogenesis = false;
			InfernoPit = false;
			Electrolysis = false;
			ImperialCry = false;
			Glaciate = false;
			Siphon = false;
		}
		else if (Skill1 == "GravityPull")
		{
			AtomSmash = false;
			GravityPull = true;
			VexelForceField = false;
			Thermogenesis = false;
			InfernoPit = false;
			Electrolysis = false;
			ImperialCry = false;
			Glaciate = false;
			Siphon = false;
		}
		else if (Skill1 == "VexelForceField")
		{
			AtomSmash = false;
			GravityPull = false;
			VexelForceField = true;
			Thermogenesis = false;
			InfernoPit = false;
			Electrolysis = false;
			ImperialCry = false;
			Glaciate = false;
			Siphon = false;
		}
		else if (Skill1 == "Thermogenesis")
		{
			AtomSmash = false;
			GravityPull = false;
			VexelForceField = false;
			Thermogenesis = true;
			InfernoPit = false;
			Electrolysis = false;
			ImperialCry = false;
			Glaciate = false;
			Siphon = false;
		}
		else if (Skill1 == "InfernoPit")
		{
			AtomSmash = false;
			GravityPull = false;
			VexelForceField = false;
			Thermogenesis = false;
			InfernoPit = true;
			Electrolysis = false;
			ImperialCry = false;
			Glaciate = false;
			Siphon = false;
		}
		else if (Skill1 == "Electrolysis")
		{
			AtomSmash = false;
			GravityPull = false;
			VexelForceField = false;
			Thermogenesis = false;
			InfernoPit = false;
			Electrolysis = true;
			ImperialCry = false;
			Glaciate = false;
			Siphon = false;
		}
		else if (Skill1 == "ImperialCry")
		{
			AtomSmash = false;
			GravityPull = false;
			VexelForceField = false;
			Thermogenesis = false;
			InfernoPit = false;
			Electrolysis = false;
			ImperialCry = true;
			Glaciate = false;
			Siphon = false;
		}
		else if (Skill1 == "Glaciate")
		{
			AtomSmash = false;
			GravityPull = false;
			VexelForceField = false;
			Thermogenesis = false;
			InfernoPit = false;
			Electrolysis = false;
			ImperialCry = false;
			Glaciate = true;
			Siphon = false;
		}
		else if (Skill1 == "Siphon")
		{
			AtomSmash = false;
			GravityPull = false;
			VexelForceField = false;
			Thermogenesis = false;
			InfernoPit = false;
			Electrolysis = false;
			ImperialCry = false;
			Glaciate = false;
			Siphon = true;
		}
		// The bullet flags are rebuilt the same way from Bullet.
		if (Bullet == "BulletShot")
		{
			BulletShot = true;
			LandmineShot = false;
			SmokeShot = false;
		}
		else if (Bullet == "LandmineShot")
		{
			BulletShot = false;
			LandmineShot = true;
			SmokeShot = false;
		}
		else if (Bullet == "SmokeShot")
		{
			BulletShot = false;
			LandmineShot = false;
			SmokeShot = true;
		}
		// The selected icon gets alpha 1 and every other icon 0.35, on every frame. This changes
		// only alpha, so the RGB set by UpdateIconColors is kept.
		if (AtomSmash)
		{
			Color color = A.renderer.material.color;
			color.a = 1;
			A.renderer.material.color = color;
		}
		else
		{
			Color color = A.renderer.material.color;
			color.a = 0.35f;
			A.renderer.material.color = color;
		}
		if (GravityPull)
		{
			Color color = B.renderer.material.color;
			color.a = 1;
			B.renderer.material.color = color;
		}
		else
		{
			Color color = B.renderer.material.color;
			color.a = 0.35f;
			B.renderer.material.color = color;
		}
		if (VexelForceField)
		{
			Color color = C.renderer.material.color;
			color.a = 1;
			C.renderer.material.color = color;
		}
		else
		{
			Color color = C.renderer.material.color;
			color.a = 0.35f;
			C.renderer.material.color = color;
		}
		if (Thermogenesis)
		{
			Color color = D.renderer.material.color;
			color.a = 1;
			D.renderer.material.color = color;
		}
		else
		{
			Color color = D.renderer.material.color;
			color.a = 0.35f;
			D.renderer.material.color = color;
		}
		if (InfernoPit)
		{
			Color color = E.renderer.material.color;
			color.a = 1;
			E.renderer.material.color = color;
		}
		else
		{
			Color color = E.renderer.material.color;
			color.a = 0.35f;
			E.renderer.material.color = color;
		}
		if (Electrolysis)
		{
			Color color = F.renderer.material.color;
			color.a = 1;
			F.renderer.material.color = color;
		}
		else
		{
			Color color = F.renderer.material.color;
			color.a = 0.35f;
			F.renderer.material.color = color;
		}
		if (ImperialCry)
		{
			Color color = G.renderer.material.color;
			color.a = 1;
			G.renderer.material.color = color;
		}
		else
		{
			Color color = G.renderer.material.color;
			color.a = 0.35f;
			G.renderer.material.color = color;
		}
		if (Glaciate)
		{
			Color color = H.renderer.material.color;
			color.a = 1;
			H.renderer.material.color = color;
		}
		else
		{
			Color color = H.renderer.material.color;
			color.a = 0.35f;
			H.renderer.material.color = color;
		}
		if (Siphon)
		{
			Color color = I.renderer.material.color;
			color.a = 1;
			I.renderer.material.color = color;
		}
		else
		{
			Color color = I.renderer.material.color;
			color.a = 0.35f;
			I.renderer.material.color = color;
		}
		if (BulletShot)
		{
			Color color = L.renderer.material.color;
			color.a = 1;
			L.renderer.material.color = color;
		}
		else
		{
			Color color = L.renderer.material.color;
			color.a = 0.35f;
			L.renderer.material.color = color;
		}
		if (LandmineShot)
		{
			Color color = K.renderer.material.color;
			color.a = 1;
			K.renderer.material.color = color;
		}
		else
		{
			Color color = K.renderer.material.color;
			color.a = 0.35f;
			K.renderer.material.color = color;
		}
		if (SmokeShot)
		{
			Color color = J.renderer.material.color;
			color.a = 1;
			J.renderer.material.color = color;
		}
		else
		{
			Color color = J.renderer.material.color;
			color.a = 0.35f;
			J.renderer.material.color = color;
		}
	}
	
	/// <summary>
	/// Restarts the skill HUD effect: the glow flashes to 0.75 alpha with zero height, and the icon
	/// becomes invisible and moves out to x = 0.42. Update's easing then brings them back to rest.
	/// </summary>
	public virtual void HUDSkillEffect()
	{
		Color color = SkillGlow.renderer.material.color;
		color.a = 0.75f;
		SkillGlow.renderer.material.color = color;
		Vector3 scale = SkillGlow.transform.localScale;
		scale.y = 0f;
		SkillGlow.transform.localScale = scale;
		color = SkillIcon.renderer.material.color;
		color.a = 0f;
		SkillIcon.renderer.material.color = color;
		Vector3 position = SkillIcon.transform.localPosition;
		position.x = 0.42f;
		SkillIcon.transform.localPosition = position;
	}
	
	/// <summary>
	/// Does the same as HUDSkillEffect for the bullet glow and icon.
	/// </summary>
	public virtual void HUDBulletEffect()
	{
		Color color = BulletGlow.renderer.material.color;
		color.a = 0.75f;
		BulletGlow.renderer.material.color = color;
		Vector3 scale = BulletGlow.transform.localScale;
		scale.y = 0f;
		BulletGlow.transform.localScale = scale;
		color = BulletIcon.renderer.material.color;
		color.a = 0f;
		BulletIcon.renderer.material.color = color;
		Vector3 position = BulletIcon.transform.localPosition;
		position.x = 0.42f;
		BulletIcon.transform.localPosition = position;
	}
	
	/// <summary>
	/// After 0.2 s, tints each purchasable icon once. Unpurchased icons get InactiveColor, and
	/// purchased icons that are not currently selected get ActiveColor. A purchased, selected icon
	/// keeps its existing colour. Purchases made later do not retint icons here.
	/// </summary>
	public virtual IEnumerator UpdateIconColors()
	{
		yield return new WaitForSeconds(0.2f);
		// The selected-flag tests read the statics as they stand 0.2 s after Start, by which time
		// Update has rebuilt them from Skill1 and Bullet.
		if (StoreManager.LandmineShot)
		{
			if (!(LandmineShot))
			{
				K.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			K.renderer.material.color = InactiveColor;
		}
		if (StoreManager.SmokeShot)
		{
			if (!(SmokeShot))
			{
				J.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			J.renderer.material.color = InactiveColor;
		}
		if (StoreManager.Thermogenesis)
		{
			if (!(Thermogenesis))
			{
				D.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			D.renderer.material.color = InactiveColor;
		}
		if (StoreManager.InfernoPit)
		{
			if (!(InfernoPit))
			{
				E.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			E.renderer.material.color = InactiveColor;
		}
		if (StoreManager.Electrolysis)
		{
			if (!(Electrolysis))
			{
				F.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			F.renderer.material.color = InactiveColor;
		}
		if (StoreManager.ImperialCry)
		{
			if (!(ImperialCry))
			{
				G.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			G.renderer.material.color = InactiveColor;
		}
		if (StoreManager.Glaciate)
		{
			if (!(Glaciate))
			{
				H.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			H.renderer.material.color = InactiveColor;
		}
		if (StoreManager.Siphon)
		{
			if (!(Siphon))
			{
				I.renderer.material.color = ActiveColor;
			}
		}
		else
		{
			I.renderer.material.color = InactiveColor;
		}
	}
}
