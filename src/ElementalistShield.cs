/*
 * Keeps a shield that follows its parent enemy's health and, once that health is 150 or less,
 * detaches, stops its particles, fades its material, drops its collider and is destroyed three
 * seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class ElementalistShield : MonoBehaviour
{
    public ParticleSystem ShieldParticles;
    public ParticleSystem CenterParticles;
    public Renderer Mesh;
    public Collider Col;
    private float Health;

    public ElementalistShield()
    {
        Health = 300f;
    }

    public virtual void Update()
    {
        if (!(transform.parent == null))
        {
            EnemyHealth healthScript = transform.parent.GetComponent<EnemyHealth>();
            Health = healthScript.currentHealth;
        }
        if (!(Health > 150))
        {
            transform.parent = null;
            ShieldParticles.emissionRate = 0f;
            CenterParticles.emissionRate = 0f;
            // Each frame the alpha moves 3×deltaTime of the way to zero, so the fade is fast at
            // first and then slows.
            float new_alpha = Mathf.Lerp(Mesh.material.color.a, 0f, Time.deltaTime * 3);
            Color shield_color = Mesh.material.color;
            shield_color.a = new_alpha;
            Mesh.material.color = shield_color;
            Destroy(Col);
            Kill();
        }
    }

    public virtual void Kill()
    {
        Destroy(gameObject, 3f);
    }
}
