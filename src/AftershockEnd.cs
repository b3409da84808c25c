/*
 * A short-lived chain-lightning burst. It stops its Sparks emitter 0.4 s after spawning and
 * removes itself after 2 s. On its first trigger contact it searches 6 units around itself for
 * enemy targets. For up to three of them it spawns an end marker at the target and a bolt prefab,
 * and it aims the bolt's child Electrolysis components at that marker through GetTarget. The
 * touched collider takes 75 prop damage when it qualifies, and the trigger collider is then
 * switched off so later contacts do nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AftershockEnd : MonoBehaviour
{

    public Transform ElectrolysisPrefab;
    public Transform ElectrolysisPrefabEnd;
    public ParticleEmitter Sparks;
    /// <summary>
    /// Counts trigger contacts; only the first one (use == 1) runs the chaining logic.
    /// </summary>
    private int use;
    /// <summary>
    /// Number of bolts spawned so far, capped at three for the whole burst.
    /// </summary>
    private int ChainLimit;
    private Electrolysis electrolysis;

    public virtual IEnumerator Start()
    {
        Destroy(gameObject, 2f);
        yield return new WaitForSeconds(0.4f);
        Sparks.emit = false;
    }

    public virtual void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        // The radius matches the 6-unit OverlapSphere used for chaining.
        Gizmos.DrawWireSphere(transform.position, 6f);
    }

    public virtual void OnTriggerEnter(Collider Touched)
    {
        use++;
        if (use == 1)
        {
            Collider[] objectsInSphere = Physics.OverlapSphere(transform.position, 6f) as Collider[];
            foreach (Collider objectInSphere in objectsInSphere)
            {
                // Example: with five qualifying colliders in range, only the first three returned
                // by OverlapSphere get a bolt.
                if (ChainLimit < 3)
                {
                    if (objectInSphere.gameObject.name == "C_Neck" && objectInSphere.gameObject.layer == 14)
                    {
                        ChainLimit++;
                        // The marker sits one unit below the C_Neck collider; the MechSpider case
                        // below raises it half a unit instead.
                        var SpawnEnd = Instantiate(ElectrolysisPrefabEnd, new Vector3(objectInSphere.transform.position.x, objectInSphere.transform.position.y - 1, objectInSphere.transform.position.z), Quaternion.identity) as Transform;
                        var SpawnElectrolysis = Instantiate(ElectrolysisPrefab, transform.position, transform.rotation) as Transform;
                        // Iterating a Transform visits its direct children, so every child bolt of
                        // the spawned prefab is pointed at the same end marker.
                        foreach (Transform eachBullet in SpawnElectrolysis)
                        {
                            electrolysis = eachBullet.GetComponent<Electrolysis>();
                            electrolysis.GetTarget(SpawnEnd);
                        }
                        
                    }
                    if (objectInSphere.gameObject.name == "MechSpider(Clone)" && objectInSphere.gameObject.layer == 14)
                    {
                        ChainLimit++;
                        var SpawnEnd = Instantiate(ElectrolysisPrefabEnd, new Vector3(objectInSphere.transform.position.x, objectInSphere.transform.position.y + 0.5f, objectInSphere.transform.position.z), Quaternion.identity) as Transform;
                        var SpawnElectrolysis = Instantiate(ElectrolysisPrefab, transform.position, transform.rotation) as Transform;
                        foreach (Transform eachBullet in SpawnElectrolysis)
                        {
                            electrolysis = eachBullet.GetComponent<Electrolysis>();
                            electrolysis.GetTarget(SpawnEnd);
                        }
                        
                    }
                }
            }
            if (Touched.gameObject.layer == 17 || Touched.gameObject.layer == 19)
            {
                if (Touched.gameObject.tag == "DynamicProp")
                {
                    ExplosiveProp Prop = Touched.GetComponent<ExplosiveProp>();
                    Prop.DamageProp(75);
                }
            }
            // Disabling the collider stops all further OnTriggerEnter calls on this object.
            collider.enabled = false;
        }
    }
}
