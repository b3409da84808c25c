using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Radial HUD menu for the active skill and ammo type. Skill1 is the skill in use and Skill2 the
/// one SkillSwitcher swaps back to; Bullet names the ammo type. The public static flags are rebuilt
/// from these strings every frame, so exactly one skill flag and one ammo flag end up true.
/// </summary>
[Serializable]
public class RadialSkill : MonoBehaviour
{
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
	public Color InactiveColor;
	public Color ActiveColor;
	public Boolean Epilogue = false;
	public AudioClip StimPackSound;
	public AudioClip EmptyStimPackSound;
	public AudioClip MenuInSound;
	public AudioClip MenuOutSound;
	public AudioClip SelectSkillSound;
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
	/// When true, the next frame the menu is held locks the cursor for that one frame only, then
	/// releases it.
	/// </summary>
	private Boolean ResetCursor = true;
	/// <summary>
	/// Seconds since the menu last closed. The menu cannot reopen until this reaches 0.5.
	/// </summary>
	private float reuseTimer = 0f;
	private float AddX;
	private float AddY;
	/// <summary>
	/// These strings must match the names tested in Update exactly. An unknown name leaves every
	/// flag of its group at its last value.
	/// </summary>
	private String Skill1 = "AtomSmash";
	private String Skill2 = "GravityPull";
	private String Bullet = "BulletShot";
	private Boolean menuInSound = false;
	[NonSerialized]
	public static Boolean isRadialSkill;
	
