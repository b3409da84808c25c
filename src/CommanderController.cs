using UnityEngine;

/// <summary>
/// The Commander enemy that WaveManager spawns. A smoke grenade (SmokeBullet) calls BlindShoot on
/// every frame the Commander stands in its cloud, which spreads its aim as the other enemies' do.
/// </summary>
[System.Serializable]
public class CommanderController : MonoBehaviour
{
	[System.NonSerialized]
	public float Accuracy;
	private float BlindShootTimer;

	public virtual void Update()
	{
		// Cleared each frame, as the soldiers do, so the spread lasts only while BlindShoot is called.
		Accuracy = 0;
	}

	public virtual void BlindShoot()
	{
		Accuracy = 2.5f;
		BlindShootTimer += Time.deltaTime;
	}
}
