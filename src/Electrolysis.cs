/*
 * Draws a jagged lightning bolt from this object to endPoint with a LineRenderer plus a two-point
 * glow line, rebuilding the vertices every frame in Update. The target comes from GetTarget or,
 * when rayCastEndPoint is set, from a forward raycast made only during the first 0.05 s. For
 * oneShot bolts, the random jitter, glow texture, light placement and texture offset are fixed
 * after the first frame; other bolts re-roll them every frame. Both materials then fade out, after
 * 3 s for staticType bolts and after 0.25 s otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Electrolysis : MonoBehaviour
{

    public int meshDetail = 5;
    public float random = 1;
    public float smoothness = 30;
    public float lightningThickness = 1.5f;
    public LineRenderer lightningGlowObject;
    public Texture2D[] glowTextures;
    public Transform[] lightObjects;
    public bool rayCastEndPoint;
    public bool oneShot;
    public float noHitLightningDistance = 200;
    public float oneShotFadeSpeed = 0.1f;
    public float oneShotLightFadeSpeed = 0.2f;
    /// <summary>
    /// Segment count, recomputed each frame from the bolt length.
    /// </summary>
    private int detail = 20;
    private bool startDestroy = false;
    /// <summary>
    /// Raised after the first oneShot frame; it freezes every randomized choice from then on.
    /// </summary>
    private bool firstPosSet;
    private Color lightningColor = Color.white;
    private float Timer;

    /// <summary>
    /// For oneShot bolts, receiving a target also starts the light and colour fade.
    /// </summary>
    public virtual void GetTarget(Transform end)
    {
        endPoint = end;
        if (oneShot)
        {
            startDestroy = true;
        }
    }

    public virtual void Update()
    {
        Timer += Time.deltaTime;
        RaycastHit hit;
        if (Timer <= 0.05f)
        {
            if (Physics.Raycast(transform.position, transform.forward, out hit))
            {
                if (rayCastEndPoint)
                {
                    // The hit point is stored in endPoint.localPosition, the same field the
                    // distance calculation below reads.
                    endPoint.localPosition = hit.point;
                }
                transform.LookAt(endPoint);
            }
            else
            {
                if (rayCastEndPoint)
                {
                    endPoint.localPosition = transform.position + transform.TransformDirection(new Vector3(0, 0, noHitLightningDistance));
                }
            }
        }
        var distance = Vector3.Distance(transform.position, endPoint.localPosition);
        // Example: a 24-unit bolt with meshDetail 5 gives 24*5/40 = 3 segments and 4 vertices.
        // Anything shorter than 8 units truncates to 0, so no vertex count is set and the loop
        // below does not run.
        detail = (int)(distance * meshDetail / 40);
        // Each tint channel is kept at 0.5 or above while alpha passes through unchanged, so a
        // fading lightningColor.a reaches the tint on the next frame.
        Color col = lightningColor;
        if (lightningColor.r < 0.5f)
        {
            col.r = 0.5f;
        }
        if (lightningColor.g < 0.5f)
        {
            col.g = 0.5f;
        }
        if (lightningColor.b < 0.5f)
        {
            col.b = 0.5f;
        }
        renderer.material.SetColor("_TintColor", col);
        if (lightObjects.Length > 0)
        {
            for (var i = 0; i < lightObjects.Length; i++)
            {
                lightObjects[i].light.color = lightningColor;
                if (!firstPosSet)
                {
                    // Lights are scattered at a random depth along the bolt, between 1 unit and
                    // its full length.
                    var z = Random.Range(1f, distance);
                    Vector3 lightPos = lightObjects[i].localPosition;
                    lightPos.z = z;
                    lightObjects[i].localPosition = lightPos;
                }
                if (startDestroy)
                {
                    lightObjects[i].light.intensity -= oneShotLightFadeSpeed;
                }
            }
        }
        var w = Random.Range(1.0f, 2.0f);
        if (!firstPosSet)
        {
            // The glow texture and a glow width between 1 and 2 are picked once; w is rolled every
            // frame but only used here.
            lightningGlowObject.material.mainTexture = glowTextures[Random.Range(0, glowTextures.Length)];
            lightningGlowObject.SetWidth(w, w);
        }
        var lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetWidth(lightningThickness, lightningThickness);
        float step = 0;
        if (detail > 0)
        {
            lineRenderer.SetVertexCount(detail + 1);
            lightningGlowObject.SetVertexCount(2);
            if (!firstPosSet)
            {
                var x = Random.value;
                Vector2 offset = renderer.material.mainTextureOffset;
                offset.x = x;
                renderer.material.mainTextureOffset = offset;
            }
            // The texture repeats once per smoothness units, e.g. a 60-unit bolt with smoothness
            // 30 tiles twice along its length.
            var sizeX = distance / smoothness;
            Vector2 scale = renderer.material.mainTextureScale;
            scale.x = sizeX;
            renderer.material.mainTextureScale = scale;
            step = distance / detail;
        }
        for (var j = 1; j < detail + 1; j++)
        {
            // Vertex j sits j*step along the bolt's z axis, jittered sideways by up to random
            // units on x and y.
            Vector3 linePos = new Vector3(Random.Range(-random, random), Random.Range(-random, random), j * step);
            if (j == detail)
            {
                // The last vertex is pinned on the axis at the full distance, so the bolt always
                // reaches its end, and the glow line ends there too.
                Vector3 endPos = new Vector3(0, 0, distance);
                lineRenderer.SetPosition(j, endPos);
                lightningGlowObject.SetPosition(1, endPos);
            }
            else
            {
                // Middle vertices are rewritten only while firstPosSet is false, so oneShot bolts
                // keep their first shape and other bolts flicker every frame.
                if (!firstPosSet)
                {
                    lineRenderer.SetPosition(j, linePos);
                }
            }
        }
        if (oneShot)
        {
            if (startDestroy)
            {
                lightningColor.a -= oneShotFadeSpeed;
            }
            // firstPosSet is raised only for oneShot bolts.
            firstPosSet = true;
        }
        if (staticType)
        {
            // Static bolts hold for 3 s and then lose 3 alpha per second, so a fully opaque
            // material is gone in about a third of a second.
            if (Timer > 3)
            {
                var v = renderer.material.color.a - Time.deltaTime * 3;
                var col2 = renderer.material.color;
                col2.a = v;
                renderer.material.color = col2;
                var v1 = lightningGlowObject.renderer.material.color.a - Time.deltaTime * 3;
                var col1 = lightningGlowObject.renderer.material.color;
                col1.a = v1;
                lightningGlowObject.renderer.material.color = col1;
            }
        }
        else
        {
            // Other bolts start fading after 0.25 s at 6 alpha per second and are fully
            // transparent about 1/6 s later.
            if (Timer > 0.25f)
            {
                var u = renderer.material.color.a - Time.deltaTime * 6;
                var col3 = renderer.material.color;
                col3.a = u;
                renderer.material.color = col3;
                var v2 = lightningGlowObject.renderer.material.color.a - Time.deltaTime * 6;
                var col4 = lightningGlowObject.renderer.material.color;
                col4.a = v2;
                lightningGlowObject.renderer.material.color = col4;
            }
        }
    }

    /// <summary>
    /// The target transform, set by GetTarget or by the raycast above and read every frame for the
    /// bolt length.
    /// </summary>
    public Transform endPoint;
    /// <summary>
    /// Selects the later, slower fade.
    /// </summary>
    public bool staticType;
}
