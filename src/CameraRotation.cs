/*
 * Tilts the object by pointer position: OnGUI stores screen fractions, and Update maps them to
 * angles.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraRotation : MonoBehaviour
{
    private float AddX;

    private float AddY;

    public void OnGUI()
    {
        Event current = Event.current;
        AddX = current.mousePosition.y / Screen.height;
        AddY = current.mousePosition.x / Screen.width;
    }

    public void Update()
    {
        // A centred pointer gives the angles (20, 5, 0).
        transform.localEulerAngles = new Vector3(15f + AddX * 10f, AddY * 10f, 0f);
    }
}
