/*
 * Draws the icon named by GizmoName at the object's scene position.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawGizmo : MonoBehaviour
{
    public string GizmoName;

    public void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, GizmoName);
    }
}
