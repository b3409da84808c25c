/*
 * Keeps a pulsing ring on the target and shows it only while RadialSkill.Thermogenesis is set.
 */
using System;
using UnityEngine;

[Serializable]
public class TargetRing : MonoBehaviour
{
    public Renderer Mesh;

    public Transform Target;

    private float Size;

    public TargetRing()
    {
        Size = 1f;
    }

    public virtual void Start()
    {
        Mesh.enabled = false;
    }

    public virtual void Update()
    {
        Mesh.transform.localScale = new Vector3(Size, Size, 1f);
        transform.position = Target.position;
        // Alpha swings between 0 and 0.5 about 1.6 times a second.
        float alpha = Mathf.Sin(Time.time * 10f) * 0.25f + 0.25f;
        Color color = Mesh.renderer.material.color;
        Mesh.renderer.material.color = new Color(color.r, color.g, color.b, alpha);
        if (RadialSkill.Thermogenesis)
        {
            Mesh.enabled = true;
            // The new size takes effect at the next Update's scaling step.
            Size = 4.5f;
        }
        else
        {
            Mesh.enabled = false;
        }
    }
}
