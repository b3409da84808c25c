/*
 * After waitTime seconds, eases the Light's intensity toward zero each frame; with fadeSpeed 5 and
 * a 0.02 s frame, each step removes 10% of what remains.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FadeLight : MonoBehaviour
{
    public FadeLight()
    {
        fadeSpeed = 5f;
    }

    public float fadeSpeed;

    public float waitTime;

    private bool initiate;

    public virtual System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(waitTime);
        initiate = true;
    }

    public virtual void Update()
    {
        if (initiate)
        {
            GetComponent<Light>().intensity = Mathf.Lerp(GetComponent<Light>().intensity, 0, Time.deltaTime*fadeSpeed);
        }
    }
}
