/*
 * Drops the ball along its local y at 25 units per second while it exists, and after half a second
 * fades the light toward zero; the timer runs only while the light exists.
 */
using System;
using UnityEngine;

[Serializable]
public class Thermogenesis : MonoBehaviour
{
	public Light SL;

	public Transform ThermogenesisBall;

	private float Timer;

	public virtual void Update()
	{
		if ((bool)ThermogenesisBall)
		{
			float droppedY = ThermogenesisBall.transform.localPosition.y - Time.deltaTime * 25;
			ThermogenesisBall.transform.localPosition = new Vector3(ThermogenesisBall.transform.localPosition.x, droppedY, ThermogenesisBall.transform.localPosition.z);
		}
		if ((bool)SL)
		{
			Timer += Time.deltaTime;
			if (!(Timer <= 0.5f))
			{
				SL.intensity = Mathf.Lerp(SL.intensity, 0, Time.deltaTime * 5);
			}
		}
	}
}
