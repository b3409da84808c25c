/*
 * Moves the object along negative x at four units per second, whatever the frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class TransformPosition : MonoBehaviour
{
    public void Update()
    {
        Vector3 position = transform.position;
        position.x += Time.deltaTime * -4f;
        transform.position = position;
    }
}
