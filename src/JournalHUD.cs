/*
 * Shows one multi-page story log, chosen by SavingManager.tempLogNumber, and lets the player page
 * through it with a clicked Next box. On the last page the Next box is swapped for a Continue box.
 * Clicking Continue asks CameraFader to load the scene picked by SavingManager.tempCurrentLevel.
 * Clicks are found by raycasting from the mouse and matching the hit object's name, and page
 * progress is held in subLog.
 */
using System;
using UnityEngine;

[Serializable]
public class JournalHUD : MonoBehaviour
{
    public GameObject log1a;
    public GameObject log1b;
    public GameObject log1c;

    public GameObject log2a;
    public GameObject log2b;
    public GameObject log2c;

    public GameObject log3a;
    public GameObject log3b;
    public GameObject log3c;

    public GameObject log4a;
    public GameObject log4b;
    public GameObject log4c;
    public GameObject log4d;

    public GameObject log5a;
    public GameObject log5b;
    public GameObject log5c;

    public GameObject log6a;
    public GameObject log6b;
    public GameObject log6c;

    public Renderer blackScreen;
    public GameObject nextBox;
    public GameObject continueBox;

    public AudioClip clickSound;

    /// <summary>
    /// Page marker for the current log, advanced "a"→"b"→"c" (and "d" for log 4) by Next clicks. It
    /// is never reset, so an instance pages through one log only once.
    /// </summary>
    private string subLog = "a";

    /// <summary>
    /// Awake runs before Start, so LoadLevel is called before Start reads SavingManager's static
    /// fields. It fails if no object tagged SavingManager exists.
    /// </summary>
    public virtual void Awake()
    {
        Screen.showCursor = true;
        var savingManager = GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>();
        savingManager.LoadLevel();
    }

    /// <summary>
    /// Shows page a of the selected log with Next visible and Continue hidden. A log number outside
    /// 1 to 6 activates nothing and leaves both boxes as placed in the scene.
    /// </summary>
    public virtual void Start()
    {
        if (SavingManager.tempLogNumber == 1)
        {
            log1a.SetActive(true);
            nextBox.SetActive(true);
            continueBox.SetActive(false);
            // Only log 1 forces the black screen to full alpha; for other logs it keeps its scene
            // value.
            blackScreen.renderer.material.color = new Color(blackScreen.renderer.material.color.r, blackScreen.renderer.material.color.g, blackScreen.renderer.material.color.b, 1);
        }
        else if (SavingManager.tempLogNumber == 2)
        {
            log2a.SetActive(true);
            nextBox.SetActive(true);
            continueBox.SetActive(false);
        }
        else if (SavingManager.tempLogNumber == 3)
        {
            log3a.SetActive(true);
            nextBox.SetActive(true);
            continueBox.SetActive(false);
        }
        else if (SavingManager.tempLogNumber == 4)
        {
            log4a.SetActive(true);
            nextBox.SetActive(true);
            continueBox.SetActive(false);
        }
        else if (SavingManager.tempLogNumber == 5)
        {
            log5a.SetActive(true);
            nextBox.SetActive(true);
            continueBox.SetActive(false);
        }
        else if (SavingManager.tempLogNumber == 6)
        {
            log6a.SetActive(true);
            nextBox.SetActive(true);
            continueBox.SetActive(false);
        }
    }

