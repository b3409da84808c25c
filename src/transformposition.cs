using System;
using UnityEngine;

[Serializable]
public class TransformPosition : MonoBehaviour
{
    public void Update()
    {
        // This moves the object 4 units per second toward negative x, independent of frame rate.
        float num = transform.position.x + Time.deltaTime * -4f;
        Vector3 vector = transform.position;
        vector.x = num;
        transform.position = vector;
    }

    public void Main()
    {
    }
}
