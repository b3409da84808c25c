using System.Collections;
using UnityEngine;

/// <summary>
/// Moves the player (the object tagged Player) with its CharacterController from the Horizontal
/// and Vertical axes, and dashes on the Dash button. Dash is true only on the frame a dash starts,
/// which is when PlayerSkills charges its catalyst.
/// </summary>
[System.Serializable]
public class PlayerController : MonoBehaviour
{
	public float playerSpeed = 6;
	public float dashSpeed = 30;
	// How long a dash and a push back move the player, in seconds.
	public float dashTime = 0.15f;
	public float pushBackTime = 0.2f;

	[System.NonSerialized]
	public static bool Dash;

	private CharacterController character;
	private float speed;
	private float dashTimer;
	private Vector3 dashDirection;

	public virtual void Start()
	{
		character = GetComponent<CharacterController>();
		Dash = false;
	}

	public virtual void Update()
	{
		Dash = false;
		Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		bool moving = move.x != 0 || move.z != 0;
		if (PlayerHealth.currentHealth <= 0)
		{
			speed = 0;
			return;
		}
		// A dash needs a direction and the catalyst it costs, and is refused while a menu is open.
		if (Input.GetButtonDown("Dash") && moving && !PlayerAnimation.dashBusy && PlayerSkills.catalyst >= 8 && !PauseMenu.isPaused && !PauseMenu.StoreOn && !RadialSkill.isRadialSkill)
		{
			Dash = true;
			dashTimer = dashTime;
			dashDirection = move;
		}
		if (dashTimer > 0)
		{
			dashTimer -= Time.deltaTime;
			speed = dashSpeed;
			move = dashDirection;
		}
		else if (moving)
			speed = playerSpeed;
		else
			speed = 0;
		character.Move(move * speed * Time.deltaTime);
		// The player turns the way it goes, except while aiming, when it keeps facing the reticle.
		if (moving && !PlayerGun.isAiming)
			transform.rotation = Quaternion.LookRotation(move);
	}

	/// <summary>
	/// The speed the player moves at now: 0 standing, playerSpeed walking, dashSpeed dashing.
	/// </summary>
	public virtual float GetSpeed()
	{
		return speed;
	}

	/// <summary>
	/// Turns the player toward the reticle (the object tagged Target) on the ground plane.
	/// </summary>
	public virtual void FaceTarget()
	{
		Transform target = GameObject.FindWithTag("Target").transform;
		Vector3 look = target.position - transform.position;
		look.y = 0;
		if (look.x != 0 || look.z != 0)
			transform.rotation = Quaternion.LookRotation(look);
	}

	/// <summary>
	/// Moves the player along force, taken as a velocity, for pushBackTime seconds.
	/// </summary>
	public virtual IEnumerator PushBack(Vector3 force)
	{
		float timer = 0;
		while (timer < pushBackTime)
		{
			character.Move(force * Time.deltaTime);
			timer += Time.deltaTime;
			yield return null;
		}
	}
}
