/*
 * Flies the same ballistic arc as CurveToTarget, but always toward the Target-tagged object, with
 * no aim offset and with firingAngle kept as set (50 by default). Example: distance 20, angle 50°
 * and gravity 40 give speedSquared ≈ 812.
 */
using UnityEngine;

[System.Serializable]
public class CurveToTargetSmokeBullet : MonoBehaviour
{
    public CurveToTargetSmokeBullet()
    {
        firingAngle = 50f;
        gravity = 40f;
    }

    public virtual void Awake()
    {
        Target = GameObject.FindWithTag("Target").transform;
    }

    public float firingAngle;

    public float gravity;

    private Transform Target;

    private float elapse_time;

    private float Vx;

    private float Vy;

    private bool Touched;

    public virtual void Start()
    {
        float target_Distance = Vector3.Distance(transform.position, Target.position);
        float speedSquared = target_Distance / (Mathf.Sin(2*(firingAngle * Mathf.Deg2Rad))/gravity);
        Vx = Mathf.Sqrt(speedSquared)*Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        Vy = Mathf.Sqrt(speedSquared)*Mathf.Sin(firingAngle * Mathf.Deg2Rad);
        transform.rotation = Quaternion.LookRotation(Target.position - transform.position);
        elapse_time = 0;
    }

    public virtual void Update()
    {
        elapse_time += Time.deltaTime;
        if (!Touched)
        {
            transform.Translate(0, (Vy - gravity*elapse_time)*Time.deltaTime, Vx*Time.deltaTime);
        }
    }

    /// <summary>
    /// Ends the scripted arc on a physical collision rather than a trigger, and only turns on
    /// gravity, leaving isKinematic as it was.
    /// </summary>
    public virtual void OnCollisionEnter()
    {
        Touched = true;
        GetComponent<Rigidbody>().useGravity = true;
    }
}
