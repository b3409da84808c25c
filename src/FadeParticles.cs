/*
 * Once detached from its parent, stops legacy particle emission and removes the object half a
 * second later.
 */
using UnityEngine;

[System.Serializable]
public class FadeParticles : MonoBehaviour
{
    public virtual void Update()
    {
        if (transform.parent == null)
        {
            GetComponent<ParticleEmitter>().emit = false;
            Destroy(gameObject, 0.5f);
        }
    }
}
