using System;
using UnityEngine;

[Serializable]
public class Jitter : MonoBehaviour
{
	private float Timer;

	private Vector3 InitialPosition;

	public virtual void Start()
	{
		InitialPosition = transform.localPosition;
	}

	public virtual void Update()
	{
		Timer += Time.deltaTime;
		// Stays zero except on each 0.1-second tick, so the object rests at its start position
		// between single-frame jumps.
		float offset = 0f;
		if (Timer >= 0.1f)
		{
			offset = UnityEngine.Random.Range(-0.03f, 0.03f);
			Timer = 0;
		}

		// One offset shifts all three axes, so each jump runs diagonally.
		transform.localPosition = new Vector3(InitialPosition.x + offset, InitialPosition.y + offset, InitialPosition.z + offset);
	}
}
