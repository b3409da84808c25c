/*
 * A short electric trail drawn as a two-point line from the object tagged ElectrolysisLocation to
 * a hit point passed to GetHitPosition. For its first 0.2 s it flickers, re-rolling alpha and
 * width about every 0.02 s, and then it fades out.
 */
using UnityEngine;

[System.Serializable]
public class ElectrolysisTrail : MonoBehaviour
{

    public LineRenderer Line;
    private float thickness = 1.0f;
    private Transform electrolysisLocation;
    private Vector3 playerPosition;
    private Vector3 hitPosition;
    private float distance;
    private float timer;
    private float sparkTimer;

    public virtual void Update()
    {
        Line.SetWidth(thickness, thickness);
        timer += Time.deltaTime;
        if (timer >= 0.2f)
        {
            var c = Line.renderer.material.color.a - Time.deltaTime * 5;
            var col2 = Line.renderer.material.color;
            col2.a = c;
            Line.renderer.material.color = col2;
        }
        else
        {
            sparkTimer += Time.deltaTime;
            if (sparkTimer > 0.02f)
            {
                var r = Random.Range(0.0f, 1.0f);
                var col1 = Line.renderer.material.color;
                col1.a = r;
                Line.renderer.material.color = col1;
                // Width follows the random alpha, so it ranges from 0.5 to 1.5.
                thickness = r + 0.5f;
                sparkTimer = 0;
            }
        }
    }

    public virtual void GetHitPosition(Vector3 pos)
    {
        // The start point is looked up by tag on every call.
        electrolysisLocation = GameObject.FindWithTag("ElectrolysisLocation").transform;
        playerPosition = electrolysisLocation.transform.position;
        hitPosition = pos;
        Line.SetPosition(0, playerPosition);
        Line.SetPosition(1, hitPosition);
        distance = Vector3.Distance(playerPosition, hitPosition);
        // The texture tiles once per 14 units, e.g. twice for a 28-unit trail.
        Line.renderer.material.SetTextureScale("_MainTex", new Vector2(distance / 14, 1));
    }
}
