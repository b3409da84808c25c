/*
 * Runs the player's skill system: each frame Update refills a static catalyst resource, advances
 * the per-skill cooldown counters, tints the aiming target from a mouse raycast, and casts the
 * skill selected by the RadialSkill flags when "Shoot" is pressed. Casting is blocked while the
 * radial menu, pause menu or store is open, or while health is at or below 0. A cast needs its
 * cooldown elapsed, no busy animation, catalyst above its cost, and a raycast hit on a collider
 * not named ControllerNo or ControllerYes. It then spawns prefabs, deducts catalyst, plays sound
 * and animation, and resets that skill's counter to 0. AtomSmash and Glaciate act after a short
 * delay in coroutines, using lastTargetPosition captured at cast time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayerSkills : MonoBehaviour {
	//prefab the dash even creates for every dash
	public ParticleSystem DashPrefab;

	//prefabs of all things used to trigger skills
	public GameObject AtomSmashPrefab;
	public GameObject ThermogenesisPrefab;
	public GameObject ReactionPrefab;
	public GameObject InfernoPitPrefab;
	public GameObject ElectrolysisPrefab;
	public GameObject SiphonPrefab;
	public GameObject GlaciatePrefab;
	public GameObject ImperialCryPrefab;
	/// <summary>
	/// Update picks one of these three by StoreManager.Shielding: 0, 1 or 2.
	/// </summary>
	public GameObject VexelForceFieldPrefab1;
	public GameObject VexelForceFieldPrefab2;
	public GameObject VexelForceFieldPrefab3;
	/// <summary>
	/// Spawned at ElectrolysisLocation and handed the hit point through
	/// ElectrolysisTrail.GetHitPosition; the prefab must carry that component.
	/// </summary>
	public GameObject electrolysisTrail;

	//prefabs Hand Effects
	public GameObject HandEffectVexel;
	public GameObject HandEffectFire;
	public GameObject HandEffectElectricity;
	public GameObject HandEffectIce;

	//A prefab we need for visual feedback
	public GameObject Ring;

	//references
	public Transform Hand;
	/// <summary>
	/// Turns red over an enemy, yellow over a physics object and white otherwise, and becomes fully
	/// transparent while a menu or the store is open.
	/// </summary>
	public Transform Target;
	/// <summary>
	/// Centre of the 0.9-radius overlap sphere that AtomSmash damages; the gizmo draws the same
	/// sphere.
	/// </summary>
	public Transform AtomSmashLocation;
	public Transform GlaciateLocation;
	public Transform ElectrolysisLocation;
	public Transform ElectrolysisEnd;
	public Transform AftershockEnd;
	/// <summary>
	/// Thermogenesis and VexelForceField raycast against this mask.
	/// </summary>
	public LayerMask skillAreaMask;
	/// <summary>
	/// Only Electrolysis raycasts against this mask.
	/// </summary>
	public LayerMask electrolysisAreaMask;
	/// <summary>
	/// Used for the yellow target tint and to pick the body that GravityPull grabs.
	/// </summary>
	public LayerMask physicsObjectMask;
	public LayerMask enemyMask;

	//These variables are here to assure you can't get spammed an unlimited amount, and yes they are reusable and thanks to "static" they work between scenes too
	[System.NonSerialized]public static float ThermogenesisCounter;
	[System.NonSerialized]public static float InfernoPitCounter;
	[System.NonSerialized]public static float ElectrolysisCounter;
	[System.NonSerialized]public static float GlaciateCounter;
	[System.NonSerialized]public static float SiphonCounter;
	[System.NonSerialized]public static float ImperialCryCounter;
	[System.NonSerialized]public static float VexelForceFieldCounter;
	[System.NonSerialized]public static float GravityPullCounter;
	[System.NonSerialized]public static float AtomSmashCounter;
	/// <summary>
	/// Reuse times are in seconds. They are instance fields while the counters are static, so the
	/// values set by whichever instance's Start runs last apply to every instance.
	/// </summary>
	public float ThermogenesisReuse = 0.5f;
	public float ElectrolysisReuse = 0.5f;
	public float InfernoPitReuse = 0.5f;
	public float GlaciateReuse = 0.5f;
	public float SiphonReuse = 0.5f;
	public float ImperialCryReuse = 0.5f;
	public float VexelForceFieldReuse = 10.0f;
	public float GravityPullReuse = 0.5f;
	public float AtomSmashReuse = 0.5f;

	//catalyst counter
	[System.NonSerialized]
	public static float catalyst = 100;

	//audioclips
	public AudioClip AtomSmashAudioHit;
	public AudioClip AtomSmashAudio;
	public AudioClip DashAudio;
	public AudioClip ThermogenesisAudio;
	public AudioClip GlaciateAudio;
	public AudioClip InfernoPitAudio;
	public AudioClip ElectrolysisAudio;
	public AudioClip GravityPullAudio;

	/// <summary>
	/// Its x scale is set to catalyst / 100 while catalyst is below 100.
	/// </summary>
	public Transform CatalystBar;

	public void Awake()
	{
		// The statics survive scene loads, so Awake restores a full bar and clears the hold flag
		// for each new player.
		catalyst = 100;
		wasHoldingObject = false;
	}

	// Use this for initialization
	public void Start () {
		//Sets up visual feedback for you to see if you can use/hit a skill
		Color ringColor = Ring.renderer.material.color;
		// Hides the ring until VexelForceField is selected.
		ringColor.a = 0;
		Ring.renderer.material.color = ringColor;

		//disable the particles with the dash
		DashPrefab.emissionRate = 0;

		//Set up reuse counters
		ThermogenesisCounter = ThermogenesisReuse;
		// Counters start at their Reuse values, so every skill is ready on the first frame.
		InfernoPitCounter = InfernoPitReuse;
		ElectrolysisCounter = ElectrolysisReuse;
		GlaciateCounter = GlaciateReuse;
		SiphonCounter = SiphonReuse;
		ImperialCryCounter = ImperialCryReuse;
		VexelForceFieldCounter = VexelForceFieldReuse;
		GravityPullCounter = GravityPullReuse;
		AtomSmashCounter = AtomSmashReuse;
	}

	/// <summary>
	/// Shows the AtomSmash hit sphere in the editor when the object is selected.
	/// </summary>
	public void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(AtomSmashLocation.transform.position, 0.9f);
	}

	// Update is called once per frame
	public void Update () {
		// Both components are fetched every frame and must be on this same GameObject.
		PlayerController controller = GetComponent<PlayerController>();
		PlayerAnimation animControl = GetComponent<PlayerAnimation>();

		//The catalyst variable should never exceed 100 and never go below 0
		catalyst = Mathf.Clamp (catalyst, 0, 100);

		//Catalyst and stuff
		if (catalyst < 100) {
			// Fraction of a full bar; catalyst 60 gives an x scale of 0.6.
			float catalystPercent = catalyst / 100;
			Vector3 transformScale = CatalystBar.transform.localScale;
			transformScale.x = catalystPercent;
			CatalystBar.transform.localScale = transformScale;

			// The base regeneration is 7 per second. Focus 1 gives 8.05, Focus 2 gives 9.1 and
			// Focus 3 gives 11.2, and any other Focus value gives no regeneration. At Focus 0 an
			// empty bar refills in about 14.3 seconds.
			if (StoreManager.Focus == 0)
				catalyst += Time.deltaTime * 7;
			else if (StoreManager.Focus == 1)
				catalyst += Time.deltaTime * (7 + (7 * 0.15f));
			else if (StoreManager.Focus == 2)
				catalyst += Time.deltaTime * (7 + (7 * 0.3f));
			else if (StoreManager.Focus == 3)
				catalyst += Time.deltaTime * (7 + (7 * 0.6f));
		}

		//Reuse counter stuffs
		if (!(ThermogenesisCounter >= ThermogenesisReuse))
			ThermogenesisCounter += Time.deltaTime;

		// Counting stops once the Reuse value is reached, so a counter overshoots it by at most
		// one frame's deltaTime.
		if (!(InfernoPitCounter >= InfernoPitReuse))
			InfernoPitCounter += Time.deltaTime;

		if (!(ElectrolysisCounter >= ElectrolysisReuse))
			ElectrolysisCounter += Time.deltaTime;
		
		if (!(GlaciateCounter >= GlaciateReuse))
			GlaciateCounter += Time.deltaTime;

		if (!(SiphonCounter >= SiphonReuse))
			SiphonCounter += Time.deltaTime;

		if (!(ImperialCryCounter >= ImperialCryReuse))
			ImperialCryCounter += Time.deltaTime;

		if (!(VexelForceFieldCounter >= VexelForceFieldReuse))
			VexelForceFieldCounter += Time.deltaTime;
		
		if (!(GravityPullCounter >= GravityPullReuse))
			GravityPullCounter += Time.deltaTime;

		if (!(AtomSmashCounter >= AtomSmashReuse))
			AtomSmashCounter += Time.deltaTime;

		//Checks which skills are "activated" so the right thing happens
		Ray cameraRayCast = Camera.main.ScreenPointToRay (Input.mousePosition);

		//If you did not hit something, you didn't hit nothing
		RaycastHit hit = new RaycastHit ();
		// Boxed hit point; each use casts it back to Vector3.
		object point = null;
		// The integer 32768 is the bitmask 1 << 15, so InfernoPit and Siphon raycasts hit only
		// layer 15.
		LayerMask layer = 32768;

		//Points the target at the location of where your raycast hits on enemy/objects
		if (Physics.Raycast (cameraRayCast, out hit, 200, enemyMask.value) && !RadialSkill.isRadialSkill && !PauseMenu.isPaused && !PauseMenu.StoreOn)
			Target.renderer.material.color = Color.red;
		else if (Physics.Raycast (cameraRayCast, out hit, 200, physicsObjectMask.value) && !RadialSkill.isRadialSkill && !PauseMenu.isPaused && !PauseMenu.StoreOn)
			Target.renderer.material.color = Color.yellow;
		else
			Target.renderer.material.color = Color.white;

		// The checks above already fall through to white while a menu is open; this also zeroes
		// the alpha so the target disappears.
		if (RadialSkill.isRadialSkill || PauseMenu.isPaused || PauseMenu.StoreOn) 
		{
			Color targetColor = Target.renderer.material.color;
			targetColor.a = 0;
			Target.renderer.material.color = targetColor;
		}

		//In here you can cast "skills" & little bonus the visual feedback effects
		if (!RadialSkill.isRadialSkill && !PauseMenu.isPaused && !PauseMenu.StoreOn && !(PlayerHealth.currentHealth <= 0)) 
		{
			//If you use the radial skill menu and pick the Therm We cast this
			if (RadialSkill.Thermogenesis) 
			{
				// This guard pattern repeats for each skill: Shoot pressed this frame, Aim not
				// held, cooldown elapsed, no animation playing, and catalyst above the cost. If
				// the raycast misses, nothing is spent and the cooldown is not reset.
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(ThermogenesisCounter < ThermogenesisReuse) && !PlayerAnimation.animationBusy && !(catalyst <= 25)) {
					//If you did hit something
					if (Physics.Raycast (cameraRayCast, out hit, 200, skillAreaMask.value) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") 
					{
						//Cast the warzone!
						point = hit.point;

						// Buying Reaction swaps the spawned zone. If Thermogenesis is not owned,
						// nothing spawns, but the cost, effect, animation and cooldown still
						// apply.
						if (StoreManager.Thermogenesis && !StoreManager.Reaction) {
							GameObject ThermogenesisPrefab1 = Instantiate (ThermogenesisPrefab, (Vector3)point, Quaternion.identity) as GameObject;
						} else if (StoreManager.Thermogenesis && StoreManager.Reaction) {
							GameObject ReactionPrefab1 = Instantiate (ReactionPrefab, (Vector3)point, Quaternion.identity) as GameObject;
						}

						HEFire ();
						catalyst -= 25;
						audio.PlayOneShot (ThermogenesisAudio);
						animControl.Thermogenesis ();
						controller.FaceTarget ();
						ThermogenesisCounter = 0;
					}
				}
			} 
			else if (RadialSkill.InfernoPit) 
			{
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(InfernoPitCounter < InfernoPitReuse) && !PlayerAnimation.animationBusy && !(catalyst <= 40)) {
					//If you did hit something
					if (Physics.Raycast (cameraRayCast, out hit, 200, layer) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") 
					{
						//Cast the warzone!
						point = hit.point;

						GameObject InfernoPitPrefab1 = Instantiate (InfernoPitPrefab, (Vector3)point, Quaternion.identity) as GameObject;
						CameraShake.decrease = 8;
						CameraShake.magnitude = 0.25f;
						CameraShake.shakeTime = 1;
						HEFire ();
						catalyst -= 40;
						audio.PlayOneShot (InfernoPitAudio);
						// InfernoPit plays the Siphon animation.
						animControl.Siphon ();
						controller.FaceTarget ();
						InfernoPitCounter = 0;
					}
				}
			} 
			else if (RadialSkill.Electrolysis) 
			{
				//Added a && !dash animation busy to prevent dash-cancel
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(ElectrolysisCounter < ElectrolysisReuse) && !PlayerAnimation.animationBusy && !PlayerAnimation.dashBusy && !(catalyst <= 25)) {
					// Stored before the raycast, so it updates even when the cast then misses.
					lastTargetPosition = Target.position;

					if (Physics.Raycast (cameraRayCast, out hit, 200, electrolysisAreaMask.value) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") {
						point = hit.point;
						// Points the cast origin at the stored target position; the beam itself is
						// spawned with the player's rotation.
						ElectrolysisLocation.transform.LookAt ((Vector3)lastTargetPosition);
						GameObject ElectrolysisPrefab1 = Instantiate (ElectrolysisPrefab, ElectrolysisLocation.transform.position, transform.rotation) as GameObject;

						//Pass targets to both Electrolysis and Aftershock (works)
						if (StoreManager.Electrolysis && !StoreManager.Aftershock) {
							// The end marker placed at the hit point is sent by BroadcastMessage
							// to every component under the beam. If Electrolysis is not owned, no
							// target is sent.
							Transform ElectrolysisEnd1 = Instantiate (ElectrolysisEnd, (Vector3)point, Quaternion.identity) as Transform;
							ElectrolysisPrefab1.BroadcastMessage ("GetTarget", ElectrolysisEnd1);
						} else if (StoreManager.Electrolysis && StoreManager.Aftershock) {
							Transform AftershockEnd1 = Instantiate (AftershockEnd, (Vector3)point, Quaternion.identity) as Transform;
							ElectrolysisPrefab1.BroadcastMessage ("GetTarget", AftershockEnd1);
						}

						//Trail located on the legs of player
						GameObject electrolysisTrail1 = Instantiate (electrolysisTrail, ElectrolysisLocation.transform.position, Quaternion.identity) as GameObject;
						// Assumes the trail prefab has an ElectrolysisTrail component; otherwise
						// the next line throws.
						ElectrolysisTrail ET = electrolysisTrail1.GetComponent<ElectrolysisTrail>();
						ET.GetHitPosition ((Vector3)point);

						//Shake effect for when casted
						CameraShake.decrease = 8;
						CameraShake.magnitude = 0.25f;
						CameraShake.shakeTime = 1;

						catalyst -= 25;
						HEElectricity ();
						audio.PlayOneShot (ElectrolysisAudio);
						animControl.Electrolysis ();
						controller.FaceTarget ();
						ElectrolysisCounter = 0;
					}
				}
			} 
			else if (RadialSkill.Glaciate) 
			{
				// Glaciate's raycast has no mask, so any collider within 200 units allows the
				// cast.
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(GlaciateCounter < GlaciateReuse) && !PlayerAnimation.animationBusy && !(catalyst <= 13)) {
					if (Physics.Raycast (cameraRayCast, out hit, 200) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") {
						lastTargetPosition = Target.position;
						catalyst -= 13;
						HEIce ();
						// The projectile is launched 0.25 seconds later by the Glaciate coroutine.
						StartCoroutine (Glaciate ());
						audio.PlayOneShot (GlaciateAudio);
						animControl.Glaciate ();
						controller.FaceTarget ();
						GlaciateCounter = 0;
					}
				}
			} 
			else if (RadialSkill.Siphon) 
			{
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(SiphonCounter < SiphonReuse) && !PlayerAnimation.animationBusy && !(catalyst <= 25)) {
					//If you did hit something
					if (Physics.Raycast (cameraRayCast, out hit, 200, layer) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") {
						//Cast the warzone!
						point = hit.point;

						// Siphon plays no cast sound.
						GameObject SiphonPrefab1 = Instantiate (SiphonPrefab, (Vector3)point, Quaternion.identity) as GameObject;
						HEIce ();
						catalyst -= 25;
						animControl.Siphon ();
						controller.FaceTarget ();
						SiphonCounter = 0;
					}
				}
			} 
			else if (RadialSkill.ImperialCry) 
			{
				// ImperialCry spawns at ElectrolysisLocation, not at the hit point; the raycast
				// only gates the cast.
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(ImperialCryCounter < ImperialCryReuse) && !PlayerAnimation.animationBusy && !(catalyst <= 40)) {
					//If you did hit something
					if (Physics.Raycast (cameraRayCast, out hit, 200) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") {
						//Cast the warzone!
						GameObject ImperialCryPrefab1 = Instantiate (ImperialCryPrefab, ElectrolysisLocation.transform.position, Quaternion.identity) as GameObject;
						HEElectricity ();
						catalyst -= 40;
						animControl.ImperialCry ();
						controller.FaceTarget ();
						ImperialCryCounter = 0;
					}
				}
			} 
			else if (RadialSkill.VexelForceField) 
			{
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(VexelForceFieldCounter < VexelForceFieldReuse) && !PlayerAnimation.animationBusy && !(catalyst <= 30)) {
					//If you did hit something
					if (Physics.Raycast (cameraRayCast, out hit, 200, skillAreaMask.value) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") {
						//Cast the warzone!
						point = hit.point;
						// Range limit: a hit 8 units from the player casts nothing and costs
						// nothing, while one 7.5 units away still casts.
						float dist = Vector3.Distance ((Vector3)point, transform.position);

						if (!(dist > 7.5f)) {

							// A Shielding value outside 0 to 2 spawns no field but still charges
							// catalyst and starts the 10-second cooldown.
							if (StoreManager.Shielding == 0)
								Instantiate (VexelForceFieldPrefab1, (Vector3)point, Quaternion.identity);
							else if (StoreManager.Shielding == 1)
								Instantiate (VexelForceFieldPrefab2, (Vector3)point, Quaternion.identity);
							else if (StoreManager.Shielding == 2)
								Instantiate (VexelForceFieldPrefab3, (Vector3)point, Quaternion.identity);

							HEVexel ();
							catalyst -= 30;
							animControl.VexelForceField ();
							controller.FaceTarget ();
							VexelForceFieldCounter = 0;
						}
					}
				}
			} 
			else if (RadialSkill.GravityPull) 
			{
				// Besides the shared checks, a new pull is refused while wasHoldingObject is true.
				// This branch only records the hit body and freezes its rotation.
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(GravityPullCounter < GravityPullReuse) && !wasHoldingObject && !PlayerAnimation.animationBusy && !(catalyst <= 30)) {
					//If you did hit something
					if (Physics.Raycast (cameraRayCast, out hit, 200, physicsObjectMask.value) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") {
						StartCoroutine (WasHoldingObject ());
						// hit.rigidbody is null when the collider has no attached Rigidbody, so
						// the null check guards the constraint change.
						GravityObject = hit.rigidbody;
						if (GravityObject != null)
							GravityObject.constraints = RigidbodyConstraints.FreezeRotation;
					}
				}
			}
			else if (RadialSkill.AtomSmash)
			{
				// AtomSmash needs catalyst above 20; damage is dealt later by the AtomSmash
				// coroutine.
				if (Input.GetButtonDown ("Shoot") && !Input.GetButton ("Aim") && !RadialSkill.isRadialSkill && !(AtomSmashCounter < AtomSmashReuse) && !PlayerAnimation.animationBusy && !(catalyst <= 20))
				{
					if (Physics.Raycast (cameraRayCast, out hit, 200) && hit.collider.gameObject.name != "ControllerNo" && hit.collider.gameObject.name != "ControllerYes") 
					{
						lastTargetPosition = Target.position;
						audio.PlayOneShot (AtomSmashAudio);
						animControl.AtomSmash ();
						controller.FaceTarget ();
						StartCoroutine (AtomSmash());
						HEVexel ();
						catalyst -= 20;
						AtomSmashCounter = 0;
					}
				}
			}
		}

		//This is here so that the visual feedback end
		if (RadialSkill.VexelForceField) {
			// While VexelForceField is selected, the ring stays at alpha 0.125 and scale 15;
			// otherwise its alpha eases toward 0 by a fraction of 10·deltaTime each frame.
			Color ringColor = Ring.renderer.material.color;
			ringColor.a = 0.125f;
			Ring.renderer.material.color = ringColor;
			Ring.transform.localScale = new Vector3 (15.0f, 15.0f, 15.0f);
		} else {
			Color ringColor = Ring.renderer.material.color;
			ringColor.a = Mathf.Lerp(Ring.renderer.material.color.a, 0, Time.deltaTime * 10);
			Ring.renderer.material.color = ringColor;
		}

		//This is to manage whether the "wasHoldingObject" is false to make the jump/impact work
		if (GravityObject == null)
			wasHoldingObject = false;
		
		//cost catalyst to dash
		if (PlayerController.Dash) {
			// Costs 8 catalyst on every frame PlayerController.Dash is true. The emission jumps to
			// 4000 and, once dashing stops, eases toward 0 by 15·deltaTime per frame.
			catalyst -= 8;
			audio.PlayOneShot (DashAudio);
			DashPrefab.emissionRate = 4000;
		} else
			DashPrefab.emissionRate = Mathf.Lerp (DashPrefab.emissionRate, 0, Time.deltaTime * 15);
	}

	/// <summary>
	/// After 0.2 seconds, so the sphere position follows the player's movement, every collider on
	/// layer 14 inside the 0.9 sphere that has EnemyHealth takes 100 damage. Each such collider
	/// gets its own hit prefab and hit sound.
	/// </summary>
	public IEnumerator AtomSmash()
	{
		yield return new WaitForSeconds (0.2f);

		Collider[] hitColliders = Physics.OverlapSphere(AtomSmashLocation.transform.position, 0.9f);
		foreach(Collider collider in hitColliders)
		{
			if (collider.gameObject.layer == 14)
			{
				EnemyHealth enemy = collider.GetComponent<EnemyHealth>();
				if (enemy != null)
				{
					enemy.DamageEnemy(100);
					enemy.TypeOfDeath("IonPistol");
					enemy.bodyShot();
					GameObject AtomSmashPrefab1 = Instantiate (AtomSmashPrefab, AtomSmashLocation.transform.position, AtomSmashLocation.transform.rotation) as GameObject;
					audio.PlayOneShot (AtomSmashAudioHit);
				}
			}
		}
	}

	/// <summary>
	/// Turns toward the target, spawns the Vexel hand effect, which also counts as one cast, and
	/// plays the pull sound.
	/// </summary>
	public void GravityPull()
	{
		PlayerController controller = GetComponent<PlayerController>();
		controller.FaceTarget ();
		HEVexel ();
		audio.PlayOneShot (GravityPullAudio);
	}

	/// <summary>
	/// Each hand-effect method spawns its effect at the hand and parents it there so it follows the
	/// hand's motion. Every call also adds one to SurvivalStats.totalElementsCasted.
	/// </summary>
	public void HEVexel()
	{
		GameObject HandEffect1 = Instantiate (HandEffectVexel, Hand.transform.position, transform.rotation) as GameObject;
		HandEffect1.transform.parent = Hand.transform;
		SurvivalStats.totalElementsCasted += 1;
	}


	/// <summary>
	/// Used by Thermogenesis and InfernoPit.
	/// </summary>
	public void HEFire()
	{
		GameObject HandEffect1 = Instantiate (HandEffectFire, Hand.transform.position, transform.rotation) as GameObject;
		HandEffect1.transform.parent = Hand.transform;
		SurvivalStats.totalElementsCasted += 1;
	}

	/// <summary>
	/// Used by Electrolysis and ImperialCry.
	/// </summary>
	public void HEElectricity()
	{
		GameObject HandEffect1 = Instantiate (HandEffectElectricity, Hand.transform.position, transform.rotation) as GameObject;
		HandEffect1.transform.parent = Hand.transform;
		SurvivalStats.totalElementsCasted += 1;
	}
	
	/// <summary>
	/// Used by Glaciate and Siphon.
	/// </summary>
	public void HEIce()
	{
		GameObject HandEffect1 = Instantiate (HandEffectIce, Hand.transform.position, transform.rotation) as GameObject;
		HandEffect1.transform.parent = Hand.transform;
		SurvivalStats.totalElementsCasted += 1;
	}

	/// <summary>
	/// After 0.25 seconds, aims GlaciateLocation at the position captured when the skill was cast
	/// and fires the prefab forward at 60 units per second. The prefab needs a Rigidbody.
	/// </summary>
	public IEnumerator Glaciate()
	{
		yield return new WaitForSeconds (0.25f);
		GlaciateLocation.transform.LookAt ((Vector3)lastTargetPosition);
		GameObject Glaciate1 = Instantiate (GlaciatePrefab, GlaciateLocation.transform.position, GlaciateLocation.transform.rotation) as GameObject;
		Glaciate1.rigidbody.velocity = GlaciateLocation.transform.forward * 60;
	}

	/// <summary>
	/// Static, so one flag is shared by all instances. It is set 0.2 seconds after a pull and
	/// cleared in Update once GravityObject is null.
	/// </summary>
	[System.NonSerialized]
	public static bool wasHoldingObject = false;
	/// <summary>
	/// The flag is raised only after a delay, not during the pull frame itself.
	/// </summary>
	public IEnumerator WasHoldingObject()
	{
		yield return new WaitForSeconds (0.2f);
		wasHoldingObject = true;
	}
	
	//variables used outside of the function are put outside here
	Rigidbody GravityObject;
	/// <summary>
	/// Boxed and null until the first Electrolysis, Glaciate or AtomSmash cast; unboxing it while
	/// null would throw, so each of those casts sets it before it is read.
	/// </summary>
	private object lastTargetPosition;
}
