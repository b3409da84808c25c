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
        // Same ballistic solve as CurveToTarget, without spread.
        float target_Distance = Vector3.Distance(transform.position, Target.position);
        float Vz = target_Distance / (Mathf.Sin(2*(firingAngle* 0.017453292f))/gravity);
        Vx = Mathf.Sqrt(Vz)*Mathf.Cos(firingAngle*0.017453292f);
        Vy = Mathf.Sqrt(Vz)*Mathf.Sin(firingAngle*0.017453292f);
        transform.rotation = Quaternion.LookRotation(Target.position - transform.position);
        elapse_time = 0;
    }

    public virtual void Update()
    {
        elapse_time += Time.deltaTime;
        if (!Touched)
        {
            transform.Translate(0, (float)((Vy - gravity*elapse_time)*Time.deltaTime), (float)(Vx*Time.deltaTime));
        }
    }

    public virtual void OnCollisionEnter()
    {
        // After touching down, the projectile stops scripted flight and falls under physics.
        Touched = true;
        GetComponent<Rigidbody>().useGravity = true;
    }
}
