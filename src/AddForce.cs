/*
 * Gives the Rigidbody a single push at Start: Direction times Power, in the object's local axes.
 */
using UnityEngine;

[System.Serializable]
public class AddForce : MonoBehaviour
{
    public AddForce()
    {
        Power = 10f;
    }

    public float Power;

    public Vector3 Direction;

    public virtual void Start()
    {
        GetComponent<Rigidbody>().AddRelativeForce(Direction*Power);
    }
}
