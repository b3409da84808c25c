/*
 * Applies a one-time explosion in Start: optional sound and camera shake, then force and
 * distance-scaled damage to every rigidbody-backed collider within explosionRadius. Damage is
 * routed by layer to dynamic props, the player and enemies. The object removes itself after 4 s,
 * while Update dims PL.
 */
using UnityEngine;

[System.Serializable]
public class ExplosionDamage : MonoBehaviour
{

    public float explosionRadius = 5.0f;
    public float explosionPower = 10.0f;
    public float explosionDamage = 100.0f;
    public Light PL;
    public bool hurtPlayer;
    public bool hurtEnemy = true;
    public AudioClip audioEffect;
    public string deathBy = "";
    public bool shakeScreen;
    public bool catchFire;
    private PlayerHealth playerHealth;
    private EnemyHealth enemyHealth;
    private ExplosiveProp explosiveProp;

    public virtual void Start()
    {
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);
        if (audioEffect)
        {
            audio.PlayOneShot(audioEffect);
        }
        if (shakeScreen)
        {
            CameraShake.decrease = 8;
            CameraShake.magnitude = 0.5f;
            CameraShake.shakeTime = 1;
        }
        foreach (Collider hit in colliders)
        {
            // Colliders destroyed earlier in this loop test false and are skipped.
            if (!hit)
            {
                continue;
            }
            if (hit.rigidbody)
            {
                // Objects tagged Explosives are not pushed but still take damage below.
                if (hit.rigidbody.gameObject.tag != "Explosives")
                {
                    // The 3.0 upwards modifier shifts the apparent blast point downward, so the
                    // push also lifts objects.
                    hit.rigidbody.AddExplosionForce(explosionPower, explosionPos, explosionRadius, 3.0f);
                }
                Vector3 closestPoint = hit.rigidbody.ClosestPointOnBounds(explosionPos);
                float distance = Vector3.Distance(closestPoint, explosionPos);
                // Damage falls linearly with distance from the nearest bounds point. Example: with
                // radius 5 and damage 100, a point 2 units away takes (1 - 0.4) * 100 = 60, and
                // one at 5 units or more takes 0. The int casts below truncate, so 59.9 becomes
                // 59.
                float hitDamage = 1.0f - Mathf.Clamp01(distance / explosionRadius);
                hitDamage *= explosionDamage;
                if (hit.rigidbody.gameObject.layer == 17 || hit.rigidbody.gameObject.layer == 19)
                {
                    if (hit.gameObject.tag == "DynamicProp")
                    {
                        explosiveProp = hit.GetComponent<ExplosiveProp>();
                        explosiveProp.DamageProp((int)hitDamage);
                    }
                }
                if (hit.rigidbody.gameObject.layer == 8)
                {
                    // The player is hurt only while the static health is above zero and hurtPlayer
                    // is set.
                    if (PlayerHealth.currentHealth > 0)
                    {
                        if (hurtPlayer)
                        {
                            playerHealth = hit.GetComponent<PlayerHealth>();
                            playerHealth.DamagePlayer((int)hitDamage);
                        }
                    }
                }
                if (hit.rigidbody.gameObject.layer == 14)
                {
                    enemyHealth = hit.GetComponent<EnemyHealth>();
                    if (hurtEnemy)
                    {
                        enemyHealth.DamageEnemy((int)hitDamage);
                        enemyHealth.TypeOfDeath(deathBy);
                    }
                    // Fire is applied whenever deathBy is Fire or catchFire is set, even if
                    // hurtEnemy is off.
                    if (deathBy == "Fire" || catchFire == true)
                    {
                        enemyHealth.SetFire();
                    }
                }
            }
        }
        Destroy(gameObject, 4f);
    }

    public virtual void Update()
    {
        if (PL != null)
        {
            // Moves intensity toward zero by a fraction deltaTime * 3 of the remaining value each
            // frame, so it drops quickly at first and then slowly.
            PL.intensity = Mathf.Lerp(PL.intensity, 0, Time.deltaTime * 3);
        }
    }
}
