/*
 * Runs an in-game upgrade shop. Each frame it casts a ray from the mouse into the scene. On a
 * "Shoot" press it acts on the name of the collider hit: it switches between three page objects,
 * buys an upgrade with HUD.Synthetics, or leaves the shop. Owned upgrades, tier counters and pack
 * counts are all static fields, so other scripts read them without a reference and they outlast
 * this component. A click that hits anything sets UpdateGraphics, and the next Update redraws the
 * price labels with UpdateSkillsText, recolours the icons with UpdateSkillsGraphics and asks a
 * RadialSkill object to refresh. Outside survival mode, leaving copies the state into
 * SavingManager's temp fields and triggers its saves, and ResetSkills zeroes the whole state.
 */
using System;
using UnityEngine;

[Serializable]
public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// Static like every purchase field below, so one value is shared by every StoreManager and
    /// read elsewhere as StoreManager.DualShot. In this class it is set true only by the
    /// DualShotIcon purchase and false only by ResetSkills, and TriShot cannot be bought while it
    /// is false.
    /// </summary>
    [NonSerialized]
    public static bool DualShot;

    /// <summary>
    /// Number of battery packs held. Each purchase in Update adds one, the purchase check caps it
    /// at 5, and in this class only ResetSkills lowers it.
    /// </summary>
    [NonSerialized]
    public static int BatteryStimPacks;

    /// <summary>
    /// Colour given to an icon's child renderers when the upgrade can be bought now or still has
    /// tiers left. Every stim pack icon also always gets this colour.
    /// </summary>
    public Color ActiveColor;

    /// <summary>
    /// Colour for an icon whose prerequisite is not owned yet, for example TriShot while DualShot
    /// is false.
    /// </summary>
    public Color InactiveColor;

    /// <summary>
    /// Redraw request. When it is true, the next Update rewrites every label and icon colour and
    /// then clears it. It starts true so the first frame draws, Start sets it again, and any click
    /// that hits a collider sets it, whether or not anything was bought.
    /// </summary>
    [NonSerialized]
    public static bool UpdateGraphics = true;

    [NonSerialized]
    public static bool TritaniumShot;

    [NonSerialized]
    public static int CatalystStimPacks;

    /// <summary>
    /// Colour for an owned one-time upgrade, or for a tiered upgrade that has reached its top tier.
    /// </summary>
    public Color PurchasedColor;

    /// <summary>
    /// Per-instance mode switch set in the Inspector, unlike the static purchase state. In survival
    /// the stim packs cost 600, 300 and 300 instead of 300, 150 and 150, and nothing is copied to
    /// SavingManager or saved.
    /// </summary>
    public bool Survival;

    /// <summary>
    /// The three pages are shown one at a time by the page border clicks in Update. Start only
    /// activates WeaponPage and leaves the other two as the scene has them.
    /// </summary>
    public GameObject WeaponPage;

    public GameObject ElementPage;

    public GameObject DefensePage;

    /// <summary>
    /// Labels for the tiered upgrades and the stim packs. UpdateSkillsText rebuilds each label from
    /// the static counters, so whatever is written to them elsewhere lasts only until the next
    /// redraw.
    /// </summary>
    public TextMesh RapidShotText;

    public TextMesh ChargedCoreText;

    public TextMesh FocusText;

    public TextMesh ConstitutionText;

    public TextMesh UnstoppableText;

    public TextMesh RejuvenationText;

    public TextMesh ReinforcementText;

    public TextMesh ShieldingText;

    public TextMesh CatalysterText;

    public TextMesh GravitySpeederText;

    public TextMesh HealthStimPackText;

    public TextMesh CatalystStimPackText;

    public TextMesh BatteryStimPackText;

    /// <summary>
    /// Each icon graphic is a parent whose direct children are recoloured by UpdateSkillsGraphics.
    /// The parent's own renderer is not touched, and every child needs a Renderer component.
    /// </summary>
    public Transform DualShotGraphic;

    public Transform TriShotGraphic;

    public Transform RapidShotGraphic;

    public Transform TritaniumShotGraphic;

    public Transform IgnitedShotGraphic;

    public Transform ExplosiveShotGraphic;

    public Transform ChargedCoreGraphic;

    public Transform LandmineShotGraphic;

    public Transform SmokeShotGraphic;

    public Transform ThermogenesisGraphic;

    public Transform ReactionGraphic;

    public Transform InfernoPitGraphic;

    public Transform ElectrolysisGraphic;

    public Transform AftershockGraphic;

    public Transform ImperialCryGraphic;

    public Transform GlaciateGraphic;

    public Transform SiphonGraphic;

    public Transform FocusGraphic;

    public Transform ConstitutionGraphic;

    public Transform UnstoppableGraphic;

    public Transform RejuvenationGraphic;

    public Transform ReinforcementGraphic;

    public Transform ShieldingGraphic;

    public Transform CatalysterGraphic;

    public Transform GravitySpeederGraphic;

    public Transform HealthStimPackGraphic;

    public Transform CatalystStimPackGraphic;

    public Transform BatteryStimPackGraphic;

    /// <summary>
    /// Played through the AudioSource on this object: SwitchSound on a page change, PurchaseSound
    /// on a successful buy, and FalseSound when a purchase is refused.
    /// </summary>
    public AudioClip SwitchSound;

    public AudioClip PurchaseSound;

    public AudioClip FalseSound;

    /// <summary>
    /// Tier counter running from 0 to 3, raised by one per Rapid Shot purchase, and the icon turns
    /// PurchasedColor at 3. ChargedCore, Focus, Constitution, Unstoppable and Reinforcement have
    /// the same shape with a top of 3. Rejuvenation, Shielding and GravitySpeeder top out at 2, and
    /// Catalyster at 4.
    /// </summary>
    [NonSerialized]
    public static int RapidShot;

    [NonSerialized]
    public static int Reinforcement;

    [NonSerialized]
    public static bool Siphon;

    [NonSerialized]
    public static bool IgnitedShot;

    [NonSerialized]
    public static bool ExplosiveShot;

    [NonSerialized]
    public static int ChargedCore;

    [NonSerialized]
    public static int Shielding;

    [NonSerialized]
    public static bool TriShot;

    [NonSerialized]
    public static bool LandmineShot;

    [NonSerialized]
    public static bool SmokeShot;

    [NonSerialized]
    public static int Focus;

    [NonSerialized]
    public static int Constitution;

    [NonSerialized]
    public static int Unstoppable;

    [NonSerialized]
    public static int Rejuvenation;

    [NonSerialized]
    public static bool Thermogenesis;

    [NonSerialized]
    public static bool Aftershock;

    [NonSerialized]
    public static bool ImperialCry;

    [NonSerialized]
    public static bool Glaciate;

    [NonSerialized]
    public static int Catalyster;

    [NonSerialized]
    public static int GravitySpeeder;

    /// <summary>
    /// Number of health packs held, from 0 to 5. Its price depends on Survival, and in this class
    /// only ResetSkills lowers it.
    /// </summary>
    [NonSerialized]
    public static int HealthStimPacks;

    [NonSerialized]
    public static bool Reaction;

    [NonSerialized]
    public static bool InfernoPit;

    [NonSerialized]
    public static bool Electrolysis;

    /// <summary>
    /// Forces a full redraw on the first Update after the component starts, and makes sure the
    /// weapon page is visible.
    /// </summary>
    public virtual void Start()
    {
        UpdateGraphics = true;
        WeaponPage.SetActive(true);
        if (Survival)
        {
        }
    }

    /// <summary>
    /// Per-frame driver. It redraws when requested, then on a Shoot press raycasts and dispatches
    /// on the name of the hit collider's GameObject.
    /// </summary>
    public virtual void Update()
    {
        // Camera.main needs a camera tagged MainCamera. The ray is built every frame but cast only
        // when Shoot is pressed.
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo = default(RaycastHit);
        // The redraw runs before this frame's click is handled, so a purchase made below appears
        // in the labels and colours on the following frame.
        if (UpdateGraphics)
        {
            UpdateSkillsText();
            UpdateSkillsGraphics();
            UpdateGraphics = false;
        }
        // Only colliders within 100 units count, and every block below compares the hit object's
        // name, so border and icon objects must carry these exact names. Each name matches at most
        // one block, so one click does at most one thing.
        if (Input.GetButtonDown("Shoot") && Physics.Raycast(ray, out hitInfo, 100f))
        {
            // A page border activates its page, deactivates the other two, and plays the switch
            // sound even if that page was already showing.
            if (hitInfo.collider.gameObject.name == "WeaponPageBorder")
            {
                WeaponPage.SetActive(true);
                ElementPage.SetActive(false);
                DefensePage.SetActive(false);
                // audio is the component shortcut for this object's AudioSource. PlayOneShot lets
                // a new sound overlap one still playing.
                audio.PlayOneShot(SwitchSound);
            }
            if (hitInfo.collider.gameObject.name == "ElementPageBorder")
            {
                WeaponPage.SetActive(false);
                ElementPage.SetActive(true);
                DefensePage.SetActive(false);
                audio.PlayOneShot(SwitchSound);
            }
            if (hitInfo.collider.gameObject.name == "DefensePageBorder")
            {
                WeaponPage.SetActive(false);
                ElementPage.SetActive(false);
                DefensePage.SetActive(true);
                audio.PlayOneShot(SwitchSound);
            }
            // Leaving the shop. Outside survival, the balance is copied to
            // SavingManager.tempSynthetics before UpdateSkills, so every save that follows sees
            // the current amount. UpdateSkills fills the other temp fields and calls
            // SavePlayerSkills itself, and then SaveLevel and SavePlayerSkills run here with all
            // fields filled.
            if (hitInfo.collider.gameObject.name == "ReturnBoxBorder")
            {
                if (!Survival)
                {
                    SavingManager.tempSynthetics = HUD.Synthetics;
                    UpdateSkills();
                    // This requires exactly one active object tagged SavingManager that carries a
                    // SavingManager component. Otherwise the lookup or the following call fails.
                    var savingManager = GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>();
                    savingManager.SaveLevel();
                    savingManager.SavePlayerSkills();
                }
                // Cleared in both modes, including survival where nothing is saved. The purchase
                // state stays in the statics.
                PauseMenu.StoreOn = false;
            }
            // One-time purchase pattern used by every single upgrade: it buys only if the upgrade
            // is not owned, any prerequisite is owned, and the balance covers the price. The else
            // branch refuses only on a low balance, so clicking an owned item with enough money,
            // or a locked one, plays nothing. Example: with 1200 Synthetics a click plays
            // FalseSound; with 1600 it leaves 100 and sets DualShot.
            if (hitInfo.collider.gameObject.name == "DualShotIcon" && !DualShot && HUD.Synthetics >= 1500)
            {
                HUD.Synthetics -= 1500;
                DualShot = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "DualShotIcon" && HUD.Synthetics < 1500)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Needs DualShot. With DualShot missing and 3000 or more Synthetics, neither branch
            // runs and the click is silent.
            if (hitInfo.collider.gameObject.name == "TriShotIcon" && !TriShot && DualShot && HUD.Synthetics >= 3000)
            {
                HUD.Synthetics -= 3000;
                TriShot = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "TriShotIcon" && HUD.Synthetics < 3000)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Tiered purchase pattern. The refusal checks run first, against the balance before
            // anything is spent. If they ran after the purchase, one click could both buy and be
            // refused: at RapidShot 0 with 600 Synthetics, tier one costs 500, and a later check
            // for tier two at 750 would see 100 left and also play FalseSound.
            if (hitInfo.collider.gameObject.name == "RapidShotIcon" && RapidShot < 3)
            {
                if (HUD.Synthetics < 500 && RapidShot == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 750 && RapidShot == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 1250 && RapidShot == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (RapidShot == 3)
                {
                    audio.PlayOneShot(FalseSound);
                }
                // The else-if chain buys at most one tier per click. With 2000 Synthetics at
                // RapidShot 0, the first branch spends 500 and raises the tier to 1, and the 750
                // branch is not tried until the next click. Prices run 500, 750, 1250.
                if (HUD.Synthetics >= 500 && RapidShot == 0)
                {
                    HUD.Synthetics -= 500;
                    RapidShot++;
                    // UpdateSkillsText rewrites this label on the next frame from the new tier.
                    // Price strings here and there must change together with the numbers in these
                    // checks.
                    RapidShotText.text = "Rapid Shot: 750s\nIncreases rate of fire\non Ion Pistol By 20%";
                    // The SurvivalStats counter rises only on the first tier, so each tiered
                    // upgrade counts once however many tiers are bought.
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 750 && RapidShot == 1)
                {
                    HUD.Synthetics -= 750;
                    RapidShot++;
                    RapidShotText.text = "Rapid Shot: 1250s\nIncreases rate of fire\non Ion Pistol By 30%";
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 1250 && RapidShot == 2)
                {
                    HUD.Synthetics -= 1250;
                    RapidShot++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Tritanium Shot heads a chain: Ignited Shot needs it, and Explosive Shot needs both
            // it and Ignited Shot.
            if (hitInfo.collider.gameObject.name == "TritaniumShotIcon" && !TritaniumShot && HUD.Synthetics >= 500)
            {
                HUD.Synthetics -= 500;
                TritaniumShot = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "TritaniumShotIcon" && HUD.Synthetics < 500)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Costs 1500 and needs TritaniumShot. Without it, a click with 1500 or more Synthetics
            // does nothing.
            if (hitInfo.collider.gameObject.name == "IgnitedShotIcon" && !IgnitedShot && TritaniumShot && HUD.Synthetics >= 1500)
            {
                HUD.Synthetics -= 1500;
                IgnitedShot = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "IgnitedShotIcon" && HUD.Synthetics < 1500)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Both earlier shots must be owned. With Tritanium and Ignited owned, 3000 Synthetics
            // buys it and leaves 0. With only Tritanium owned and 5000 Synthetics, the click does
            // nothing.
            if (hitInfo.collider.gameObject.name == "ExplosiveShotIcon" && !ExplosiveShot && IgnitedShot && TritaniumShot && HUD.Synthetics >= 3000)
            {
                HUD.Synthetics -= 3000;
                ExplosiveShot = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "ExplosiveShotIcon" && HUD.Synthetics < 3000)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Same tier scheme as Rapid Shot: prices 500, 750 and 1250, with only the first tier
            // counted in SurvivalStats.
            if (hitInfo.collider.gameObject.name == "ChargedCoreIcon" && ChargedCore < 3)
            {
                if (HUD.Synthetics < 500 && ChargedCore == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 750 && ChargedCore == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 1250 && ChargedCore == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (ChargedCore == 3)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 500 && ChargedCore == 0)
                {
                    HUD.Synthetics -= 500;
                    ChargedCore++;
                    ChargedCoreText.text = "Charged Core: 750s\nSwaps out rechargeable\ncore inside the pistol,\nincreasing the recharge\nrate by 30%.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 750 && ChargedCore == 1)
                {
                    HUD.Synthetics -= 750;
                    ChargedCore++;
                    ChargedCoreText.text = "Charged Core: 1250s\nSwaps out rechargeable\ncore inside the pistol,\nincreasing the recharge\nrate by 60%.";
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 1250 && ChargedCore == 2)
                {
                    HUD.Synthetics -= 1250;
                    ChargedCore++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Landmine, Smoke, Inferno Pit, Imperial Cry, Glaciate and Siphon have no
            // prerequisite. They cost 3500, 2500, 4000, 5000, 1000 and 3000.
            if (hitInfo.collider.gameObject.name == "LandmineShotIcon" && !LandmineShot && HUD.Synthetics >= 3500)
            {
                HUD.Synthetics -= 3500;
                LandmineShot = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "LandmineShotIcon" && HUD.Synthetics < 3500)
            {
                audio.PlayOneShot(FalseSound);
            }
            if (hitInfo.collider.gameObject.name == "SmokeShotIcon" && !SmokeShot && HUD.Synthetics >= 2500)
            {
                HUD.Synthetics -= 2500;
                SmokeShot = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "SmokeShotIcon" && HUD.Synthetics < 2500)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Thermogenesis costs 1500 and unlocks Reaction below.
            if (hitInfo.collider.gameObject.name == "ThermogenesisIcon" && !Thermogenesis && HUD.Synthetics >= 1500)
            {
                HUD.Synthetics -= 1500;
                Thermogenesis = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "ThermogenesisIcon" && HUD.Synthetics < 1500)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Reaction needs Thermogenesis, just as Aftershock further down needs Electrolysis.
            // Both cost 3000.
            if (hitInfo.collider.gameObject.name == "ReactionIcon" && !Reaction && Thermogenesis && HUD.Synthetics >= 3000)
            {
                HUD.Synthetics -= 3000;
                Reaction = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "ReactionIcon" && HUD.Synthetics < 3000)
            {
                audio.PlayOneShot(FalseSound);
            }
            if (hitInfo.collider.gameObject.name == "InfernoPitIcon" && !InfernoPit && HUD.Synthetics >= 4000)
            {
                HUD.Synthetics -= 4000;
                InfernoPit = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "InfernoPitIcon" && HUD.Synthetics < 4000)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Electrolysis costs 1500 and unlocks Aftershock.
            if (hitInfo.collider.gameObject.name == "ElectrolysisIcon" && !Electrolysis && HUD.Synthetics >= 1500)
            {
                HUD.Synthetics -= 1500;
                Electrolysis = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "ElectrolysisIcon" && HUD.Synthetics < 1500)
            {
                audio.PlayOneShot(FalseSound);
            }
            if (hitInfo.collider.gameObject.name == "AftershockIcon" && !Aftershock && Electrolysis && HUD.Synthetics >= 3000)
            {
                HUD.Synthetics -= 3000;
                Aftershock = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "AftershockIcon" && HUD.Synthetics < 3000)
            {
                audio.PlayOneShot(FalseSound);
            }
            if (hitInfo.collider.gameObject.name == "ImperialCryIcon" && !ImperialCry && HUD.Synthetics >= 5000)
            {
                HUD.Synthetics -= 5000;
                ImperialCry = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "ImperialCryIcon" && HUD.Synthetics < 5000)
            {
                audio.PlayOneShot(FalseSound);
            }
            if (hitInfo.collider.gameObject.name == "GlaciateIcon" && !Glaciate && HUD.Synthetics >= 1000)
            {
                HUD.Synthetics -= 1000;
                Glaciate = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "GlaciateIcon" && HUD.Synthetics < 1000)
            {
                audio.PlayOneShot(FalseSound);
            }
            if (hitInfo.collider.gameObject.name == "SiphonIcon" && !Siphon && HUD.Synthetics >= 3000)
            {
                HUD.Synthetics -= 3000;
                Siphon = true;
                SurvivalStats.totalUpgradesPurchased++;
                audio.PlayOneShot(PurchaseSound);
            }
            else if (hitInfo.collider.gameObject.name == "SiphonIcon" && HUD.Synthetics < 3000)
            {
                audio.PlayOneShot(FalseSound);
            }
            // Focus, Constitution, Unstoppable and Reinforcement share the three tier prices 500,
            // 1000 and 2000.
            if (hitInfo.collider.gameObject.name == "FocusIcon" && Focus < 3)
            {
                if (HUD.Synthetics < 500 && Focus == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 1000 && Focus == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2000 && Focus == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (Focus == 3)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 500 && Focus == 0)
                {
                    HUD.Synthetics -= 500;
                    Focus++;
                    FocusText.text = "Focus: 1000s\nIncreases catalyst\nrecovery by 30%.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 1000 && Focus == 1)
                {
                    HUD.Synthetics -= 1000;
                    Focus++;
                    FocusText.text = "Focus: 2000s\nIncreases catalyst\nrecovery by 60%.";
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2000 && Focus == 2)
                {
                    HUD.Synthetics -= 2000;
                    Focus++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Same tier prices as Focus, but every tier also changes the player's health.
            if (hitInfo.collider.gameObject.name == "ConstitutionIcon" && Constitution < 3)
            {
                if (HUD.Synthetics < 500 && Constitution == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 1000 && Constitution == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2000 && Constitution == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (Constitution == 3)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 500 && Constitution == 0)
                {
                    HUD.Synthetics -= 500;
                    Constitution++;
                    ConstitutionText.text = "Constitution: 1000s\nIncreases base health\nat a percent of 25%.";
                    // The refill reads PlayerHealth.totalHealth after ApplyConstitution has run,
                    // so it uses whatever total that call leaves. All three tiers do both steps in
                    // this order.
                    PlayerHealth.ApplyConstitution();
                    PlayerHealth.currentHealth = PlayerHealth.totalHealth;
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 1000 && Constitution == 1)
                {
                    HUD.Synthetics -= 1000;
                    Constitution++;
                    ConstitutionText.text = "Constitution: 2000s\nIncreases base health\nat a percent of 50%.";
                    PlayerHealth.ApplyConstitution();
                    PlayerHealth.currentHealth = PlayerHealth.totalHealth;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2000 && Constitution == 2)
                {
                    HUD.Synthetics -= 2000;
                    Constitution++;
                    PlayerHealth.ApplyConstitution();
                    PlayerHealth.currentHealth = PlayerHealth.totalHealth;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Unstoppable only changes the counter and label; nothing is applied to the player
            // here.
            if (hitInfo.collider.gameObject.name == "UnstoppableIcon" && Unstoppable < 3)
            {
                if (HUD.Synthetics < 500 && Unstoppable == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 1000 && Unstoppable == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2000 && Unstoppable == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (Unstoppable == 3)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 500 && Unstoppable == 0)
                {
                    HUD.Synthetics -= 500;
                    Unstoppable++;
                    UnstoppableText.text = "Unstoppable: 1000s\nIncreases health given\nper kill at a percent\nof 25%.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 1000 && Unstoppable == 1)
                {
                    HUD.Synthetics -= 1000;
                    Unstoppable++;
                    UnstoppableText.text = "Unstoppable: 2000s\nIncreases health given\nper kill at a percent\nof 50%.";
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2000 && Unstoppable == 2)
                {
                    HUD.Synthetics -= 2000;
                    Unstoppable++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Two tiers at 1000 and 2000. Reaching 2 is what turns the icon PurchasedColor in
            // UpdateSkillsGraphics.
            if (hitInfo.collider.gameObject.name == "RejuvenationIcon" && Rejuvenation < 2)
            {
                if (HUD.Synthetics < 1000 && Rejuvenation == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2000 && Rejuvenation == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (Rejuvenation == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 1000 && Rejuvenation == 0)
                {
                    HUD.Synthetics -= 1000;
                    Rejuvenation++;
                    RejuvenationText.text = "Rejuvenation: 2000s\nIncreases health\nrejuvenation limit cap\nto 60%.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2000 && Rejuvenation == 1)
                {
                    HUD.Synthetics -= 2000;
                    Rejuvenation++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Three tiers at 500, 1000 and 2000, with the same one-tier-per-click else-if chain.
            if (hitInfo.collider.gameObject.name == "ReinforcementIcon" && Reinforcement < 3)
            {
                if (HUD.Synthetics < 500 && Reinforcement == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 1000 && Reinforcement == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2000 && Reinforcement == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 500 && Reinforcement == 0)
                {
                    HUD.Synthetics -= 500;
                    Reinforcement++;
                    ReinforcementText.text = "Reinforcement: 1000s\nHardens the muscle and\nskin, increasing armor\nand lowers damage taken\nby 20%.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 1000 && Reinforcement == 1)
                {
                    HUD.Synthetics -= 1000;
                    Reinforcement++;
                    ReinforcementText.text = "Reinforcement: 2000s\nHardens the muscle and\nskin, increasing armor\nand lowers damage taken\nby 30%.";
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2000 && Reinforcement == 2)
                {
                    HUD.Synthetics -= 2000;
                    Reinforcement++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Two tiers priced 1000 and 2500, the second being the highest tier price outside
            // Catalyster.
            if (hitInfo.collider.gameObject.name == "ShieldingIcon" && Shielding < 2)
            {
                if (HUD.Synthetics < 1000 && Shielding == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2500 && Shielding == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (Shielding == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 1000 && Shielding == 0)
                {
                    HUD.Synthetics -= 1000;
                    Shielding++;
                    ShieldingText.text = "Shielding: 2500s\nWidens the shield created\nfrom Vexel energy.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2500 && Shielding == 1)
                {
                    HUD.Synthetics -= 2500;
                    Shielding++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Four tiers priced 500, 1500, 2500 and 3500. It is the only upgrade with a fourth
            // tier, and its icon counts as purchased only at 4.
            if (hitInfo.collider.gameObject.name == "CatalysterIcon" && Catalyster < 4)
            {
                if (HUD.Synthetics < 500 && Catalyster == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 1500 && Catalyster == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2500 && Catalyster == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 3500 && Catalyster == 3)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (Catalyster == 4)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 500 && Catalyster == 0)
                {
                    HUD.Synthetics -= 500;
                    Catalyster++;
                    CatalysterText.text = "Catalyster: 1500s\nEach kill regenerates small\namounts of catalyst.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 1500 && Catalyster == 1)
                {
                    HUD.Synthetics -= 1500;
                    Catalyster++;
                    CatalysterText.text = "Catalyster: 2500s\nEach kill regenerates small\namounts of catalyst.";
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2500 && Catalyster == 2)
                {
                    HUD.Synthetics -= 2500;
                    Catalyster++;
                    CatalysterText.text = "Catalyster: 3500s\nEach kill regenerates small\namounts of catalyst.";
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 3500 && Catalyster == 3)
                {
                    HUD.Synthetics -= 3500;
                    Catalyster++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Two tiers priced 1000 and 2000.
            if (hitInfo.collider.gameObject.name == "GravitySpeederIcon" && GravitySpeeder < 2)
            {
                if (HUD.Synthetics < 1000 && GravitySpeeder == 0)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics < 2000 && GravitySpeeder == 1)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (GravitySpeeder == 2)
                {
                    audio.PlayOneShot(FalseSound);
                }
                if (HUD.Synthetics >= 1000 && GravitySpeeder == 0)
                {
                    HUD.Synthetics -= 1000;
                    GravitySpeeder++;
                    GravitySpeederText.text = "Gravity Speeder: 2000s\nEnhances Gravity Pull by\nincreasing pull speed by 20.";
                    SurvivalStats.totalUpgradesPurchased++;
                    audio.PlayOneShot(PurchaseSound);
                }
                else if (HUD.Synthetics >= 2000 && GravitySpeeder == 1)
                {
                    HUD.Synthetics -= 2000;
                    GravitySpeeder++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // The pack price depends on the mode: 600 in survival and 300 otherwise. The count is
            // capped at 5 in both modes.
            // Refused at this mode's price, tested before the purchase below.
            if ((hitInfo.collider.gameObject.name == "HealthStimPacksIcon" && HUD.Synthetics < (Survival ? 600 : 300)) || (hitInfo.collider.gameObject.name == "HealthStimPacksIcon" && HealthStimPacks >= 5))
            {
                audio.PlayOneShot(FalseSound);
            }
            // The cap is tested again here, so at 5 packs only the refusal above plays. Example in
            // survival: 700 Synthetics and 2 packs buys one, leaving 100 and 3 packs.
            if (hitInfo.collider.gameObject.name == "HealthStimPacksIcon" && HealthStimPacks < 5)
            {
                if (Survival)
                {
                    if (HUD.Synthetics >= 600)
                    {
                        HUD.Synthetics -= 600;
                        HealthStimPacks++;
                        audio.PlayOneShot(PurchaseSound);
                    }
                }
                else if (HUD.Synthetics >= 300)
                {
                    HUD.Synthetics -= 300;
                    HealthStimPacks++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Catalyst packs cost 300 in survival and 150 otherwise, up to 5 packs.
            // Refused at this mode's price, tested before the purchase below.
            if ((hitInfo.collider.gameObject.name == "CatalystStimPacksIcon" && HUD.Synthetics < (Survival ? 300 : 150)) || (hitInfo.collider.gameObject.name == "CatalystStimPacksIcon" && CatalystStimPacks >= 5))
            {
                audio.PlayOneShot(FalseSound);
            }
            // Same structure as the health packs. Example outside survival: 200 Synthetics and 4
            // packs leaves 50 and 5 packs, and the next click is refused.
            if (hitInfo.collider.gameObject.name == "CatalystStimPacksIcon" && CatalystStimPacks < 5)
            {
                if (Survival)
                {
                    if (HUD.Synthetics >= 300)
                    {
                        HUD.Synthetics -= 300;
                        CatalystStimPacks++;
                        audio.PlayOneShot(PurchaseSound);
                    }
                }
                else if (HUD.Synthetics >= 150)
                {
                    HUD.Synthetics -= 150;
                    CatalystStimPacks++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Battery packs cost 300 in survival and 150 otherwise, up to 5 packs.
            // Refused at this mode's price, tested before the purchase below.
            if ((hitInfo.collider.gameObject.name == "BatteryStimPacksIcon" && HUD.Synthetics < (Survival ? 300 : 150)) || (hitInfo.collider.gameObject.name == "BatteryStimPacksIcon" && BatteryStimPacks >= 5))
            {
                audio.PlayOneShot(FalseSound);
            }
            // Same structure again. In survival with 250 Synthetics, only the refusal plays and
            // nothing changes.
            if (hitInfo.collider.gameObject.name == "BatteryStimPacksIcon" && BatteryStimPacks < 5)
            {
                if (Survival)
                {
                    if (HUD.Synthetics >= 300)
                    {
                        HUD.Synthetics -= 300;
                        BatteryStimPacks++;
                        audio.PlayOneShot(PurchaseSound);
                    }
                }
                else if (HUD.Synthetics >= 150)
                {
                    HUD.Synthetics -= 150;
                    BatteryStimPacks++;
                    audio.PlayOneShot(PurchaseSound);
                }
            }
            // Set after every hit, including page switches and refused clicks, so the next frame
            // always redraws.
            UpdateGraphics = true;
        }
    }

    /// <summary>
    /// Sets each label from its tier counter. A label shows the price and effect of the next tier,
    /// and at the top tier it keeps the last tier's text, so RapidShot 2 and 3 both show the 1250s
    /// text. A counter value outside the handled range leaves its label unchanged.
    /// </summary>
    public virtual void UpdateSkillsText()
    {
        if (RapidShot == 0)
        {
            RapidShotText.text = "Rapid Shot: 500s\nIncreases rate of fire\non Ion Pistol By 15%";
        }
        else if (RapidShot == 1)
        {
            RapidShotText.text = "Rapid Shot: 750s\nIncreases rate of fire\non Ion Pistol By 20%";
        }
        else if (RapidShot == 2 || RapidShot == 3)
        {
            RapidShotText.text = "Rapid Shot: 1250s\nIncreases rate of fire\non Ion Pistol By 30%";
        }
        if (ChargedCore == 0)
        {
            ChargedCoreText.text = "Charged Core: 500s\nSwaps out rechargeable\ncore inside the pistol,\nincreasing the recharge\nrate by 15%.";
        }
        else if (ChargedCore == 1)
        {
            ChargedCoreText.text = "Charged Core: 750s\nSwaps out rechargeable\ncore inside the pistol,\nincreasing the recharge\nrate by 30%.";
        }
        else if (ChargedCore == 2 || ChargedCore == 3)
        {
            ChargedCoreText.text = "Charged Core: 1250s\nSwaps out rechargeable\ncore inside the pistol,\nincreasing the recharge\nrate by 60%.";
        }
        if (Focus == 0)
        {
            FocusText.text = "Focus: 500s\nIncreases catalyst\nrecovery by 15%.";
        }
        else if (Focus == 1)
        {
            FocusText.text = "Focus: 1000s\nIncreases catalyst\nrecovery by 30%.";
        }
        else if (Focus == 2 || Focus == 3)
        {
            FocusText.text = "Focus: 2000s\nIncreases catalyst\nrecovery by 60%.";
        }
        if (Constitution == 0)
        {
            ConstitutionText.text = "Constitution: 500s\nIncreases base health\nat a percent of 15%.";
        }
        else if (Constitution == 1)
        {
            ConstitutionText.text = "Constitution: 1000s\nIncreases base health\nat a percent of 25%.";
        }
        else if (Constitution == 2 || Constitution == 3)
        {
            ConstitutionText.text = "Constitution: 2000s\nIncreases base health\nat a percent of 50%.";
        }
        if (Unstoppable == 0)
        {
            UnstoppableText.text = "Unstoppable: 500s\nIncreases health given\nper kill at a percent\nof 15%.";
        }
        else if (Unstoppable == 1)
        {
            UnstoppableText.text = "Unstoppable: 1000s\nIncreases health given\nper kill at a percent\nof 25%.";
        }
        else if (Unstoppable == 2 || Unstoppable == 3)
        {
            UnstoppableText.text = "Unstoppable: 2000s\nIncreases health given\nper kill at a percent\nof 50%.";
        }
        // Rejuvenation, Shielding and GravitySpeeder have two tiers, so their labels have two
        // cases. Catalyster below has four.
        if (Rejuvenation == 0)
        {
            RejuvenationText.text = "Rejuvenation: 1000s\nIncreases health\nrejuvenation limit cap\nto 45%.";
        }
        else if (Rejuvenation == 1 || Rejuvenation == 2)
        {
            RejuvenationText.text = "Rejuvenation: 2000s\nIncreases health\nrejuvenation limit cap\nto 60%.";
        }
        if (Reinforcement == 0)
        {
            ReinforcementText.text = "Reinforcement: 500s\nHardens the muscle and\nskin, increasing armor\nand lowers damage taken\nby 10%.";
        }
        else if (Reinforcement == 1)
        {
            ReinforcementText.text = "Reinforcement: 1000s\nHardens the muscle and\nskin, increasing armor\nand lowers damage taken\nby 20%.";
        }
        else if (Reinforcement == 2 || Reinforcement == 3)
        {
            ReinforcementText.text = "Reinforcement: 2000s\nHardens the muscle and\nskin, increasing armor\nand lowers damage taken\nby 30%.";
        }
        if (Shielding == 0)
        {
            ShieldingText.text = "Shielding: 1000s\nWidens the shield created\nfrom Vexel energy.";
        }
        else if (Shielding == 1 || Shielding == 2)
        {
            ShieldingText.text = "Shielding: 2500s\nWidens the shield created\nfrom Vexel energy.";
        }
        if (Catalyster == 0)
        {
            CatalysterText.text = "Catalyster: 500s\nEach kill regenerates small\namounts of catalyst.";
        }
        else if (Catalyster == 1)
        {
            CatalysterText.text = "Catalyster: 1500s\nEach kill regenerates small\namounts of catalyst.";
        }
        else if (Catalyster == 2)
        {
            CatalysterText.text = "Catalyster: 2500s\nEach kill regenerates small\namounts of catalyst.";
        }
        else if (Catalyster == 3 || Catalyster == 4)
        {
            CatalysterText.text = "Catalyster: 3500s\nEach kill regenerates small\namounts of catalyst.";
        }
        if (GravitySpeeder == 0)
        {
            GravitySpeederText.text = "Gravity Speeder: 1000s\nEnhances Gravity Pull by\nincreasing pull speed by 15.";
        }
        else if (GravitySpeeder == 1 || GravitySpeeder == 2)
        {
            GravitySpeederText.text = "Gravity Speeder: 2000s\nEnhances Gravity Pull by\nincreasing pull speed by 30.";
        }
        // The stim pack labels depend only on the mode. The prices written here match the checks
        // in Update: 600, 300 and 300 in survival, and 300, 150 and 150 otherwise.
        if (Survival)
        {
            HealthStimPackText.text = "Health Stim Pack: 600s\nStimulates recovery cells\nin the body, restoring 50%\nof health. [Max: 5][Press\n 1 to use]";
            CatalystStimPackText.text = "Catalyst Stim Pack: 300s\nStimulates catalyst cells,\nrestoring 100% of Subject\n9's catalyst. [Max: 5]\n[Press 2 to use]";
            BatteryStimPackText.text = "Battery Stim Pack: 300s\nEnergizes the rechargable\nbattery inside the Pistol,\nrestoring 100% of the battery.\n[Max: 5][Press 3 to use]";
        }
        else
        {
            HealthStimPackText.text = "Health Stim Pack: 300s\nStimulates recovery cells\nin the body, restoring 50%\nof health. [Max: 5][Press 1\n to use]";
            CatalystStimPackText.text = "Catalyst Stim Pack: 150s\nStimulates catalyst cells,\nrestoring 100% of Subject\n9's catalyst. [Max: 5]\n[Press 2 to use]";
            BatteryStimPackText.text = "Battery Stim Pack: 150s\nEnergizes the rechargable\nbattery inside the Pistol,\nrestoring 100% of the battery.\n[Max: 5][Press 3 to use]";
        }
    }

    /// <summary>
    /// Outside survival, copies all purchase state and pack counts into SavingManager's temp
    /// fields, then asks the tagged SavingManager to save player skills. In survival it does
    /// nothing. tempSynthetics is not set here, which is why the leave branch in Update sets it
    /// before calling this.
    /// </summary>
    public virtual void UpdateSkills()
    {
        if (!Survival)
        {
            // One copy per static field. Adding an upgrade needs a matching temp field here and a
            // reset line in ResetSkills.
            SavingManager.tempDualShot = DualShot;
            SavingManager.tempTriShot = TriShot;
            SavingManager.tempRapidShot = RapidShot;
            SavingManager.tempTritaniumShot = TritaniumShot;
            SavingManager.tempIgnitedShot = IgnitedShot;
            SavingManager.tempExplosiveShot = ExplosiveShot;
            SavingManager.tempChargedCore = ChargedCore;
            SavingManager.tempLandmineShot = LandmineShot;
            SavingManager.tempSmokeShot = SmokeShot;
            SavingManager.tempThermogenesis = Thermogenesis;
            SavingManager.tempReaction = Reaction;
            SavingManager.tempInfernoPit = InfernoPit;
            SavingManager.tempElectrolysis = Electrolysis;
            SavingManager.tempAftershock = Aftershock;
            SavingManager.tempImperialCry = ImperialCry;
            SavingManager.tempGlaciate = Glaciate;
            SavingManager.tempSiphon = Siphon;
            SavingManager.tempFocus = Focus;
            SavingManager.tempConstitution = Constitution;
            SavingManager.tempUnstoppable = Unstoppable;
            SavingManager.tempRejuvenation = Rejuvenation;
            SavingManager.tempReinforcement = Reinforcement;
            SavingManager.tempShielding = Shielding;
            SavingManager.tempCatalyster = Catalyster;
            SavingManager.tempGravitySpeeder = GravitySpeeder;
            SavingManager.tempHealthStimPacks = HealthStimPacks;
            SavingManager.tempCatalystStimPacks = CatalystStimPacks;
            SavingManager.tempBatteryStimPacks = BatteryStimPacks;
            var savingManager = GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>();
            savingManager.SavePlayerSkills();
        }
    }

    /// <summary>
    /// Recolours every icon from the static state. Icons get ActiveColor when buyable,
    /// InactiveColor when a prerequisite is missing, and PurchasedColor when owned or at the top
    /// tier, and then the radial skill menu is told to refresh. Renderer.material hands each child
    /// its own material instance, so a colour change affects only that child.
    /// </summary>
    public virtual void UpdateSkillsGraphics()
    {
        // foreach over a Transform walks its direct children only, so deeper descendants keep
        // their colours.
        foreach (Transform graphic in DualShotGraphic)
        {
            if (!DualShot)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (DualShot)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        // A dependent upgrade takes one of three states from its pair. Prerequisite missing gives
        // Inactive, prerequisite owned gives Active, and both owned gives Purchased. Any
        // combination not listed, such as TriShot true with DualShot false, leaves the colour as
        // it was.
        foreach (Transform graphic in TriShotGraphic)
        {
            if (!DualShot && !TriShot)
            {
                graphic.renderer.material.color = InactiveColor;
            }
            else if (DualShot && !TriShot)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (DualShot && TriShot)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        // Tiered upgrades stay Active until their counter reaches its top value, 3 here. They have
        // no Inactive state.
        foreach (Transform graphic in RapidShotGraphic)
        {
            if (RapidShot < 3)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (RapidShot == 3)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in TritaniumShotGraphic)
        {
            if (!TritaniumShot)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (TritaniumShot)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in IgnitedShotGraphic)
        {
            if (!TritaniumShot && !IgnitedShot)
            {
                graphic.renderer.material.color = InactiveColor;
            }
            else if (TritaniumShot && !IgnitedShot)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (TritaniumShot && IgnitedShot)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        // The first condition reduces to IgnitedShot and ExplosiveShot both false, whatever
        // TritaniumShot is. Only Tritanium owned gives Inactive, Tritanium and Ignited give
        // Active, and all three give Purchased. Any other combination keeps the old colour.
        foreach (Transform graphic in ExplosiveShotGraphic)
        {
            if ((!TritaniumShot && !IgnitedShot && !ExplosiveShot) || (TritaniumShot && !IgnitedShot && !ExplosiveShot))
            {
                graphic.renderer.material.color = InactiveColor;
            }
            else if (TritaniumShot && IgnitedShot && !ExplosiveShot)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (TritaniumShot && IgnitedShot && ExplosiveShot)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in ChargedCoreGraphic)
        {
            if (ChargedCore < 3)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (ChargedCore == 3)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in LandmineShotGraphic)
        {
            if (!LandmineShot)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (LandmineShot)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in SmokeShotGraphic)
        {
            if (!SmokeShot)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (SmokeShot)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in ThermogenesisGraphic)
        {
            if (!Thermogenesis)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Thermogenesis)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        // Reaction follows Thermogenesis with the same three-state rule as TriShot.
        foreach (Transform graphic in ReactionGraphic)
        {
            if (!Thermogenesis && !Reaction)
            {
                graphic.renderer.material.color = InactiveColor;
            }
            else if (Thermogenesis && !Reaction)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Thermogenesis && Reaction)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in InfernoPitGraphic)
        {
            if (!InfernoPit)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (InfernoPit)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in ElectrolysisGraphic)
        {
            if (!Electrolysis)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Electrolysis)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        // Aftershock follows Electrolysis with the same three-state rule.
        foreach (Transform graphic in AftershockGraphic)
        {
            if (!Electrolysis && !Aftershock)
            {
                graphic.renderer.material.color = InactiveColor;
            }
            else if (Electrolysis && !Aftershock)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Electrolysis && Aftershock)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in ImperialCryGraphic)
        {
            if (!ImperialCry)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (ImperialCry)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in GlaciateGraphic)
        {
            if (!Glaciate)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Glaciate)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in SiphonGraphic)
        {
            if (!Siphon)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Siphon)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in FocusGraphic)
        {
            if (Focus < 3)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Focus == 3)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in ConstitutionGraphic)
        {
            if (Constitution < 3)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Constitution == 3)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in UnstoppableGraphic)
        {
            if (Unstoppable < 3)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Unstoppable == 3)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in RejuvenationGraphic)
        {
            if (Rejuvenation < 2)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Rejuvenation == 2)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in ReinforcementGraphic)
        {
            if (Reinforcement < 3)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Reinforcement == 3)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in ShieldingGraphic)
        {
            if (Shielding < 2)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Shielding == 2)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        // Catalyster turns Purchased only at 4, matching its four purchase tiers.
        foreach (Transform graphic in CatalysterGraphic)
        {
            if (Catalyster < 4)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (Catalyster == 4)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        foreach (Transform graphic in GravitySpeederGraphic)
        {
            if (GravitySpeeder < 2)
            {
                graphic.renderer.material.color = ActiveColor;
            }
            else if (GravitySpeeder == 2)
            {
                graphic.renderer.material.color = PurchasedColor;
            }
        }
        // Stim pack icons always get ActiveColor, even when 5 packs are held.
        foreach (Transform graphic in HealthStimPackGraphic)
        {
            graphic.renderer.material.color = ActiveColor;
        }
        foreach (Transform graphic in CatalystStimPackGraphic)
        {
            graphic.renderer.material.color = ActiveColor;
        }
        foreach (Transform graphic in BatteryStimPackGraphic)
        {
            graphic.renderer.material.color = ActiveColor;
        }
        // Searches the parent and all its children for a RadialSkill, so this object needs a
        // parent with one such component below it. BroadcastMessage then calls UpdateIconColors on
        // that object and its children, and with the default options Unity logs an error if none
        // of them has that method.
        var radialScript = gameObject.transform.parent.GetComponentInChildren<RadialSkill>();
        radialScript.BroadcastMessage("UpdateIconColors");
    }

    /// <summary>
    /// Returns every purchase flag to false and every tier and pack count to 0. HUD.Synthetics, the
    /// SavingManager temp fields and UpdateGraphics are left alone, so the labels and colours keep
    /// their old state until something sets UpdateGraphics.
    /// </summary>
    public virtual void ResetSkills()
    {
        DualShot = false;
        TriShot = false;
        RapidShot = 0;
        TritaniumShot = false;
        IgnitedShot = false;
        ExplosiveShot = false;
        ChargedCore = 0;
        LandmineShot = false;
        SmokeShot = false;
        Thermogenesis = false;
        Reaction = false;
        InfernoPit = false;
        Electrolysis = false;
        Aftershock = false;
        ImperialCry = false;
        Glaciate = false;
        Siphon = false;
        Focus = 0;
        Constitution = 0;
        Unstoppable = 0;
        Rejuvenation = 0;
        Reinforcement = 0;
        Shielding = 0;
        Catalyster = 0;
        GravitySpeeder = 0;
        // Pack counts are reset as well, so a reset also empties every stim pack.
        HealthStimPacks = 0;
        CatalystStimPacks = 0;
        BatteryStimPacks = 0;
    }
}
