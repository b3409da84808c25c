/*
 * Impact marker for a lightning hit. It stops its sparks after 0.4 s, removes itself after 2 s,
 * and on its first trigger contact applies Damage once before disabling its collider. The normal
 * type electrocutes enemies on layer 14 or damages dynamic props on layers 17 and 19. The
 * CentralServerType variant hits only enemies, with its own death type and electrocute call.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElectrolysisEnd : MonoBehaviour
{

    public int Damage = 75;
    public bool CentralServerType;
    public ParticleEmitter Sparks;
    private EnemyHealth enemyHealth;
    private ExplosiveProp explosiveProp;

    public virtual IEnumerator Start()
    {
        Destroy(gameObject, 2f);
        yield return new WaitForSeconds(0.4f);
        Sparks.emit = false;
    }

    public virtual void OnTriggerEnter(Collider Touched)
    {
        if (CentralServerType == false)
        {
            if (Touched.gameObject.layer == 14)
            {
                // Colliders named C_Neck are skipped; damage goes to the EnemyHealth on the root
                // of the touched hierarchy.
                if (Touched.gameObject.name != "C_Neck")
                {
                    enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
                    enemyHealth.DamageEnemy(Damage);
                    enemyHealth.TypeOfDeath("Electricity");
                    enemyHealth.Electrocute();
                }
            }
            else
            {
                if (Touched.gameObject.layer == 17 || Touched.gameObject.layer == 19)
                {
                    if (Touched.gameObject.tag == "DynamicProp")
                    {
                        explosiveProp = Touched.GetComponent<ExplosiveProp>();
                        explosiveProp.DamageProp(Damage);
                    }
                }
            }
        }
        else
        {
            if (Touched.gameObject.layer == 14)
            {
                if (Touched.gameObject.name != "C_Neck")
                {
                    enemyHealth = Touched.transform.root.GetComponent<EnemyHealth>();
                    enemyHealth.DamageEnemy(Damage);
                    enemyHealth.TypeOfDeath("CSElectricity");
                    enemyHealth.CentralServersElectrocute();
                }
            }
        }
        // The collider is disabled even when nothing qualified, so only the first contact ever
        // counts.
        collider.enabled = false;
    }
}
