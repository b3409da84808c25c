/*
 * Fades the renderer's material by writing Alpha each frame, starting at 0.1255. It then eases
 * Alpha toward zero by deltaTime times two of what remains.
 */
using UnityEngine;

[System.Serializable]
public class AlphaFade : MonoBehaviour
{
    private float Alpha;

    private float Timer;

    public AlphaFade()
    {
        Alpha = 0.1255f;
    }

    public virtual void Update()
    {
        Timer += Time.deltaTime;
        Color color = GetComponent<Renderer>().material.color;
        color.a = Alpha;
        GetComponent<Renderer>().material.color = color;
        if (Timer >= 0)
        {
            Alpha = Mathf.Lerp(Alpha, 0, Time.deltaTime*2);
        }
    }
}
