/*
 * Draws a cube in the scene view at the object's position and scale, coloured by four public
 * fields.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawBox : MonoBehaviour
{
    public float R;

    public float G;

    public float B;

    public float A;

    public void OnDrawGizmos()
    {
        Gizmos.color = new Color(R, G, B, A);
        Gizmos.DrawCube(transform.position, transform.localScale);
    }
}
