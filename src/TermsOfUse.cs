/*
 * Gates the game behind a one-time terms screen. A stored AcceptedTerms flag sends the player
 * straight to the 0. Logo scene. Otherwise the screen switches to the last listed resolution in
 * fullscreen and waits for a click. Accept saves the flag, and the next Update then loads the logo
 * scene; Decline quits.
 */
using UnityEngine;

[System.Serializable]
public class TermsOfUse : MonoBehaviour
{
    private bool acceptedTerms;

    private int numOfResolutions;

    private int currentResolution;

    private object Res;

    public virtual void Awake()
    {
        // Without the key, acceptedTerms stays false.
        if (PlayerPrefs.HasKey("AcceptedTerms"))
        {
            acceptedTerms = PlayerPrefsX.GetBool("AcceptedTerms");
        }

        if (acceptedTerms)
        {
            Application.LoadLevel("0. Logo");
        }
        else
        {
            Reresolution();
        }

        Screen.showCursor = true;
    }

    public virtual void Update()
    {
        if (acceptedTerms)
        {
            Application.LoadLevel("0. Logo");
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = default(RaycastHit);
        if (Input.GetButtonDown("Shoot"))
        {
            if (Physics.Raycast(ray, out hit, 200))
            {
                if (hit.collider.gameObject.name == "Accept")
                {
                    acceptedTerms = true;
                    PlayerPrefsX.SetBool("AcceptedTerms", acceptedTerms);
                }
                else
                {
                    if (hit.collider.gameObject.name == "Decline")
                    {
                        Application.Quit();
                    }
                }
            }
        }
    }

    public virtual void Reresolution()
    {
        Resolution[] resolutions = Screen.resolutions;
        // This count equals resolutions.Length.
        foreach (Resolution resolution in resolutions)
        {
            numOfResolutions++;
        }

        Res = resolutions;
        // Last index of the list, so the final listed mode is applied fullscreen.
        currentResolution = numOfResolutions - 1;

        Screen.SetResolution(((Resolution[])Res)[currentResolution].width, ((Resolution[])Res)[currentResolution].height, true);
    }
}
