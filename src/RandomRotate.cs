// Applies a random force to the gameObject that has this script attatched, initially and then on collision, and keeps rotating it.
using System;
using UnityEngine;

[Serializable]
public class RandomRotate : MonoBehaviour
{
	/// <summary>
	/// Integer Random.Range excludes the maximum, so each axis gets a whole value from -15 to 14.
	/// </summary>
	public virtual void Start()
	{
		rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-15, 15), UnityEngine.Random.Range(-15, 15), UnityEngine.Random.Range(-15, 15)));
	}

	/// <summary>
	/// Turns 30, 15 and 5 degrees per second. Scaled by deltaTime, so it slows with timeScale.
	/// </summary>
	public virtual void Update()
	{
		transform.Rotate(new Vector3(30 * Time.deltaTime, 15 * Time.deltaTime, 5 * Time.deltaTime));
	}

	public virtual void OnCollisionEnter()
	{
		rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-15, 15), UnityEngine.Random.Range(-15, 15), UnityEngine.Random.Range(-15, 15)));
	}
}