    public virtual void Update()
    {
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        // The fader is looked up every frame, whether or not there is a click.
        var cameraFader = GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>();

        if (Input.GetButtonDown("Shoot"))
        {
            // The ray reaches 100 units, and a hit is matched only by object name, so the
            // colliders must keep the names ContinueBoxBorder and NextBoxBorder.
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider.gameObject.name == "ContinueBoxBorder")
                {
                    audio.PlayOneShot(clickSound);
                    // Each tempCurrentLevel from 1 to 9 picks one scene name. Any other value
                    // requests no scene, yet loadNextLevel is still set below.
                    if (SavingManager.tempCurrentLevel == 1) cameraFader.CallLoadLevel("1. VT_TrainingFacilityA");
                    if (SavingManager.tempCurrentLevel == 2) cameraFader.CallLoadLevel("2. VT_Cells_A");
                    if (SavingManager.tempCurrentLevel == 3) cameraFader.CallLoadLevel("2. VT_Cells_B");
                    if (SavingManager.tempCurrentLevel == 4) cameraFader.CallLoadLevel("3. VT_Labs_A");
                    if (SavingManager.tempCurrentLevel == 5) cameraFader.CallLoadLevel("3. VT_Labs_B");
                    if (SavingManager.tempCurrentLevel == 6) cameraFader.CallLoadLevel("4. VT_CentralServers_A");
                    if (SavingManager.tempCurrentLevel == 7) cameraFader.CallLoadLevel("4. VT_CentralServers_B");
                    if (SavingManager.tempCurrentLevel == 8) cameraFader.CallLoadLevel("5. VT_Rooftops");
                    if (SavingManager.tempCurrentLevel == 9) cameraFader.CallLoadLevel("6. City_Slums");
                    CameraFader.loadNextLevel = true;
                }

                if (hit.collider.gameObject.name == "NextBoxBorder")
                {
                    audio.PlayOneShot(clickSound);
                    // Each log has its own chain, and only the chain matching tempLogNumber can
                    // act. Within a chain, else-if keeps one click to one page: without it, the
                    // a→b step would set subLog to "b" and the b→c step would fire in the same
                    // click. Each chain's last step swaps Next for Continue. After that subLog
                    // matches no step, so further Next hits do nothing.
                    if (SavingManager.tempLogNumber == 1 && subLog == "a")
                    {
                        log1a.SetActive(false);
                        log1b.SetActive(true);
                        subLog = "b";
                    }
                    else if (SavingManager.tempLogNumber == 1 && subLog == "b")
                    {
                        log1b.SetActive(false);
                        log1c.SetActive(true);
                        continueBox.SetActive(true);
                        nextBox.SetActive(false);
                        subLog = "c";
                    }

                    if (SavingManager.tempLogNumber == 2 && subLog == "a")
                    {
                        log2a.SetActive(false);
                        log2b.SetActive(true);
                        subLog = "b";
                    }
                    else if (SavingManager.tempLogNumber == 2 && subLog == "b")
                    {
                        log2b.SetActive(false);
                        log2c.SetActive(true);
                        continueBox.SetActive(true);
                        nextBox.SetActive(false);
                        subLog = "c";
                    }

                    if (SavingManager.tempLogNumber == 3 && subLog == "a")
                    {
                        log3a.SetActive(false);
                        log3b.SetActive(true);
                        subLog = "b";
                    }
                    else if (SavingManager.tempLogNumber == 3 && subLog == "b")
                    {
                        log3b.SetActive(false);
                        log3c.SetActive(true);
                        continueBox.SetActive(true);
                        nextBox.SetActive(false);
                        subLog = "c";
                    }

                    if (SavingManager.tempLogNumber == 4 && subLog == "a")
                    {
                        log4a.SetActive(false);
                        log4b.SetActive(true);
                        subLog = "b";
                    }
                    else if (SavingManager.tempLogNumber == 4 && subLog == "b")
                    {
                        // Only log 4 has a fourth page, so its "b" step does not swap in Continue
                        // yet.
                        log4b.SetActive(false);
                        log4c.SetActive(true);
                        subLog = "c";
                    }
                    else if (SavingManager.tempLogNumber == 4 && subLog == "c")
                    {
                        log4c.SetActive(false);
                        log4d.SetActive(true);
                        continueBox.SetActive(true);
                        nextBox.SetActive(false);
                        subLog = "d";
                    }

                    if (SavingManager.tempLogNumber == 5 && subLog == "a")
                    {
                        log5a.SetActive(false);
                        log5b.SetActive(true);
                        subLog = "b";
                    }
                    else if (SavingManager.tempLogNumber == 5 && subLog == "b")
                    {
                        log5b.SetActive(false);
                        log5c.SetActive(true);
                        continueBox.SetActive(true);
                        nextBox.SetActive(false);
                        subLog = "c";
                    }

                    if (SavingManager.tempLogNumber == 6 && subLog == "a")
                    {
                        log6a.SetActive(false);
                        log6b.SetActive(true);
                        subLog = "b";
                    }
                    else if (SavingManager.tempLogNumber == 6 && subLog == "b")
                    {
                        log6b.SetActive(false);
                        log6c.SetActive(true);
                        continueBox.SetActive(true);
                        nextBox.SetActive(false);
                        subLog = "c";
                    }
                }
            }
        }
    }
}
