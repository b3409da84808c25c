using UnityEngine;

/// <summary>
/// Drives the Elementalist's clips from a child of the object that holds ElementalistController.
/// The controller broadcasts Ice, Fire and Vexel when it casts; each plays its clip over the
/// others, and the Elementalist is busy while it plays.
/// </summary>
[System.Serializable]
public class ElementalistAnimation : MonoBehaviour
{
	[System.NonSerialized]
	public bool animationBusy;

	private string[] casts = { "ice", "fire", "vexel" };

	public virtual void Start()
	{
		animation.wrapMode = WrapMode.Loop;
		// Layer 2 lets a cast play over run, idle and cover.
		foreach (string cast in casts)
		{
			animation[cast].wrapMode = WrapMode.Once;
			animation[cast].layer = 2;
		}
		animation.Stop();
	}

	public virtual void Update()
	{
		ElementalistController Enemy = transform.parent.GetComponent<ElementalistController>();
		if (Enemy.isCovering)
			animation.CrossFade("cover");
		else if (Enemy.isRunning)
			animation.CrossFade("run");
		else
			animation.CrossFade("idle");

		animationBusy = false;
		foreach (string cast in casts)
			if (animation.IsPlaying(cast))
				animationBusy = true;
	}

	public virtual void Ice() { Cast("ice"); }
	public virtual void Fire() { Cast("fire"); }
	public virtual void Vexel() { Cast("vexel"); }

	private void Cast(string clip)
	{
		animation.Play(clip);
		animationBusy = true;
	}
}
