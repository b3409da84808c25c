/*
 * Marks a cover spot as taken while a layer-14 collider is inside its trigger. Every 0.2 seconds
 * it sets its tag to Tag when empty and to Untagged when occupied, so tag-based cover searches
 * skip it.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyCover : MonoBehaviour
{
    public string Tag;
    private bool isUsed;
    private object collidedObject;
    private float UpdateTimer;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 14)
        {
            isUsed = true;
            collidedObject = other;
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == 14)
        {
            isUsed = false;
            collidedObject = null;
        }
    }

    public virtual void Update()
    {
        UpdateTimer += Time.deltaTime;
        if (!(UpdateTimer <= 0.2f))
        {
            // Equals(null) also catches a collider destroyed without a trigger exit, since Unity
            // reports destroyed objects as equal to null.
            if (collidedObject == null || collidedObject.Equals(null))
            {
                gameObject.tag = Tag;
                isUsed = false;
            }
            else gameObject.tag = "Untagged";
            UpdateTimer = 0;
        }
    }
}
