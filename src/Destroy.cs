/*
 * Removes its object destroyTime seconds after Start, or at once on the first frame it has no
 * parent while destroyIfInWorld is set.
 */
using UnityEngine;

[System.Serializable]
public class Destroy : MonoBehaviour
{
    public Destroy()
    {
        destroyTime = 1f;
    }

    public float destroyTime;

    public bool destroyIfInWorld;

    public virtual void Start()
    {
        Destroy(gameObject, destroyTime);
    }

    public virtual void Update()
    {
        if (destroyIfInWorld && transform.parent == null)
        {
            Destroy(gameObject);
        }
    }
}
