/*
 * Flies a projectile along a hand-computed ballistic arc to a tagged target, then hands it to
 * physics on its first trigger contact. Awake finds the target, Start fixes launch speed and
 * heading once, and Update advances the arc each frame from elapsed time.
 */
using UnityEngine;

[System.Serializable]
public class CurveToTarget : MonoBehaviour
{
    public bool TargetPlayer;

    public float firingAngle;

    public float gravity;

    private Transform Target;

    private float elapse_time;

    private float Vx;

    private float Vy;

    private bool Touched;

    /// <summary>
    /// Aim offset added to the target position; it only takes effect if set before Start, because
    /// Start solves the arc once.
    /// </summary>
    private Vector3 randomAdd;

    public CurveToTarget()
    {
        firingAngle = 50f;
        gravity = 40f;
        randomAdd = Vector3.zero;
    }

    public virtual void Awake()
    {
        if (TargetPlayer)
        {
            Target = GameObject.FindWithTag("Player").transform;
        }
        else
        {
            Target = GameObject.FindWithTag("Target").transform;
        }
    }

    public virtual void Start()
    {
        // Picked at launch: a high lob over the player's force field while one stands.
        if (TargetPlayer && ForceField.On)
        {
            firingAngle = 85;
        }
        else
        {
            firingAngle = 45;
        }
        // Solves launch speed for range R = v²·sin(2θ)/g; speedSquared holds v². Example: distance
        // 20, angle 45°, gravity 40 gives v² = 800, v ≈ 28.3, and Vx = Vy ≈ 20.
        float target_Distance = Vector3.Distance(transform.position, Target.position + randomAdd);
        float speedSquared = target_Distance / (Mathf.Sin(2*(firingAngle * Mathf.Deg2Rad))/gravity);
        Vx = Mathf.Sqrt(speedSquared)*Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        Vy = Mathf.Sqrt(speedSquared)*Mathf.Sin(firingAngle * Mathf.Deg2Rad);
        transform.rotation = Quaternion.LookRotation(Target.position + randomAdd - transform.position);
        elapse_time = 0;
    }

    public virtual void Update()
    {
        elapse_time += Time.deltaTime;
        if (!Touched)
        {
            // Moves in local space: forward speed Vx stays constant while vertical speed falls by
            // gravity times elapsed time, tracing the parabola.
            transform.Translate(0, (Vy - gravity*elapse_time)*Time.deltaTime, Vx*Time.deltaTime);
        }
    }

    public virtual void OnTriggerEnter()
    {
        // Any trigger ends the scripted flight; the Rigidbody takes over with gravity and the
        // object moves to layer 26.
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;
        Touched = true;
        gameObject.layer = 26;
    }

    public virtual void killAccuracy()
    {
        // Uses the integer overload of Random.Range, so each axis offset is a whole number from -5
        // to 4.
        randomAdd = new Vector3(Random.Range(-5, 5), 0, Random.Range(-5, 5));
    }
}
