/*
 * Runs the in-game HUD. Each frame it refreshes the stim-pack, wave and synthetics counters, pays
 * out and expires multi-kill streaks, and fades the kill banners and icons. deathby is called once
 * per kill to add synthetics and flash an icon and label. A flash works by setting alpha above 1;
 * Update then moves every alpha toward -1 each frame, so anything that raises an alpha gets the
 * fade without further calls. The multi-kill counters are static, so kill code can set them
 * without a reference. A coroutine started in Awake positions the two side panels once for the
 * screen's aspect ratio.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HUD : MonoBehaviour
{
    public TextMesh waveText;
    public TextMesh multiKillText;
    public TextMesh deathTypeText;
    public TextMesh plusText;
    public TextMesh syntheticsText;
    public TextMesh healthStimsText;
    public TextMesh catalystStimsText;
    public TextMesh batteryStimsText;
    public GameObject LeftSide;
    public GameObject RightSide;
    public GameObject Graphic;
    public GameObject Graphic2;

    public Color Colour;
    public bool Survival;

    /// <summary>
    /// Streak count shared by every HUD instance. A value of 2 or more earns the bonus in any frame
    /// where MultiKillTimer is 0.
    /// </summary>
    [NonSerialized] public static int MultiKill;
    [NonSerialized] public static float MultiKillTimer;
    /// <summary>
    /// Static currency total starting at 1000. This class only ever adds to it, through multi-kill
    /// bonuses and deathby.
    /// </summary>
    [NonSerialized] public static int Synthetics = 1000;

    private float aspectRatio;
    private float ScreenWidth;
    private float ScreenHeight;

    public virtual void Awake()
    {
        // The banners take Colour's alpha as well, and Update starts fading that alpha from the
        // first frame.
        multiKillText.renderer.material.color = Colour;
        deathTypeText.renderer.material.color = Colour;
        // The catalyst text stands in as the presence check for all three stim texts, so leaving
        // it unassigned skips all of them here and in Update.
        if (catalystStimsText)
        {
            healthStimsText.renderer.material.color = Colour;
            catalystStimsText.renderer.material.color = Colour;
            batteryStimsText.renderer.material.color = Colour;
        }
        // Alignment runs once, so a later window resize does not move the panels.
        StartCoroutine(AlignHUDAspectRatio());
    }

    public virtual void Update()
    {
        if (catalystStimsText)
        {
            healthStimsText.text = "x" + StoreManager.HealthStimPacks.ToString("f0");
            catalystStimsText.text = "x" + StoreManager.CatalystStimPacks.ToString("f0");
            batteryStimsText.text = "x" + StoreManager.BatteryStimPacks.ToString("f0");
        }

        // Multi-Kill
        if (MultiKill >= 2 && MultiKillTimer == 0)
        {
            // This branch runs in the frame a kill resets the timer to 0 while the streak is 2 or
            // more. The timer block below raises the timer in that same frame, so the bonus is
            // paid once per qualifying kill.
            multiKillText.fontSize = 32;
            // An alpha of 5 keeps the banner opaque until the fade toward -1 brings it below 1.
            multiKillText.renderer.material.color = new Color(multiKillText.renderer.material.color.r, multiKillText.renderer.material.color.g, multiKillText.renderer.material.color.b, 5);
            // The bonus is 5 for each kill after the first: 3 kills gives 3*5-5 = 10. Each further
            // kill in the streak pays the new, larger amount again, so 2 then 3 kills totals 5 +
            // 10.
            multiKillText.text = "[Multi Kill x" + MultiKill + " Kills! + " + ((MultiKill * 5) - 5) + "]";
            Synthetics += (MultiKill * 5) - 5; // Synthetics
        }
        else
        {
            // The target is -1 rather than 0 so alpha actually crosses zero instead of only
            // approaching it. With alpha 1 and deltaTime 0.02 the step gives 1 + (-2 × 0.02) =
            // 0.96.
            var alpha = Mathf.Lerp(multiKillText.renderer.material.color.a, -1, Time.deltaTime);
            var colour = multiKillText.renderer.material.color;
            colour.a = alpha;
            multiKillText.renderer.material.color = colour;
        }
        // A streak ends 2 seconds after its last kill, since each kill sets the timer back to 0;
        // both counters reset together.
        if (MultiKill > 0) // Multi-Kill Timer
        {
            MultiKillTimer += Time.deltaTime;
            if (MultiKillTimer >= 2)
            {
                MultiKill = 0;
                MultiKillTimer = 0;
            }
        }
        // Casting to int truncates, so the size drops about one point per frame. For example,
        // Lerp(32, 25, 0.016) = 31.89 becomes 31, then 30, and so on down to 25.
        multiKillText.fontSize = (int)Mathf.Lerp(multiKillText.fontSize, 25, Time.deltaTime);

        // Death By
        deathTypeText.fontSize = (int)Mathf.Lerp(deathTypeText.fontSize, 25, Time.deltaTime);
        // deathby restarts this fade by setting the alpha to 4.
        var alpha2 = Mathf.Lerp(deathTypeText.renderer.material.color.a, -1, Time.deltaTime);
        var colour2 = deathTypeText.renderer.material.color;
        colour2.a = alpha2;
        deathTypeText.renderer.material.color = colour2;

        // Graphic (Killed By)
        var alpha3 = Mathf.Lerp(Graphic.renderer.material.color.a, -1, Time.deltaTime);
        // Both icons only reappear when deathby sets their alpha back to 4.
        var colour3 = Graphic.renderer.material.color;
        colour3.a = alpha3;
        Graphic.renderer.material.color = colour3;

        // Graphic (Weakness)
        var alpha4 = Mathf.Lerp(Graphic2.renderer.material.color.a, -1, Time.deltaTime);
        var colour4 = Graphic2.renderer.material.color;
        colour4.a = alpha4;
        Graphic2.renderer.material.color = colour4;

        // Plus text
        var alpha5 = Mathf.Lerp(plusText.renderer.material.color.a, -1, Time.deltaTime);
        var colour5 = plusText.renderer.material.color;
        colour5.a = alpha5;
        plusText.renderer.material.color = colour5;

        // Wave Text
        waveText.text = "[Wave: " + WaveManager.CurrentWave.ToString("f0") + "]";

        // Synthetics Text
        syntheticsText.text = "[Synthetics: " + Synthetics.ToString("f0") + "]";
    }

    /// <summary>
    /// Adds the reward and restarts the kill icon and label flash. It then picks the icon cell and
    /// label from DeathBy, and finally lays out the elemental weakness display from ElementBy.
    /// </summary>
    public virtual void deathby(string DeathBy, int syntheticsGiven, string ElementBy)
    {
        Synthetics += syntheticsGiven;

        // Graphic (Killed By)
        var colour = Graphic.renderer.material.color;
        // An alpha of 4 keeps the icon at full opacity for a while before the fade brings it below
        // 1.
        colour.a = 4;
        Graphic.renderer.material.color = colour;

        deathTypeText.fontSize = 32;
        var colour2 = deathTypeText.renderer.material.color;
        colour2.a = 4;
        deathTypeText.renderer.material.color = colour2;

        // Each branch shows one cell of a 3 by 3 atlas: scale 0.33 takes a third of the texture
        // per axis, and the offset picks the column and row, e.g. (0, 0.67) is the top row's left
        // cell. If DeathBy matches no branch, the previous icon and text stay in place but are
        // still flashed and the reward is still added.
        if (DeathBy == "IonPistol" || DeathBy == "Turret" || DeathBy == "BodyShot")
        {
            Graphic.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0.67f));
            if (ElementBy == "Fire" || ElementBy == "Ice" || ElementBy == "Electricity")
                deathTypeText.text = ("[Combo Kill! + " + syntheticsGiven + "]");
            else
                deathTypeText.text = ("[Clean Kill! + " + syntheticsGiven + "]");
        }
        else if (DeathBy == "HeadShot")
        {
            Graphic.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0.67f));
            if (ElementBy == "Fire" || ElementBy == "Ice" || ElementBy == "Electricity")
                deathTypeText.text = ("[Head Shot Combo Kill! + " + syntheticsGiven + "]");
            else
                deathTypeText.text = ("[Head Shot Kill! + " + syntheticsGiven + "]");
        }
        else if (DeathBy == "Fire")
        {
            Graphic.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            // Fire, Ice and Electricity use the same offsets here as in the weakness icon below.
            Graphic.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.67f));
            deathTypeText.text = ("[Fiery Kill! + " + syntheticsGiven + "]");
        }
        else if (DeathBy == "Electricity" || DeathBy == "CSElectricity")
        {
            Graphic.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0.33f));
            deathTypeText.text = ("[Electrical Kill! + " + syntheticsGiven + "]");
        }
        else if (DeathBy == "Ice")
        {
            Graphic.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.33f));
            deathTypeText.text = ("[Frozen Kill! + " + syntheticsGiven + "]");
        }
        else if (DeathBy == "Explosives")
        {
            Graphic.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic.renderer.material.SetTextureOffset("_MainTex", new Vector2(1f, 0.33f));
            deathTypeText.text = ("[Explosives Kill! + " + syntheticsGiven + "]");
        }

        // Graphic (Weakness)
        if (ElementBy == "Fire")
        {
            // An elemental kill moves the kill icon to x -0.5 and flashes plusText and Graphic2,
            // with Graphic2 showing that element's cell.
            Graphic.transform.localPosition = new Vector3(-0.5f, Graphic.transform.localPosition.y, Graphic.transform.localPosition.z);
            plusText.renderer.material.color = new Color(plusText.renderer.material.color.r, plusText.renderer.material.color.g, plusText.renderer.material.color.b, 4);
            Graphic2.renderer.material.color = new Color(Graphic2.renderer.material.color.r, Graphic2.renderer.material.color.g, Graphic2.renderer.material.color.b, 4);
            Graphic2.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic2.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.67f));
        }
        else if (ElementBy == "Ice")
        {
            Graphic.transform.localPosition = new Vector3(-0.5f, Graphic.transform.localPosition.y, Graphic.transform.localPosition.z);
            plusText.renderer.material.color = new Color(plusText.renderer.material.color.r, plusText.renderer.material.color.g, plusText.renderer.material.color.b, 4);
            Graphic2.renderer.material.color = new Color(Graphic2.renderer.material.color.r, Graphic2.renderer.material.color.g, Graphic2.renderer.material.color.b, 4);
            Graphic2.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic2.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.67f, 0.33f));
        }
        else if (ElementBy == "Electricity")
        {
            Graphic.transform.localPosition = new Vector3(-0.5f, Graphic.transform.localPosition.y, Graphic.transform.localPosition.z);
            plusText.renderer.material.color = new Color(plusText.renderer.material.color.r, plusText.renderer.material.color.g, plusText.renderer.material.color.b, 4);
            Graphic2.renderer.material.color = new Color(Graphic2.renderer.material.color.r, Graphic2.renderer.material.color.g, Graphic2.renderer.material.color.b, 4);
            Graphic2.renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f, 0.33f));
            Graphic2.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.33f, 0.33f));
        }
        else
        {
            // Without an element the icon is recentred, while plusText and Graphic2 keep fading
            // from any earlier flash.
            Graphic.transform.localPosition = new Vector3(0, Graphic.transform.localPosition.y, Graphic.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Waits a quarter second after Awake, then reads the screen size once. It tests the ratio
    /// against thresholds in descending order, and the first match sets only the x positions of
    /// LeftSide and RightSide.
    /// </summary>
    public virtual IEnumerator AlignHUDAspectRatio()
    {
        yield return new WaitForSeconds(0.25f);
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;

        aspectRatio = ScreenWidth / ScreenHeight;
        // 1920×1080 gives 1.7778 and lands here, while 1280×800 gives exactly 1.6 and takes the
        // next branch. A ratio under 1.25 matches nothing, so the panels keep their scene
        // positions.
        if (aspectRatio >= 1.777f) // 16:9
        {
            var leftPosition = LeftSide.transform.localPosition;
            // In every branch the right panel's x is 0.1 further from centre than the left's.
            leftPosition.x = -3.3f;
            LeftSide.transform.localPosition = leftPosition;
            var rightPosition = RightSide.transform.localPosition;
            rightPosition.x = 3.4f;
            RightSide.transform.localPosition = rightPosition;
        }
        else if (aspectRatio >= 1.6f) // 16:10
        {
            var leftPosition = LeftSide.transform.localPosition;
            leftPosition.x = -2.3f;
            LeftSide.transform.localPosition = leftPosition;
            var rightPosition = RightSide.transform.localPosition;
            rightPosition.x = 2.4f;
            RightSide.transform.localPosition = rightPosition;
        }
        else if (aspectRatio >= 1.5f) // 3:2
        {
            var leftPosition = LeftSide.transform.localPosition;
            leftPosition.x = -1.7f;
            LeftSide.transform.localPosition = leftPosition;
            var rightPosition = RightSide.transform.localPosition;
            rightPosition.x = 1.8f;
            RightSide.transform.localPosition = rightPosition;
        }
        else if (aspectRatio >= 1.33f) // 4:3
        {
            var leftPosition = LeftSide.transform.localPosition;
            leftPosition.x = -0.8f;
            LeftSide.transform.localPosition = leftPosition;
            var rightPosition = RightSide.transform.localPosition;
            rightPosition.x = 0.9f;
            RightSide.transform.localPosition = rightPosition;
        }
        else if (aspectRatio >= 1.25f) // 5:4
        {
            var leftPosition = LeftSide.transform.localPosition;
            leftPosition.x = -0.4f;
            LeftSide.transform.localPosition = leftPosition;
            var rightPosition = RightSide.transform.localPosition;
            rightPosition.x = 0.5f;
            RightSide.transform.localPosition = rightPosition;
        }
    }
}
