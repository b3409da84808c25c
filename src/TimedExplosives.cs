/// <summary>
/// Counts down 5.5 seconds, shows the remaining time to one decimal on a label that faces the
/// camera, then spawns the explosion at its own pose and destroys itself.
/// </summary>
[System.Serializable] public class TimedExplosives : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject Explosion;
  public UnityEngine.TextMesh SecondsText;
  private UnityEngine.Transform Cam;
  private float Timer = 5.5f;
  
  public virtual void Start()
  {
    Cam = UnityEngine.GameObject.FindWithTag("MainCamera").transform;
  }

  public virtual void Update()
  {
    Timer -= UnityEngine.Time.deltaTime;
    SecondsText.text = "[" + Timer.ToString("f1") + "s]";
    (SecondsText.transform).LookAt(2 * transform.position - Cam.position);
    if(Timer <= 0)
      Die();
  }
  
  public virtual void Die()
  {
    UnityEngine.GameObject ExplosionFX = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(Explosion, transform.position, transform.rotation);
    Destroy(gameObject);
  }
  }
