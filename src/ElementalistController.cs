/*
 * Drives a spell-casting enemy through three phases: walking to a checkpoint, holding a position
 * from which it casts ice or fire at the player, and running to cover. Start finds the player's
 * tagged transforms and, after a random delay, calls FindCheckpoint. Each Update then sets the
 * NavMeshAgent's speed, stopping distance and destination from flags that persist across frames
 * (GoToCheckpoint, reachCheckpoint, seekPlayer, isCovering). BlindShoot, called from elsewhere,
 * raises Accuracy for the next Update and adds to a timer that sends the enemy to cover once it
 * reaches six seconds. Checkpoints and covers are claimed by removing their tag, so later tag
 * searches skip them.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class ElementalistController : MonoBehaviour
{
    public Transform RightEye;
    public Transform LeftEye;
    public Transform Shield;
    public Transform Thermogenesis;
    public Transform Glaciate;
    public Transform GlaciateLocation;
    public GameObject[] lightnings;
    public GameObject HandEffectVexel;
    public GameObject HandEffectFire;
    public GameObject HandEffectIce;
    public Transform Hand1;
    public Transform Hand2;
    public LayerMask ViewMask;
    public int seekingDistance;
    public int closestDistance;
    public AudioClip ThermogenesisAudio;
    public AudioClip GlaciateAudio;
    [NonSerialized]
    public bool isRunning;
    [NonSerialized]
    public bool isCovering;
    /// <summary>
    /// Spread of aim offsets; BlindShoot sets it to 4 and Update resets it to 0 after use, so it
    /// only widens the roll made in the next Update.
    /// </summary>
    [NonSerialized]
    public float Accuracy;
    private NavMeshAgent NavComponent;
    private Transform PlayerHead;
    private Transform PlayerChest;
    private Transform Player;
    private bool seekPlayer = false;
    private bool canSeePlayer = false;
    private bool reachedClosestDistance;
    private bool reachCheckpoint = false;
    private GameObject closestCheckpoint;
    private GameObject closestCover;
    private bool GoToCheckpoint = false;
    private float Distance;
    /// <summary>
    /// Starting at 3 lets the first cast happen as soon as the one-second cooldown is checked.
    /// </summary>
    private float shootTimer = 3f;
    /// <summary>
    /// Counts how long the seek condition has held; seeking starts only after 0.25 seconds.
    /// </summary>
    private float blindTimer;
    private float BlindShootTimer;
    /// <summary>
    /// Random horizontal offset added to the player's chest when aiming; rerolled on every cast
    /// attempt.
    /// </summary>
    private Vector3 OffsetAccuracy = Vector3.zero;

    public ElementalistController()
    {
        seekingDistance = 25;
        closestDistance = 15;
        // Starting true means the enemy does not chase a player between closestDistance and
        // seekingDistance until it has first been out past seekingDistance.
        reachedClosestDistance = true;
    }

    public virtual IEnumerator Start()
    {
        // Each tag must exist in the scene, or reading .transform throws.
        PlayerHead = GameObject.FindWithTag("PlayerHead").transform;
        PlayerChest = GameObject.FindWithTag("PlayerChest").transform;
        Player = GameObject.FindWithTag("Player").transform;
        // The random delay of up to 3 seconds staggers enemies that start together.
        float randomWait = UnityEngine.Random.Range(0f, 3f);
        yield return new WaitForSeconds(randomWait);
        FindCheckpoint();
    }

    public virtual GameObject FindClosestCheckpoint()
    {
        // Side effect: any caller, including FindCheckpoint's retry test, switches the enemy into
        // checkpoint travel.
        GoToCheckpoint = true;
        GameObject[] gos = null;
        gos = GameObject.FindGameObjectsWithTag("Checkpoint");
        // Squared distances keep the ordering without square roots; if no object is tagged, the
        // loop never runs and the previous closestCheckpoint is returned unchanged.
        var closestDistanceSqr = Mathf.Infinity;
        Vector3 currentPosition = transform.position;
        Vector3 diff = default(Vector3);
        float distanceSqr;
        int i = 0;
        for (int goLength = gos.Length; i < goLength; i++)
        {
            diff = gos[i].transform.position - currentPosition;
            distanceSqr = diff.sqrMagnitude;
            if (distanceSqr < closestDistanceSqr)
            {
                closestCheckpoint = gos[i];
                closestDistanceSqr = distanceSqr;
            }
        }
        return closestCheckpoint;
    }

    public virtual GameObject FindClosestCover()
    {
        GameObject[] gos = null;
        gos = GameObject.FindGameObjectsWithTag("Cover");
        // Same scan as FindClosestCheckpoint; with no tagged cover it returns the stale
        // closestCover, which may be null.
        var closestDistanceSqr = Mathf.Infinity;
        Vector3 currentPosition = transform.position;
        Vector3 diff = default(Vector3);
        float distanceSqr;
        int i = 0;
        for (int goLength = gos.Length; i < goLength; i++)
        {
            diff = gos[i].transform.position - currentPosition;
            distanceSqr = diff.sqrMagnitude;
            if (distanceSqr < closestDistanceSqr)
            {
                closestCover = gos[i];
                closestDistanceSqr = distanceSqr;
            }
        }
        return closestCover;
    }

    public virtual void FindCheckpoint()
    {
        GameObject[] gos = null;
        gos = GameObject.FindGameObjectsWithTag("Checkpoint");
        // With no checkpoint the enemy stays where it is.
        if (gos.Length == 0) return;
        int checkpointRandom = UnityEngine.Random.Range(0, gos.Length);
        closestCheckpoint = gos[checkpointRandom];
        float distance = Vector3.Distance(transform.position, closestCheckpoint.transform.position);
        // Retries with a fresh random pick while some Checkpoint lies within 30 units; else the
        // nearest is kept.
        if (!(distance < 30) && Vector3.Distance(transform.position, FindClosestCheckpoint().transform.position) < 30) FindCheckpoint();
        else GoToCheckpoint = true;
    }

    public virtual void FindCover()
    {
        GameObject[] gos = null;
        gos = GameObject.FindGameObjectsWithTag("Cover");
        if (gos.Length == 0) { closestCover = null; return; }
        int coverRandom = UnityEngine.Random.Range(0, gos.Length);
        closestCover = gos[coverRandom];
        float coverDistance = Vector3.Distance(transform.position, closestCover.transform.position);
        // If every cover is 20 or more away, the FindClosestCover call in this test has already
        // set closestCover to the nearest one.
        if (!(coverDistance < 20) && Vector3.Distance(transform.position, FindClosestCover().transform.position) < 20) FindCover();
    }

    public virtual void Update()
    {
        ElementalistAnimation animationScript = GetComponentInChildren<ElementalistAnimation>();
        EnemyHealth enemyHealthScript = GetComponent<EnemyHealth>();
        NavComponent = transform.GetComponent<NavMeshAgent>();
        Distance = Vector3.Distance(transform.position, PlayerChest.position);
        shootTimer += Time.deltaTime;
        if (NavComponent.hasPath) isRunning = true;
        else isRunning = false;
        // Speed 0 while an animation plays, halved to 3.5 while freezing, otherwise 7.
        if (animationScript.animationBusy) NavComponent.speed = 0f;
        else if (enemyHealthScript.isFreezing) NavComponent.speed = 3.5f;
        else NavComponent.speed = 7f;
        // Burning or electrocuted enemies skip all movement and casting decisions for the frame.
        if (!enemyHealthScript.onFire && !enemyHealthScript.isElectrocuted)
        {
            // Zero stopping distance lets the agent reach the 0.5-unit arrival checks at covers
            // and checkpoints; otherwise it halts closestDistance from the player.
            if (isCovering || GoToCheckpoint) NavComponent.stoppingDistance = 0f;
            else NavComponent.stoppingDistance = ((float)(closestDistance));
            if (reachCheckpoint)
            {
                // Linecast returns true when blocked, so sight is lost only when both eyes are
                // blocked.
                if (Physics.Linecast(RightEye.transform.position, PlayerHead.transform.position, ViewMask.value) && Physics.Linecast(LeftEye.transform.position, PlayerHead.transform.position, ViewMask.value)) canSeePlayer = false;
                else canSeePlayer = true;
                // Hysteresis: with defaults 15 and 25, the flag sets at 15.5 or closer and clears
                // at 25 or farther, keeping its value in between.
                if (Distance <= closestDistance + 0.5f) reachedClosestDistance = true;
                else if (Distance >= seekingDistance) reachedClosestDistance = false;
                // Seek when beyond 15 without having closed in, when beyond 25, or when closed in
                // but unable to see the player beyond 15; e.g. at 20 units after closing in, it
                // holds while it sees the player.
                if (Distance >= closestDistance && !reachedClosestDistance || Distance >= seekingDistance || !canSeePlayer && Distance >= closestDistance && reachedClosestDistance)
                {
                    blindTimer += Time.deltaTime;
                    if (blindTimer >= 0.25f) seekPlayer = true;
                }
                else
                {
                    blindTimer = 0;
                    seekPlayer = false;
                }
                // A missing or destroyed cover gives way to the nearest one, or ends covering if
                // none is left.
                if (isCovering && closestCover == null && FindClosestCover() == null) isCovering = false;
                if (isCovering && !animationScript.animationBusy)
                {
                    // Removing the tag hides this cover from other enemies' tag searches.
                    closestCover.gameObject.tag = "Untagged";
                    NavComponent.destination = closestCover.transform.position;
                    float coverDistance = Vector3.Distance(transform.position, closestCover.transform.position);
                    // Arriving within 0.5 units ends covering, so the enemy returns to the seek or
                    // cast logic.
                    if (coverDistance <= 0.5f) isCovering = false;
                    if (closestCover == null)
                    {
                        FindClosestCover();
                        isCovering = true;
                    }
                }
                // The else belongs to the inner if: not covering and not seeking makes the agent
                // target its own position.
                if (!isCovering) if (seekPlayer) NavComponent.destination = Player.transform.position;
                else NavComponent.destination = transform.position;
                // Casting only happens while standing, uncovered, not animating, and while the
                // player is alive.
                if (!seekPlayer && !isCovering && !animationScript.animationBusy && !(PlayerHealth.currentHealth <= 0))
                {
                    Vector3 turnTarget = PlayerHead.position - transform.position;
                    // Zeroing y limits the turn to the vertical axis.
                    turnTarget.y = 0;
                    Quaternion rotation = Quaternion.LookRotation(turnTarget);
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);
                    GlaciateLocation.LookAt(PlayerChest.position + OffsetAccuracy);
                    // Range(0, 3) yields 0, 1 or 2; 0 casts nothing and ice without sight casts
                    // nothing, leaving shootTimer unreset so a new roll comes next frame.
                    if (shootTimer >= 1f)
                    {
                        int random;
                        random = UnityEngine.Random.Range(0, 3);
                        OffsetAccuracy = new Vector3(UnityEngine.Random.Range(-Accuracy, Accuracy), 0f, UnityEngine.Random.Range(-Accuracy, Accuracy));
                        if (random == 1)
                        {
                            if (canSeePlayer)
                            {
                                BroadcastMessage("Ice");
                                audio.PlayOneShot(GlaciateAudio);
                                GameObject handEffect1 = (GameObject)Instantiate(HandEffectIce, Hand1.transform.position, transform.rotation);
                                GameObject handEffect2 = (GameObject)Instantiate(HandEffectIce, Hand2.transform.position, transform.rotation);
                                handEffect1.transform.parent = Hand1.transform;
                                handEffect2.transform.parent = Hand2.transform;
                                StartCoroutine(glaciate());
                                shootTimer = 0;
                            }
                            else random = UnityEngine.Random.Range(0, 3);
                        }
                        else if (random == 2)
                        {
                            BroadcastMessage("Fire");
                            audio.PlayOneShot(ThermogenesisAudio);
                            GameObject handEffect1 = (GameObject)Instantiate(HandEffectFire, Hand1.transform.position, transform.rotation);
                            GameObject handEffect2 = (GameObject)Instantiate(HandEffectFire, Hand2.transform.position, transform.rotation);
                            handEffect1.transform.parent = Hand1.transform;
                            handEffect2.transform.parent = Hand2.transform;
                            // Fire is spawned directly at the player's chest plus offset, not
                            // thrown as a projectile.
                            Transform thermogenesis = (Transform)Instantiate(Thermogenesis, PlayerChest.transform.position + OffsetAccuracy, Quaternion.identity);
                            shootTimer = 0;
                        }
                    }
                }
            }
            else if (GoToCheckpoint && !reachCheckpoint)
            {
                // The object named CheckpointMaster keeps its tag, so several enemies can pick it.
                if (closestCheckpoint && closestCheckpoint.gameObject.name != "CheckpointMaster") closestCheckpoint.gameObject.tag = "Untagged";
                NavComponent.destination = closestCheckpoint.transform.position;
                float checkpointDistance = Vector3.Distance(transform.position, closestCheckpoint.transform.position);
                if (!(checkpointDistance > 0.5f))
                {
                    reachCheckpoint = true;
                    // A shield is raised only above 150 health, the same threshold at which
                    // ElementalistShield removes itself.
                    if (!(enemyHealthScript.currentHealth <= 150))
                    {
                        BroadcastMessage("Vexel");
                        GameObject handEffect1 = (GameObject)Instantiate(HandEffectVexel, Hand1.transform.position, transform.rotation);
                        GameObject handEffect2 = (GameObject)Instantiate(HandEffectVexel, Hand2.transform.position, transform.rotation);
                        handEffect1.transform.parent = Hand1.transform;
                        handEffect2.transform.parent = Hand2.transform;
                        Transform shieldParent = null;
                        // Spawned 1.75 units above the enemy and parented so it follows it.
                        shieldParent = (Transform)Instantiate(Shield, new Vector3(transform.position.x, transform.position.y + 1.75f, transform.position.z), Quaternion.identity);
                        shieldParent.parent = transform;
                    }
                }
            }
        }
        Accuracy = 0;
        // After six seconds of accumulated BlindShoot calls, the enemy picks a cover and runs to
        // it.
        if (!(BlindShootTimer < 6))
        {
            FindCover();
            isCovering = true;
            BlindShootTimer = 0;
        }
        Vector3 direction = transform.TransformDirection(Vector3.down);
        RaycastHit hit;
        // With no ground within 0.5 units below a point 0.25 above the origin, the enemy drifts
        // along world x at one unit per second.
        if (!Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z), direction, out hit, 0.5f))
        {
            float x = transform.position.x + Time.deltaTime;
            Vector3 position = transform.position;
            position.x = x;
            transform.position = position;
        }
    }

    public virtual IEnumerator glaciate()
    {
        // The 0.25-second delay separates the cast animation from the projectile launch.
        yield return new WaitForSeconds(0.25f);
        Transform Glaciate1 = (Transform)Instantiate(Glaciate, GlaciateLocation.transform.position, GlaciateLocation.transform.rotation);
        // The Glaciate prefab needs a Rigidbody; the shot flies at 60 units per second toward
        // where GlaciateLocation was aimed.
        Glaciate1.rigidbody.velocity = GlaciateLocation.transform.forward * 60;
    }

    public virtual void BlindShoot()
    {
        Accuracy = 4f;
        BlindShootTimer += Time.deltaTime;
    }
}
