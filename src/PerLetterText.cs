/*
 * Types a TextMesh's text one character per Delay seconds after an initial wait, and fades it once
 * fadeOutTime has passed if fadeOut is set. Title text is destroyed two seconds after fading
 * begins.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PerLetterText : MonoBehaviour
{
    public int currentPosition;
    public float Delay = 0.1f;
    public string Text = string.Empty;
    public string[] additionalLines;
    public Color TextColor;
    public float waitTime;
    public bool fadeOut;
    public bool Title = true;
    public float fadeOutTime = 6.0f;
    private float Timer;

    /// <summary>
    /// additionalLines are appended with newlines once, after waitTime. The loop never ends, so a
    /// finished text just idles, and WriteText restarts typing by resetting currentPosition.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(waitTime);
        for (int i = 0; i < additionalLines.Length; i++)
            Text += "\n" + additionalLines[i];
        while (true)
        {
            if (currentPosition < (Text).Length)
            {
                GetComponent<TextMesh>().text += Text[currentPosition];
                currentPosition++;
            }
            yield return new WaitForSeconds(Delay);
        }
    }

    public virtual void WriteText(string aText)
    {
        GetComponent<TextMesh>().text = string.Empty;
        currentPosition = 0;
        Text = aText;
    }

    /// <summary>
    /// Timer counts from the first frame, not from when typing starts. Title text loses a third of
    /// full alpha per second, and other text loses all of it in one second. Until fading begins,
    /// the colour is forced back to TextColor every frame.
    /// </summary>
    public virtual void Update()
    {
        Timer += Time.deltaTime;

        if (fadeOut && Timer >= fadeOutTime)
        {
            if (Title)
            {
                var alpha = GetComponent<TextMesh>().renderer.material.color.a - Time.deltaTime / 3;
                var col = GetComponent<TextMesh>().renderer.material.color;
                col.a = alpha;
                GetComponent<TextMesh>().renderer.material.color = col; // Colour
            }
            else
            {
                var alpha = GetComponent<TextMesh>().renderer.material.color.a - Time.deltaTime;
                var col = GetComponent<TextMesh>().renderer.material.color;
                col.a = alpha;
                GetComponent<TextMesh>().renderer.material.color = col; // Colour
            }
        }
        else
        {
            GetComponent<TextMesh>().renderer.material.color = TextColor; // Colour
        }
        if (Title && fadeOut && Timer >= fadeOutTime + 2)
            Destroy(gameObject);
    }

    public virtual void Fade() => fadeOut = true;
}
