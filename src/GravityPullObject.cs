/*
 * Lets a held, grounded object be flung along a ballistic arc toward the object tagged Target. In
 * Update, when no radial skill or pause is active, the object pulses its specular shine and waits
 * for Shoot without Aim. A successful mouse raycast against skillAreaMask then spends 30 catalyst,
 * triggers the player's animation and skill calls, and computes launch speeds. While controlled,
 * the object moves itself with gravity disabled, and a trigger or late collision ends the flight
 * through Death, which broadcasts Die.
 */
using UnityEngine;

[System.Serializable]
public class GravityPullObject : MonoBehaviour
{

    public float firingAngle = 50.0f;
    /// <summary>
    /// Overwritten at the end of every Update from StoreManager.GravitySpeeder, so a launch uses
    /// the value set on the previous frame.
    /// </summary>
    private float gravity = 50.0f;
    public LayerMask skillAreaMask;
    public GameObject trail;
    public GameObject mesh;
    public Color specColor;
    private Transform Target;
    private float elapse_time = 0.0f;
    private float Vx;
    private float Vy;
    private bool controlled;
    private bool grounded;
    private float shininess;
    private float airTimer;
    private GameObject Player;

    public virtual void Start()
    {
        if (trail)
        {
       	    trail.SetActive(false);
        }
    }

    public virtual void Update()
    {
        if (!RadialSkill.isRadialSkill && !PauseMenu.isPaused)
        {
            if (grounded)
            {
                // Only objects whose rigidbody freezes X rotation can be launched.
                if ((rigidbody.constraints & RigidbodyConstraints.FreezeRotationX) != 0)
                {
                    if (PlayerSkills.wasHoldingObject)
                    {
                        if (mesh)
                        {
                            mesh.renderer.material.SetColor("_SpecColor", specColor);
                            mesh.renderer.material.SetFloat("_Shininess", shininess);
                            // Shininess swings between 0 and 0.05; it is updated after the
                            // material call, so the material shows the previous frame's value.
                            shininess = Mathf.Sin(Time.time * 5)*0.025f+0.025f;
                        }
                        if (Input.GetButtonDown("Shoot") && !controlled && !Input.GetButton("Aim") && RadialSkill.GravityPull)
                        {
                            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            RaycastHit hit;
                            if (Physics.Raycast(ray, out hit, 100.0f, skillAreaMask.value))
                            {
                                Player = GameObject.FindGameObjectWithTag("Player");
                                Target = GameObject.FindWithTag("Target").transform;
                                PlayerAnimation playerAnim = Player.GetComponent<PlayerAnimation>();
                                PlayerSkills playerSkills = Player.GetComponent<PlayerSkills>();
                                playerAnim.GravityPull();
                                playerSkills.GravityPull();
                                PlayerSkills.catalyst -= 30;
                                var distance = Vector3.Distance(transform.position, Target.position);
                                // Solves the range formula R = v^2 sin(2θ) / g for v^2. Example:
                                // distance 20, angle 50° and gravity 50 give v^2 ≈ 1000 / 0.985 ≈
                                // 1015 and v ≈ 31.9, so Vx ≈ 20.5 and Vy ≈ 24.4. The object
                                // returns to launch height after 2Vy/g ≈ 0.98 s, about 20 units
                                // away.
                                var speedSquared = distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
                                Vx = Mathf.Sqrt(speedSquared) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
                                Vy = Mathf.Sqrt(speedSquared) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
                                // Facing the target makes local z the travel direction used by
                                // Translate below.
                                transform.rotation = Quaternion.LookRotation(Target.position - transform.position);
                                elapse_time = 0;
                                controlled = true;
                            }
                        }
                    }
                }
            }
        }
        if (controlled)
        {
            if (trail)
            {
            	trail.SetActive(true);
            }
            airTimer += Time.deltaTime;
            rigidbody.useGravity = false;
            elapse_time += Time.deltaTime;
            // Moves in local space: forward at a constant Vx and upward at Vy minus gravity times
            // the elapsed time.
            transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);            
        }
        // Values other than 0, 1 and 2 leave gravity unchanged.
        if (StoreManager.GravitySpeeder == 0)
        {
            gravity = 50;
        }
        else if (StoreManager.GravitySpeeder == 1)
        {
            gravity = 65;
        }
        else if (StoreManager.GravitySpeeder == 2)
        {
            gravity = 90;
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
		grounded = true;
		if (controlled)
		{
			// Collisions during the first 0.35 s of air time do not end the flight.
			if (airTimer > 0.35f)
			{
				Death();
			}
		}
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
		grounded = true;
		if (controlled)
		{
			// Any trigger contact ends a controlled flight at once, without the air-time check.
			Death();
		}
    }

    public virtual void Death()
    {
        controlled = false;
        // Die is sent to this object and all its children.
        BroadcastMessage("Die");
    }
}
