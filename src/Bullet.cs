/*
 * Resolves a projectile's first trigger contact. Depending on the hit layer and hurtPlayer, it
 * damages an explosive prop, the player or an enemy. It then spawns a hit effect, frees its
 * trails, pushes the struck rigidbody, optionally shakes the camera and destroys itself. Hits on a
 * collider named C_Neck take the head path, which uses ExplosionHead when set and doubles damage
 * for it; everything else takes the body path. A four-second timer removes bullets that hit
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour
{
    public bool hurtPlayer;

    public bool CamShake;

    public int damage;

    public int force;

    public string deathBy;

    public GameObject Explosion;

    public GameObject ExplosionHead;

    public GameObject Replacement;

    public GameObject gunshotRicochet;

    public GameObject trail;

    public GameObject trailV2;

    /// <summary>
    /// Counts trigger entries, and only the first one acts, so colliders entered in the same frame
    /// before destruction cannot apply damage twice.
    /// </summary>
    private int use;

    private PlayerHealth playerHealth;

    private ExplosiveProp explosiveProp;

    private EnemyHealth enemyHealth;

    public Bullet()
    {
        damage = 10;
        force = 150;
        deathBy = string.Empty;
    }

    public virtual void Start()
    {
        Destroy(gameObject, 4);
    }

    public virtual void OnTriggerEnter(Collider Touched)
    {
        use++;
        if (use == 1)
        {
            // Props are checked apart from the player and enemy branches below, and a DynamicProp
            // on layer 17 or 19 is expected to carry ExplosiveProp.
            if (Touched.gameObject.layer == 17 || Touched.gameObject.layer == 19)
            {
                if (Touched.gameObject.tag == "DynamicProp")
                {
                    explosiveProp = Touched.GetComponent<ExplosiveProp>();
                    explosiveProp.DamageProp(damage);
                }
            }

            if (hurtPlayer)
            {
                if (Touched.gameObject.layer == 8)
                {
                    // Player health is read from the hierarchy root, so the hit can land on any
                    // child collider.
                    playerHealth = Touched.transform.root.GetComponent<PlayerHealth>();
                    playerHealth.DamagePlayer(damage);
                }
            }
            else
            {
                if (Touched.gameObject.layer == 14)
                {
                    // Head hits resolve EnemyHealth on the root; with ExplosionHead assigned,
                    // damage doubles first, so 10 becomes 20 before DamageEnemy.
                    if (Touched.gameObject.name == "C_Neck" && ExplosionHead != null)
                    {
                        damage *= 2;
                        enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
                    }

                    if (Touched.gameObject.name == "C_Neck" && ExplosionHead == null)
                    {
                        enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
                    }

                    if (Touched.gameObject.name != "C_Neck")
                    {
                        // Body hits expect EnemyHealth on the struck collider's own object.
                        enemyHealth = Touched.GetComponent<EnemyHealth>();
                    }

                    // Ice freezes the enemy before damage lands, and the death type is passed
                    // after the damage call.
                    if (deathBy == "Ice")
                    {
                        enemyHealth.Freeze();
                    }

                    enemyHealth.DamageEnemy(damage);
                    enemyHealth.TypeOfDeath(deathBy);
                }
            }

            // Exactly one of these three effect branches runs, since they split on the same name
            // and ExplosionHead checks; Ice hits skip the headShot or bodyShot notice.
            if (Touched.gameObject.name == "C_Neck" && ExplosionHead != null)
            {
                GameObject hit = (GameObject)Instantiate(ExplosionHead, transform.position, transform.rotation);
                if (Touched.gameObject.layer == 14 && deathBy != "Ice")
                {
                    enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
                    enemyHealth.headShot();
                }
            }

            if (Touched.gameObject.name == "C_Neck" && ExplosionHead == null)
            {
                GameObject hit = (GameObject)Instantiate(Explosion, transform.position, transform.rotation);
                if (Touched.gameObject.layer == 14 && deathBy != "Ice")
                {
                    enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
                    enemyHealth.headShot();
                }
            }

            if (Touched.gameObject.name != "C_Neck")
            {
                GameObject hit = (GameObject)Instantiate(Explosion, transform.position, transform.rotation);
                if (Touched.gameObject.layer == 14 && deathBy != "Ice")
                {
                    enemyHealth = Touched.GetComponent<EnemyHealth>();
                    enemyHealth.bodyShot();
                }
            }

            if (trail != null)
            {
                // Unparented trails stay in the scene after the bullet is destroyed below.
                trail.transform.parent = null;
            }

            if (trailV2 != null)
            {
                trailV2.transform.parent = null;
            }

            if (Touched.GetComponent<Rigidbody>() != null)
            {
                // Pushes along the bullet's heading, scaled by force (150 by default).
                Touched.GetComponent<Rigidbody>().AddForce(transform.forward*force);
            }

            if (Replacement != null)
            {
                GameObject hit = (GameObject)Instantiate(Replacement, transform.position, transform.rotation);
            }

            if (CamShake)
            {
                // Sets CameraShake's static shake values directly.
                CameraShake.decrease = 8;
                CameraShake.magnitude = 0.2f;
                CameraShake.shakeTime = 1;
            }

            if (gunshotRicochet != null)
            {
                GameObject rico = (GameObject)Instantiate(gunshotRicochet, transform.position, transform.rotation);
            }

            Destroy(gameObject);
        }
    }
}
