/*
 * Re-tags its object as Checkpoint every frame so enemies can keep choosing it, and draws a faint
 * 20-unit sphere when selected in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyCheckpointMaster : MonoBehaviour
{
    public virtual void Update()
    {
        gameObject.tag = "Checkpoint";
    }

    public virtual void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.white;
        float new_alpha = 0.1f;
        Color new_gizmos_color = Gizmos.color;
        new_gizmos_color.a = new_alpha;
        Gizmos.color = new_gizmos_color;
        Gizmos.DrawSphere(transform.position, 20f);
    }
}
