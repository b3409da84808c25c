/*
 * Drives a ranged enemy that first walks to a randomly chosen checkpoint and then, each frame,
 * chooses between seeking the player, taking cover, meleeing at close range and firing bullets.
 * Start waits, then calls FindCheckpoint; Update runs the combat branch only after reachCheckpoint
 * is set on arrival. The search methods write the shared closestCover and closestCheckpoint
 * fields, which Update then steers the NavMeshAgent toward. Update zeroes Accuracy at its end, so
 * each BlindShoot call widens the spread for the next Update only, while its timer keeps adding up
 * until Update forces a cover move.
 */
using System.Collections;

[System.Serializable] public class SharpshooterController : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform RightEye;
    public UnityEngine.Transform LeftEye;
    public UnityEngine.Transform LineOfFire;
    public UnityEngine.LayerMask ViewMask;
    public int seekingDistance = 25;
    public int closestDistance = 15;
    public int ShootingDistance = 15;
    public UnityEngine.Transform Bullet;
    public UnityEngine.Transform bulletShell;
    public UnityEngine.Transform bulletLocation;
    public UnityEngine.Transform shellLocation;
    public UnityEngine.Renderer muzzleFlash;
    public UnityEngine.Renderer muzzleGlow;
    public UnityEngine.Light shootLight;
    public UnityEngine.AudioClip shootSound;
    public UnityEngine.AudioClip meleeSound;
    private UnityEngine.NavMeshAgent NavComponent;
    private UnityEngine.Transform PlayerHead;
    private UnityEngine.Transform Player;
    private bool seekPlayer;
    private bool canSeePlayer;
    /// <summary>
    /// Acts as a latch: it becomes true within closestDistance + 0.5 and false at seekingDistance
    /// or beyond, and keeps its value in between. With the defaults it is true at 15.5 units or
    /// less and false at 25 or more.
    /// </summary>
    private bool reachedClosestDistance = true;
    private bool reachCheckpoint;
    private UnityEngine.GameObject closestCheckpoint;
    private UnityEngine.GameObject closestCover;
    private bool GoToCheckpoint;
    private float Distance;
    private float shootTimer;
    private float effectTimer;
    private float blindTimer;
    private float meleeTimer;
    private float findCoverTimer;
    private float blockTimer;
    private float BlindShootTimer;
    /// <summary>
    /// Random aim offset added to the player's head position; it is drawn when a shot fires and
    /// used for the shots that follow.
    /// </summary>
    private UnityEngine.Vector3 OffsetAccuracy = UnityEngine.Vector3.zero;
    /// <summary>
    /// Public state flags, excluded from serialization, that Update sets as the enemy acts.
    /// </summary>
    [System.NonSerialized] public bool isRunning;
    [System.NonSerialized] public bool isAiming;
    [System.NonSerialized] public bool isShooting;
    [System.NonSerialized] public bool isCovering;
    [System.NonSerialized] public bool isMeleeing;
    [System.NonSerialized] public float Accuracy;
    
    public virtual System.Collections.IEnumerator Start()
    {
        PlayerHead = UnityEngine.GameObject.FindWithTag("PlayerHead").transform;
        Player = UnityEngine.GameObject.FindWithTag("Player").transform;
        muzzleFlash.enabled = false;
        muzzleGlow.enabled = false;
        shootLight.intensity = 0f;
        // Float overload, so the first checkpoint search starts after 0 to 4 seconds.
        float randomWait = ((float) UnityEngine.Random.Range(0, 4f));
        yield return new UnityEngine.WaitForSeconds(randomWait);
        FindCheckpoint();
    }
    
    public virtual UnityEngine.GameObject FindClosestCheckpoint()
    {
        // Setting this here means that any probe for the nearest checkpoint, including the one
        // inside FindCheckpoint, also starts checkpoint travel.
        GoToCheckpoint = true;
        UnityEngine.GameObject[] gos = null;
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Checkpoint");

        // Squared distances rank targets the same way as real distances without a square root.
        // With no tagged objects the loop is skipped and the previous closestCheckpoint is
        // returned unchanged.
        float closestDistanceSqr = float.PositiveInfinity;
        UnityEngine.Vector3 currentPosition = transform.position;
    
        foreach(UnityEngine.GameObject potentialTarget in gos)
        {
            UnityEngine.Vector3 directionToTarget = potentialTarget.transform.position - currentPosition;
            float dSqrToTarget = directionToTarget.sqrMagnitude;
    
            if(dSqrToTarget < closestDistanceSqr)
            {
                closestCheckpoint = potentialTarget;
                closestDistanceSqr = dSqrToTarget;
            }
        }
    
        return closestCheckpoint;
    }
    
    public virtual UnityEngine.GameObject FindClosestCover()
    {
        UnityEngine.GameObject[] gos = null;
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Cover");

        // Covers retagged "Untagged" in Update drop out of this search. With none left, the
        // previous closestCover is returned.
        float closestDistanceSqr = float.PositiveInfinity;
        UnityEngine.Vector3 currentPosition = transform.position;
    
        foreach(UnityEngine.GameObject potentialTarget in gos)
        {
            UnityEngine.Vector3 directionToTarget = potentialTarget.transform.position - currentPosition;
            float dSqrToTarget = directionToTarget.sqrMagnitude;
    
            if(dSqrToTarget < closestDistanceSqr)
            {
                closestCover = potentialTarget;
                closestDistanceSqr = dSqrToTarget;
            }
        }
    
        return closestCover;
    }

    /// <summary>
    /// Picks random covers, recursing until one lies under 20 units away, which ends once the
    /// nearest is that close; else the nearest is kept. With an empty tag list there is none.
    /// </summary>
    public virtual void FindCover()
    {
        UnityEngine.GameObject[] gos = null;
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Cover");
        if (gos.Length == 0) { closestCover = null; return; }
        int randomCover = UnityEngine.Random.Range(0, (((System.Array) gos).Length));
        closestCover = gos[randomCover];
        float dist = UnityEngine.Vector3.Distance(transform.position, closestCover.transform.position);
        // For example, a random cover at 32 units with the nearest at 12 triggers another draw. If
        // the nearest is at 22, the search stops, and closestCover holds the nearest because
        // FindClosestCover overwrote it.
        if (!(dist < 20) && UnityEngine.Vector3.Distance(transform.position, FindClosestCover().transform.position) < 20)
        {
            FindCover();
        }
    }
    
    /// <summary>
    /// Same random retry as FindCover with a 30 unit limit. GoToCheckpoint is set only on the call
    /// that succeeds; with no checkpoint the enemy stays where it is.
    /// </summary>
    public virtual void FindCheckpoint()
    {
        UnityEngine.GameObject[] gos = null;
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Checkpoint");
        if (gos.Length == 0) return;
        int randomCheckpoint = UnityEngine.Random.Range(0, (((System.Array) gos).Length));
        closestCheckpoint = gos[randomCheckpoint];
        float dist = UnityEngine.Vector3.Distance(transform.position, closestCheckpoint.transform.position);
        if (!(dist < 30) && UnityEngine.Vector3.Distance(transform.position, FindClosestCheckpoint().transform.position) < 30)
        {
            FindCheckpoint();
        }
        else
        {
            GoToCheckpoint = true;
        }
    }
    
    public virtual void Update()
    {
        // These components are looked up again every frame, and NavComponent is refreshed from the
        // agent.
        SharpshooterAnimation SharpAnim = GetComponentInChildren<SharpshooterAnimation>();
        ForceField Force = GetComponent<ForceField>();
        EnemyHealth Enemy = GetComponent<EnemyHealth>();
        NavComponent = transform.GetComponent<UnityEngine.NavMeshAgent>();

        // Measured to the player's head, so height differences count toward every range check
        // below.
        Distance = UnityEngine.Vector3.Distance(transform.position, PlayerHead.position);

        shootTimer += UnityEngine.Time.deltaTime;
        effectTimer += UnityEngine.Time.deltaTime;
        meleeTimer += UnityEngine.Time.deltaTime;

        if(NavComponent.hasPath)
            isRunning = true;
        else
            isRunning = false;

        // The agent halts while an animation is busy, moves at half speed while freezing, and runs
        // at 8 otherwise.
        if(SharpAnim.animationBusy)
            NavComponent.speed = 0f;
        else if (Enemy.isFreezing)
            NavComponent.speed = 4f;
        else
            NavComponent.speed = 8f;

        // While on fire or electrocuted, all decision logic is skipped and the else branch pins
        // the destination to the current position.
        if (!(Enemy.onFire) && !(Enemy.isElectrocuted))
        {
            // Zero stopping distance lets the agent arrive exactly on cover or checkpoint points;
            // otherwise it halts closestDistance short of its destination.
            if(isCovering || GoToCheckpoint)
                NavComponent.stoppingDistance = 0f;
            else
                NavComponent.stoppingDistance = closestDistance;

            if (reachCheckpoint)
            {
                // Sight is lost only when both eye lines are blocked by ViewMask layers, so one
                // clear eye is enough to see the player.
                if(UnityEngine.Physics.Linecast(RightEye.position, PlayerHead.position, ViewMask.value) &&
                   UnityEngine.Physics.Linecast(LeftEye.position, PlayerHead.position, ViewMask.value))
                    canSeePlayer = false;
                else
                    canSeePlayer = true;

                if(Distance <= closestDistance + 0.5f)
                    reachedClosestDistance = true;
                else if(Distance >= seekingDistance)
                    reachedClosestDistance = false;
            
                // Make sharpshooter seek player when out of line of sight for 0.25s if they haven't reached close range
                if((Distance >= closestDistance && !reachedClosestDistance) ||
                   (Distance >= seekingDistance || (!canSeePlayer && Distance >= closestDistance && reachedClosestDistance)))
                {
                    // Seeking starts only after the condition has held for 0.25 s without a break;
                    // any frame outside it resets the timer.
                    blindTimer += UnityEngine.Time.deltaTime;
                    if(blindTimer >= 0.25f)
                        seekPlayer = true;
                }
                else
                {
                    blindTimer = 0f;
                    seekPlayer = false;
                }

                // Don't let the sharpshooter seek if the player is in barrier mode
                if(ForceField.On)
                    seekPlayer = false;

                // If the sharpshooter is close enough to the player, push the player back and melee
                if(!(isCovering) &&
                    Distance <= 4 &&
                    meleeTimer >= 1)
                {
                    PlayerController PlayerScript = Player.GetComponent<PlayerController>();
                    PlayerHealth health = Player.GetComponent<PlayerHealth>();
                    StartCoroutine(PlayerScript.PushBack(transform.forward * -25));
                    health.DamagePlayer(20);
                    audio.PlayOneShot(meleeSound);
                    isMeleeing = true;
                    meleeTimer = 0f;
                }

                // Handle sharpshooter cover logic; a missing or destroyed cover gives way to the
                // nearest one, or ends covering if none is left
                if(isCovering && closestCover == null && FindClosestCover() == null)
                    isCovering = false;
                // Once the checks above have run, covering proceeds only while the animation is
                // idle.
                if(isCovering && !(SharpAnim.animationBusy))
                {
                    findCoverTimer += UnityEngine.Time.deltaTime;
                    // Retagging hides this cover from later "Cover" searches, so other searches do
                    // not pick it again.
                    closestCover.gameObject.tag = "Untagged";
                    NavComponent.destination = closestCover.transform.position;
                    float dist = UnityEngine.Vector3.Distance(transform.position, closestCover.transform.position);
                    // Arriving within 0.5 units ends covering, which hands control back to the
                    // seek and fire logic below.
                    if(dist <= 0.5f)
                        isCovering = false;
                    
                    // Seek new cover after 8s or if closest cover is missing
                    if(findCoverTimer >= 8 || closestCover == null)
                    {
                        // Because used covers are untagged, this new search picks a different
                        // cover than the current one.
                        findCoverTimer = 0f;
                        FindClosestCover();
                        isCovering = true;
                    }
                }

                // If sharpshooter is blocked, move to closest or random cover
                if(!(isCovering))
                {
                    UnityEngine.Vector3 forward = transform.TransformDirection(UnityEngine.Vector3.forward);
                    // The 25-unit forward ray from the weapon counts as blocked when it hits a
                    // ViewMask layer. After more than 1.5 s blocked, a player farther than 15
                    // units sends the enemy to the nearest cover, and a closer one sends it to a
                    // random cover under 20 units away.
                    if(UnityEngine.Physics.Raycast(LineOfFire.transform.position, forward, 25, ViewMask.value))
                    {
                        blockTimer += UnityEngine.Time.deltaTime;
                        if(blockTimer > 1.5f)
                        {
                            if(Distance > 15)
                            {
                                FindClosestCover();
                                isCovering = true;
                                blockTimer = 0f;
                            }
                            else if(Distance <= 15)
                            {
                                FindCover();
                                isCovering = true;
                                blockTimer = 0f;
                            }
                        }
                    }
                    else
                    {
                        isCovering = false;
                        blockTimer = 0f;
                    }
                }
                else
                    blockTimer = 0f;

                // Move toward the player or stop where they are
                if(!(isCovering || isMeleeing))
                {
                    // When not seeking, the destination is set to the enemy's own position so that
                    // it stops where it is.
                    if (seekPlayer)
                        NavComponent.destination = Player.transform.position;
                    else
                        NavComponent.destination = transform.position;
                }

                // Handle player aiming
                if(!(seekPlayer) && !(isCovering))
                {
                    UnityEngine.Vector3 positionComparison = ((PlayerHead.position - transform.position));
                    // Zeroing the height difference limits the turn to yaw, so the body never
                    // tilts. A Slerp factor of deltaTime * 10 closes most of the gap within a
                    // fraction of a second.
                    positionComparison.y = 0f;
                    UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation(positionComparison);
                    transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, rotation, UnityEngine.Time.deltaTime * 10);
                }

                // Fire at player
                if(!(seekPlayer) &&
                   !(isCovering) &&
                   !(isMeleeing) &&
                   Distance > 4 &&
                   !(SharpAnim.animationBusy) &&
                   PlayerHealth.currentHealth > 0)
                {
                    // Aims using the offset drawn at the previous shot; a new offset is drawn only
                    // when a shot fires.
                    bulletLocation.transform.LookAt(PlayerHead.position + OffsetAccuracy);
                    isAiming = true;

                    // Shots are at least 1.2 s apart and also wait on the animation's canShoot
                    // flag.
                    if(SharpAnim.canShoot && shootTimer >= 1.2f)
                    {
                        // While Accuracy is zero, every component of this offset is zero and aim
                        // is exact.
                        OffsetAccuracy = new UnityEngine.Vector3(UnityEngine.Random.Range(-Accuracy, Accuracy), UnityEngine.Random.Range(-Accuracy, Accuracy), UnityEngine.Random.Range(-Accuracy, Accuracy));
                        audio.PlayOneShot(shootSound);

                        UnityEngine.Transform currentBullet = ((UnityEngine.Transform) UnityEngine.Object.Instantiate(Bullet, bulletLocation.transform.position, bulletLocation.transform.rotation));
                        currentBullet.rigidbody.velocity = bulletLocation.transform.forward * 60;

                        UnityEngine.Transform currentShell = ((UnityEngine.Transform) UnityEngine.Object.Instantiate(bulletShell, shellLocation.transform.position, shellLocation.transform.rotation));
                        // Integer overload with an exclusive maximum, so the shell leaves at 2 or
                        // 3 units per second along the ejector's up axis.
                        currentShell.rigidbody.velocity = shellLocation.transform.up * UnityEngine.Random.Range(2, 4);

                        isShooting = true;
                        muzzleFlash.enabled = true;
                        muzzleGlow.enabled = true;
                        // The light drops by 20 per second below, so this flash of 4 fades out in
                        // 0.2 s.
                        shootLight.intensity = 4f;
                        shootTimer = 0f;
                        effectTimer = 0f;
                    }
                }
                else
                    isAiming = false;
            
            }
            // Before reaching a checkpoint, go there directly
            else if(GoToCheckpoint && !reachCheckpoint)
            {
                if(closestCheckpoint && (closestCheckpoint.gameObject.name != "CheckpointMaster"))
                    closestCheckpoint.gameObject.tag = "Untagged";
                NavComponent.stoppingDistance = 0f;
                NavComponent.destination = closestCheckpoint.transform.position;

                float dist = UnityEngine.Vector3.Distance(transform.position, closestCheckpoint.transform.position);
                if(dist <= 0.5f)
                    reachCheckpoint = true;
            }
        }
        else
            // While on fire or electrocuted, don't move
            NavComponent.destination = transform.position;

        // Shooting effects (muzzle flash, etc.)
        shootLight.intensity -= UnityEngine.Time.deltaTime * 20;
        // Through effectTimer, the glow goes out 0.05 s after a shot and the flash goes out after
        // 0.1 s.
        if(effectTimer >= 0.05f)
            muzzleGlow.enabled = false;
        if(effectTimer >= 0.1f)
            muzzleFlash.enabled = false;

        // If the sharpshooter can't Aim, comunicate to whoever needs the information
        if(SharpAnim.animationBusy)
            isAiming = false;

        // No Accuracy by default
        Accuracy = 0f;

        // Only BlindShoot adds to this timer, so 6 s of accumulated blind fire sends the enemy to
        // a random cover.
        if(BlindShootTimer >= 6)
        {
            FindCover();
            isCovering = true;
            BlindShootTimer = 0f;
        }

        UnityEngine.Vector3 heightCheck = transform.TransformDirection(UnityEngine.Vector3.down);
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
        // The ray starts 0.25 above the pivot and reaches 0.5 down, so it looks for a collider up
        // to 0.25 below the feet. With none found, the enemy slides along world x at one unit per
        // second.
        if(!(UnityEngine.Physics.Raycast(new UnityEngine.Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z), heightCheck, out hit, 0.5f)))
        {
            UnityEngine.Vector3 position = transform.position;
            position.x = transform.position.x + UnityEngine.Time.deltaTime;
            transform.position = position;
        }
    }
    
    public virtual void BlindShoot()
    {
        // Update uses this spread for at most one shot before resetting it to zero.
        Accuracy = 2.5f;
        BlindShootTimer += UnityEngine.Time.deltaTime;
    }
    }