	/// <summary>
	/// Hides the menu, sets the three rings below their resting height so they can slide in, and
	/// selects AtomSmash with BulletShot. The glows start at half alpha and zero height, so the
	/// selection effect plays once on load.
	/// </summary>
	public virtual void Start()
	{
		ResetCursor = true;
		Color _Color1 = Border.renderer.material.color;
		//Turn off border GUI
		_Color1.a = 0f;
		Color _Color1b;
		Border.renderer.material.color = _Color1b = _Color1;
		Color _Color2 = SkillGlow.renderer.material.color;
		//Turn off skill symbol GUI
		_Color2.a = 0f;
		Color _Color22;
		SkillGlow.renderer.material.color = _Color22 = _Color2;
		Color _Color3 = BulletGlow.renderer.material.color;
		//Turn off bullet symbol GUI
		_Color3.a = 0f;
		Color _Color32;
		BulletGlow.renderer.material.color = _Color32 = _Color3;
		//Turn off Graphic
		Graphic.SetActive(false);
		// The y = -1 start matters: Update slides each ring up only after the ring before it has
		// passed -0.5.
		Vector3 _Vector31 = Elements.transform.localPosition;
		_Vector31.y = (-1);
		Vector3 _Vector32;
		Elements.transform.localPosition = _Vector32 = _Vector31;
		Vector3 _Vector33 = Bullets.transform.localPosition;
		_Vector33.y = (-1);
		Vector3 _Vector34;
		Bullets.transform.localPosition = _Vector34 = _Vector33;
		Vector3 _Vector35 = Defense.transform.localPosition;
		//Reset GUI positions so they can lerp
		_Vector35.y = (-1);
		Vector3 _Vector36;
		Defense.transform.localPosition = _Vector36 = _Vector35;
		//Select default skills
		BulletShot = true;
		LandmineShot = false;
		SmokeShot = false;
		Color _Color4 = J.renderer.material.color;
		//Set all bullet icons to be inactive
		_Color4.a = 0.35f;
		Color _Color42;
		J.renderer.material.color = _Color42 = _Color4;
		Color _Color5 = K.renderer.material.color;
		_Color5.a = 0.35f;
		Color _Color52;
		K.renderer.material.color = _Color52 = _Color5;
		Color _Color6 = L.renderer.material.color;
		//Set shooting bullet as default bullet
		_Color6.a = 1;
		Color _Color62;
		L.renderer.material.color = _Color62 = _Color6;
		Color _Color7 = BulletGlow.renderer.material.color;
		_Color7.a = 0.5f;
		Color _Color72;
		BulletGlow.renderer.material.color = _Color72 = _Color7;
		Vector3 _Vector71 = BulletGlow.transform.localScale;
		_Vector71.y = 0f;
		Vector3 _Vector72;
		BulletGlow.transform.localScale = _Vector72 = _Vector71;
		Color _Color8 = BulletIcon.renderer.material.color;
		_Color8.a = 0f;
		Color _Color82;
		BulletIcon.renderer.material.color = _Color82 = _Color8;
		Vector3 _Vector81 = BulletIcon.transform.localPosition;
		_Vector81.x = 0.42f;
		Vector3 _Vector82;
		BulletIcon.transform.localPosition = _Vector82 = _Vector81;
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
		Color _Color9 = A.renderer.material.color;
		//Set the default skill icon active and all others inactive
		_Color9.a = 1;
		Color _Color92;
		A.renderer.material.color = _Color92 = _Color9;
		Color _Color10 = B.renderer.material.color;
		_Color10.a = 0.35f;
		Color _Color102;
		B.renderer.material.color = _Color102 = _Color10;
		Color _Color11 = C.renderer.material.color;
		_Color11.a = 0.35f;
		Color _Color112;
		C.renderer.material.color = _Color112 = _Color11;
		Color _Color12 = D.renderer.material.color;
		_Color12.a = 0.35f;
		Color _Color122;
		D.renderer.material.color = _Color122 = _Color12;
		Color _Color13 = E.renderer.material.color;
		_Color13.a = 0.35f;
		Color _Color132;
		E.renderer.material.color = _Color132 = _Color13;
		Color _Color14 = F.renderer.material.color;
		_Color14.a = 0.35f;
		Color _Color142;
		F.renderer.material.color = _Color142 = _Color14;
		Color _Color15 = G.renderer.material.color;
		_Color15.a = 0.35f;
		Color _Color152;
		G.renderer.material.color = _Color152 = _Color15;
		Color _Color16 = H.renderer.material.color;
		_Color16.a = 0.35f;
		Color _Color162;
		H.renderer.material.color = _Color162 = _Color16;
		Color _Color17 = I.renderer.material.color;
		_Color17.a = 0.35f;
		Color _Color172;
		I.renderer.material.color = _Color172 = _Color17;
		Color _Color18 = SkillGlow.renderer.material.color;
		//Set skill glow and position
		_Color18.a = 0.5f;
		Color _Color182;
		SkillGlow.renderer.material.color = _Color182 = _Color18;
		Vector3 _Vector73 = SkillGlow.transform.localScale;
		_Vector73.y = 0f;
		Vector3 _Vector74;
		SkillGlow.transform.localScale = _Vector74 = _Vector73;
		Color _Color19 = SkillIcon.renderer.material.color;
		_Color19.a = 0f;
		Color _Color192;
		SkillIcon.renderer.material.color = _Color192 = _Color19;
		Vector3 _Vector83 = SkillIcon.transform.localPosition;
		_Vector83.x = 0.42f;
		Vector3 _Vector84;
		SkillIcon.transform.localPosition = _Vector84 = _Vector83;
		//Set proper skill icon
		SkillIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
		SkillIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0f));
		// Runs once, 0.2 s after Start. It recolours the locked and unlocked icons.
		StartCoroutine(UpdateIconColors());
	}
	
	/// <summary>
	/// Stores the mouse position as fractions of the screen, 0 to 1. AddX takes the vertical
	/// coordinate and AddY the horizontal one. Both feed the menu tilt in Update.
	/// </summary>
	public virtual void OnGUI()
	{
		Event _Event = Event.current;
		AddX = _Event.mousePosition.y / Screen.height;
		AddY = _Event.mousePosition.x / Screen.width;
	}
	
	public virtual void Update()
	{
		reuseTimer += Time.deltaTime;
		// Boosters and the menu sounds only respond while the player is alive.
		if (PlayerHealth.currentHealth > 0)
		{
			// Heals half of totalHealth without capping. With total 100 and current 70, health
			// becomes 120. A pack is used only while health is below total.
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
			// Fills catalyst to 99 and only uses a pack when catalyst is below 99.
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
			// menuInSound makes the open sound play once per hold. The close sound plays only if
			// the open sound did.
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
		// Swaps Skill1 and Skill2, then shows the icon of the new Skill1. The flags themselves
		// update later in this same frame. This works even while the menu is closed or the player
		// is dead.
		if (Input.GetButtonDown("SkillSwitcher"))
		{
			String _Skill11 = Skill1;
			String _Skill22 = Skill2;
			String _Skill12;
			Skill1 = _Skill12 = _Skill22;
			String _Skill21;
			Skill2 = _Skill21 = _Skill11;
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
			// The lerp aims at 0.81, just past the 0.8 cut-off. A lerp toward exactly 0.8 would
			// only approach it and never end. The offsets 0.29, -0.01 and 1.41 below work the same
			// way.
			if (SkillIcon.renderer.material.color.a < 0.8f)
			{
				float _AddX1 = Mathf.Lerp(SkillIcon.renderer.material.color.a, 0.81f, Time.deltaTime * 6);
				Color _Color21 = SkillIcon.renderer.material.color;
				_Color21.a = _AddX1;
				Color _Color193;
				SkillIcon.renderer.material.color = _Color193 = _Color21;
			}
			if (SkillIcon.transform.localPosition.x > 0.3f)
			{
				float _AddX2 = Mathf.Lerp(SkillIcon.transform.localPosition.x, 0.29f, Time.deltaTime * 12);
				Vector3 _Vector75 = SkillIcon.transform.localPosition;
				_Vector75.x = _AddX2;
				Vector3 _Vector85;
				SkillIcon.transform.localPosition = _Vector85 = _Vector75;
			}
			if (SkillGlow.renderer.material.color.a > 0f)
			{
				// Aiming below zero lets the glow alpha actually reach 0 and stop fading.
				float _AddX3 = Mathf.Lerp(SkillGlow.renderer.material.color.a, (-0.01f), Time.deltaTime * 6);
				Color _Color23 = SkillGlow.renderer.material.color;
				_Color23.a = _AddX3;
				Color _Color183;
				SkillGlow.renderer.material.color = _Color183 = _Color23;
			}
			if (SkillGlow.transform.localScale.y < 1.4f)
			{
				float _AddX4 = Mathf.Lerp(SkillGlow.transform.localScale.y, 1.41f, Time.deltaTime * 12);
				Vector3 _Vector76 = SkillGlow.transform.localScale;
				_Vector76.y = _AddX4;
				Vector3 _Vector86;
				SkillGlow.transform.localScale = _Vector86 = _Vector76;
			}
		}
		//Visual effect to show that a new skill or bullet type has been selected
		if (BulletShot || LandmineShot || SmokeShot)
		{
			if (BulletIcon.renderer.material.color.a < 0.8f)
			{
				float _AddX11 = Mathf.Lerp(BulletIcon.renderer.material.color.a, 0.81f, Time.deltaTime * 6);
				Color _Color24 = BulletIcon.renderer.material.color;
				_Color24.a = _AddX11;
				Color _Color194;
				BulletIcon.renderer.material.color = _Color194 = _Color24;
			}
			if (BulletIcon.transform.localPosition.x > 0.3f)
			{
				float _AddX12 = Mathf.Lerp(BulletIcon.transform.localPosition.x, 0.29f, Time.deltaTime * 12);
				Vector3 _Vector77 = BulletIcon.transform.localPosition;
				_Vector77.x = _AddX12;
				Vector3 _Vector87;
				BulletIcon.transform.localPosition = _Vector87 = _Vector77;
			}
			if (BulletGlow.renderer.material.color.a > 0f)
			{
				float _AddX13 = Mathf.Lerp(BulletGlow.renderer.material.color.a, (-0.01f), Time.deltaTime * 6);
				Color _Color25 = BulletGlow.renderer.material.color;
				_Color25.a = _AddX13;
				Color _Color195;
				BulletGlow.renderer.material.color = _Color195 = _Color25;
			}
			if (BulletGlow.transform.localScale.y < 1.4f)
			{
				float _AddX14 = Mathf.Lerp(BulletGlow.transform.localScale.y, 1.41f, Time.deltaTime * 12);
				Vector3 _Vector78 = BulletGlow.transform.localScale;
				_Vector78.y = _AddX14;
				Vector3 _Vector88;
				BulletGlow.transform.localScale = _Vector88 = _Vector78;
			}
		}
		// Opening needs 0.5 s to pass since the last close, no pause, and the epilogue off.
		if (reuseTimer >= 0.5f && !PauseMenu.isPaused && !(Epilogue))
		{
			// The store being open or the player being dead blocks opening. The store closes the
			// menu in the branch below.
			if (Input.GetButton("SkillSwapper") && !PauseMenu.StoreOn && !(PlayerHealth.currentHealth <= 0))
			{
				// Locking for a single frame pulls the cursor to the screen centre. It is then
				// free to aim at the menu icons.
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
				// Tilts the menu with the mouse. Each fraction from 0 to 1 maps to -20 to +20
				// degrees, so the screen centre (0.5) gives no tilt.
				Graphic.transform.localEulerAngles = new Vector3(AddX * 40 - 20, AddY * 40 - 20, 0f);
				float _AddX21 = Mathf.Lerp(Border.renderer.material.color.a, 0.7f, Time.deltaTime * 10);
				Color _Color111 = Border.renderer.material.color;
				_Color111.a = _AddX21;
				Color _Color13;
				Border.renderer.material.color = _Color13 = _Color111;
				// The rings slide in one after another. Bullets waits until Elements has risen
				// above -0.5, and Defense waits for Bullets. From -1 at 30 x deltaTime per step,
				// this takes a few frames at 60 fps.
				float _AddX31 = Mathf.Lerp(Elements.transform.localPosition.y, 0f, Time.deltaTime * 30);
				Vector3 _Vector91 = Elements.transform.localPosition;
				_Vector91.y = _AddX31;
				Vector3 _Vector101;
				Elements.transform.localPosition = _Vector101 = _Vector91;
				if (!(Elements.transform.localPosition.y < (-0.5f)))
				{
					float _AddX32 = Mathf.Lerp(Bullets.transform.localPosition.y, 0f, Time.deltaTime * 30);
					Vector3 _Vector92 = Bullets.transform.localPosition;
					_Vector92.y = _AddX32;
					Vector3 _Vector102;
					Bullets.transform.localPosition = _Vector102 = _Vector92;
					if (!(Bullets.transform.localPosition.y < (-0.5f)))
					{
						float _AddX33 = Mathf.Lerp(Defense.transform.localPosition.y, 0f, Time.deltaTime * 30);
						Vector3 _Vector93 = Defense.transform.localPosition;
						_Vector93.y = _AddX33;
						Vector3 _Vector103;
						Defense.transform.localPosition = _Vector103 = _Vector93;
					}
				}
			}
			else if (Input.GetButtonUp("SkillSwapper") || PauseMenu.StoreOn)
			{
				//Makes the guns unable to fire as long as this is true
				isRadialSkill = false;
				Color _Color112 = Border.renderer.material.color;
				//Turn off border GUI
				_Color112.a = 0f;
				Color _Color14;
				Border.renderer.material.color = _Color14 = _Color112;
				//Turn off Graphic
				Graphic.SetActive(false);
				Vector3 _Vector94 = Elements.transform.localPosition;
				_Vector94.y = (-1);
				Vector3 _Vector104;
				Elements.transform.localPosition = _Vector104 = _Vector94;
				Vector3 _Vector95 = Bullets.transform.localPosition;
				_Vector95.y = (-1);
				Vector3 _Vector105;
				Bullets.transform.localPosition = _Vector105 = _Vector95;
				Vector3 _Vector96 = Defense.transform.localPosition;
				//Reset GUI positions so they can lerp
				_Vector96.y = (-1);
				Vector3 _Vector106;
				Defense.transform.localPosition = _Vector106 = _Vector96;
				reuseTimer = 0;
				ResetCursor = true;
			}
		}
		// Icons are picked by the name of the collider hit within 100 units. The A to L objects
		// must keep these exact names. This test runs every frame the Shoot button goes down, open
		// menu or not.
		Ray _Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit _Hit = new RaycastHit();
		if (Input.GetButtonDown("Shoot") && Physics.Raycast(_Ray, out _Hit, 100))
		{
			if (_Hit.collider.gameObject.name == "A" && !AtomSmash)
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
			else if (_Hit.collider.gameObject.name == "B" && !GravityPull)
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
			else if (_Hit.collider.gameObject.name == "C" && !VexelForceField)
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
			else if (_Hit.collider.gameObject.name == "D" && !Thermogenesis && StoreManager.Thermogenesis)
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
			else if (_Hit.collider.gameObject.name == "E" && !InfernoPit && StoreManager.InfernoPit)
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
			else if (_Hit.collider.gameObject.name == "F" && !Electrolysis && StoreManager.Electrolysis)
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
			else if (_Hit.collider.gameObject.name == "G" && !ImperialCry && StoreManager.ImperialCry)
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
			else if (_Hit.collider.gameObject.name == "H" && !Glaciate && StoreManager.Glaciate)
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
			else if (_Hit.collider.gameObject.name == "I" && !Siphon && StoreManager.Siphon)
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
			// Ammo is chosen separately from skills, so one click could match both chains. Ammo
			// choices do not touch Skill2. K and J need purchase; L is always available.
			if (_Hit.collider.gameObject.name == "L" && (!BulletShot))
			{
				Bullet = "BulletShot";
				HUDBulletEffect();
				audio.PlayOneShot(SelectSkillSound);
				BulletIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
				BulletIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
			}
			else if (_Hit.collider.gameObject.name == "K" && !LandmineShot && StoreManager.LandmineShot)
			{
				Bullet = "LandmineShot";
				HUDBulletEffect();
				audio.PlayOneShot(SelectSkillSound);
				BulletIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
				BulletIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.5f));
			}
			else if (_Hit.collider.gameObject.name == "J" && !SmokeShot && StoreManager.SmokeShot)
			{
				Bullet = "SmokeShot";
				HUDBulletEffect();
				audio.PlayOneShot(SelectSkillSound);
				BulletIcon.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
				BulletIcon.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			}
		}
		// Rebuilds the one-hot skill flags from Skill1 after any swap or click this frame. Other
		// scripts read these static flags.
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
		// Icon alpha is 1 for the selection and 0.35 for the rest. Only alpha is written here, so
		// the RGB set by UpdateIconColors stays.
		if (AtomSmash)
		{
			Color _Color113 = A.renderer.material.color;
			_Color113.a = 1;
			Color _Color15;
			A.renderer.material.color = _Color15 = _Color113;
		}
		else
		{
			Color _Color114 = A.renderer.material.color;
			_Color114.a = 0.35f;
			Color _Color16;
			A.renderer.material.color = _Color16 = _Color114;
		}
		if (GravityPull)
		{
			Color _Color115 = B.renderer.material.color;
			_Color115.a = 1;
			Color _Color17;
			B.renderer.material.color = _Color17 = _Color115;
		}
		else
		{
			Color _Color116 = B.renderer.material.color;
			_Color116.a = 0.35f;
			Color _Color18;
			B.renderer.material.color = _Color18 = _Color116;
		}
		if (VexelForceField)
		{
			Color _Color117 = C.renderer.material.color;
			_Color117.a = 1;
			Color _Color19;
			C.renderer.material.color = _Color19 = _Color117;
		}
		else
		{
			Color _Color118 = C.renderer.material.color;
			_Color118.a = 0.35f;
			Color _Color110;
			C.renderer.material.color = _Color110 = _Color118;
		}
		if (Thermogenesis)
		{
			Color _Color119 = D.renderer.material.color;
			_Color119.a = 1;
			Color _Color111;
			D.renderer.material.color = _Color111 = _Color119;
		}
		else
		{
			Color _Color120 = D.renderer.material.color;
			_Color120.a = 0.35f;
			Color _Color130;
			D.renderer.material.color = _Color130 = _Color120;
		}
		if (InfernoPit)
		{
			Color _Color121 = E.renderer.material.color;
			_Color121.a = 1;
			Color _Color131;
			E.renderer.material.color = _Color131 = _Color121;
		}
		else
		{
			Color _Color122 = E.renderer.material.color;
			_Color122.a = 0.35f;
			Color _Color132;
			E.renderer.material.color = _Color132 = _Color122;
		}
		if (Electrolysis)
		{
			Color _Color123 = F.renderer.material.color;
			_Color123.a = 1;
			Color _Color133;
			F.renderer.material.color = _Color133 = _Color123;
		}
		else
		{
			Color _Color124 = F.renderer.material.color;
			_Color124.a = 0.35f;
			Color _Color134;
			F.renderer.material.color = _Color134 = _Color124;
		}
		if (ImperialCry)
		{
			Color _Color125 = G.renderer.material.color;
			_Color125.a = 1;
			Color _Color135;
			G.renderer.material.color = _Color135 = _Color125;
		}
		else
		{
			Color _Color126 = G.renderer.material.color;
			_Color126.a = 0.35f;
			Color _Color136;
			G.renderer.material.color = _Color136 = _Color126;
		}
		if (Glaciate)
		{
			Color _Color127 = H.renderer.material.color;
			_Color127.a = 1;
			Color _Color137;
			H.renderer.material.color = _Color137 = _Color127;
		}
		else
		{
			Color _Color128 = H.renderer.material.color;
			_Color128.a = 0.35f;
			Color _Color138;
			H.renderer.material.color = _Color138 = _Color128;
		}
		if (Siphon)
		{
			Color _Color129 = I.renderer.material.color;
			_Color129.a = 1;
			Color _Color139;
			I.renderer.material.color = _Color139 = _Color129;
		}
		else
		{
			Color _Color130 = I.renderer.material.color;
			_Color130.a = 0.35f;
			Color _Color140;
			I.renderer.material.color = _Color140 = _Color130;
		}
		if (BulletShot)
		{
			Color _Color131 = L.renderer.material.color;
			_Color131.a = 1;
			Color _Color141;
			L.renderer.material.color = _Color141 = _Color131;
		}
		else
		{
			Color _Color132 = L.renderer.material.color;
			_Color132.a = 0.35f;
			Color _Color142;
			L.renderer.material.color = _Color142 = _Color132;
		}
		if (LandmineShot)
		{
			Color _Color133 = K.renderer.material.color;
			_Color133.a = 1;
			Color _Color143;
			K.renderer.material.color = _Color143 = _Color133;
		}
		else
		{
			Color _Color134 = K.renderer.material.color;
			_Color134.a = 0.35f;
			Color _Color144;
			K.renderer.material.color = _Color144 = _Color134;
		}
		if (SmokeShot)
		{
			Color _Color135 = J.renderer.material.color;
			_Color135.a = 1;
			Color _Color145;
			J.renderer.material.color = _Color145 = _Color135;
		}
		else
		{
			Color _Color136 = J.renderer.material.color;
			_Color136.a = 0.35f;
			Color _Color146;
			J.renderer.material.color = _Color146 = _Color136;
		}
	}
	
	/// <summary>
	/// Restarts the skill selection effect. The glow flashes to 0.75 with zero height, and the icon
	/// hides at x 0.42. Update then eases them toward 0, 1.4, 0.8 and 0.3.
	/// </summary>
	public virtual void HUDSkillEffect()
	{
		float _AddX5 = 0.75f;
		Color _Color26 = SkillGlow.renderer.material.color;
		_Color26.a = _AddX5;
		Color _Color196;
		SkillGlow.renderer.material.color = _Color196 = _Color26;
		float _AddX6 = 0f;
		Vector3 _Vector79 = SkillGlow.transform.localScale;
		_Vector79.y = _AddX6;
		Vector3 _Vector89;
		SkillGlow.transform.localScale = _Vector89 = _Vector79;
		float _AddX7 = 0f;
		Color _Color27 = SkillIcon.renderer.material.color;
		_Color27.a = _AddX7;
		Color _Color197;
		SkillIcon.renderer.material.color = _Color197 = _Color27;
		float _AddX8 = 0.42f;
		Vector3 _Vector710 = SkillIcon.transform.localPosition;
		_Vector710.x = _AddX8;
		Vector3 _Vector810;
		SkillIcon.transform.localPosition = _Vector810 = _Vector710;
	}
	
	/// <summary>
	/// Restarts the same effect on the ammo glow and icon.
	/// </summary>
	public virtual void HUDBulletEffect()
	{
		float _AddX9 = 0.75f;
		Color _Color28 = BulletGlow.renderer.material.color;
		_Color28.a = _AddX9;
		Color _Color198;
		BulletGlow.renderer.material.color = _Color198 = _Color28;
		float _AddX10 = 0f;
		Vector3 _Vector711 = BulletGlow.transform.localScale;
		_Vector711.y = _AddX10;
		Vector3 _Vector811;
		BulletGlow.transform.localScale = _Vector811 = _Vector711;
		float _AddX15 = 0f;
		Color _Color29 = BulletIcon.renderer.material.color;
		_Color29.a = _AddX15;
		Color _Color199;
		BulletIcon.renderer.material.color = _Color199 = _Color29;
		float _AddX16 = 0.42f;
		Vector3 _Vector712 = BulletIcon.transform.localPosition;
		_Vector712.x = _AddX16;
		Vector3 _Vector812;
		BulletIcon.transform.localPosition = _Vector812 = _Vector712;
	}
	
	/// <summary>
	/// Colours the purchasable icons: InactiveColor if not owned, ActiveColor if owned. An owned
	/// icon that is currently selected keeps its colour. A, B, C and L are never recoloured here.
	/// It runs only once, so purchases made later do not recolour icons.
	/// </summary>
	public virtual IEnumerator UpdateIconColors()
	{
		yield return new WaitForSeconds(0.2f);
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
