/*
 * Tints the screen grey more strongly the further PlayerHealth.healthPercent falls under 22, and
 * fades the tint out once health is back at 22 or above.
 */
using System;
using UnityEngine;

[Serializable]
public class LowHealthEffect : MonoBehaviour
{
    private float Alpha;

    public virtual void Start()
    {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        guiTexture.color = new Color(0.4f, 0.4f, 0.4f, 0);
    }

    public virtual void Update()
    {
        var col = guiTexture.color;
        col.a = Alpha;
        guiTexture.color = col;

        // Update applies Alpha before recomputing it, so each frame shows the previous frame's
        // value. The fade targets -0.1 so Alpha passes 0.05, where the texture is switched off.
        if (Alpha <= 0.05f)
            guiTexture.enabled = false;
        else
            guiTexture.enabled = true;

        if (PlayerHealth.healthPercent < 22)
            Alpha = (22 - PlayerHealth.healthPercent) / 32;
        else if (Alpha > 0)
            Alpha = Mathf.Lerp(Alpha, -0.1f, Time.deltaTime);
    }
}
