using UnityEngine;

/// <summary>
/// Sits on the main camera. Bullet, ExplosionDamage, ImperialCry, PlayerHealth, PlayerSkills and
/// Siphon set the three statics together; while shakeTime lasts the camera's local position jumps
/// by up to magnitude on each axis, shakeTime falls by decrease a second, and then the camera is
/// put back where it rested.
/// </summary>
[System.Serializable]
public class CameraShake : MonoBehaviour
{
	[System.NonSerialized]
	public static float decrease;
	[System.NonSerialized]
	public static float magnitude;
	[System.NonSerialized]
	public static float shakeTime;

	private Vector3 restPosition;
	private bool shaking;

	public virtual void Update()
	{
		if (shakeTime > 0)
		{
			// The rest position is taken when a shake begins, so other scripts may move the camera
			// between shakes.
			if (!shaking)
			{
				restPosition = transform.localPosition;
				shaking = true;
			}
			transform.localPosition = restPosition + new Vector3(Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude));
			shakeTime -= decrease * Time.deltaTime;
		}
		else if (shaking)
		{
			transform.localPosition = restPosition;
			shaking = false;
		}
	}
}
