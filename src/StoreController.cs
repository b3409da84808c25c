/*
 * Shows a timed prompt object and shrinks a bar as its timer runs down. A click on the object
 * named "ControllerYes" turns on the store through PauseMenu, and a click on "ControllerNo"
 * dismisses it. The static ControllerOn is the shared switch, so any code that sets it true shows
 * the prompt. Outside the prologue, the prompt opens on its own at most once, about five seconds
 * after wave numbers above 1 start being seen.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
    public GameObject Controller;
    public GameObject Bar;
    public bool Prologue;

    public static bool ControllerOn;
    /// <summary>
    /// Counts down from 8 while the prompt shows, and resets to 8 whenever it is hidden.
    /// </summary>
    float Timer = 8f;
    float BeginTimer;
    bool BeginStore;

    void Update()
    {
        // The bar's x scale is Timer/5: 1.6 when the prompt opens, 1 at five seconds left, 0 at
        // expiry.
        float width = Timer / 5;
        Vector3 scale = Bar.transform.localScale; scale.x = width; Bar.transform.localScale = scale;

        if (ControllerOn)
        {
            Timer -= Time.deltaTime;
            Controller.SetActive(true);
        }
        else
        {
            Controller.SetActive(false);
            Timer = 8;
        }

        if (Timer < 0)
        {
            ControllerOn = false;
        }

        if (!Prologue)
        {
            // If any frame sees wave 1 or lower first, BeginStore is set and the automatic opening
            // never happens for this component. Otherwise BeginTimer adds up frame time until it
            // passes 5.
            if (WaveManager.CurrentWave > 1)
            {
                if (BeginTimer > 5 && ! BeginStore)
                {
                    ControllerOn = true;
                    BeginStore = true;
                }
                else
                {
                    BeginTimer += Time.deltaTime;
                }
            }
            else
            {
                BeginStore = true;
            }
        }

        // A "Shoot" press casts from the mouse up to 200 units, and the hit object's name alone
        // decides the answer.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        if (Input.GetButtonDown("Shoot"))
        {
            if (Physics.Raycast(ray, out hit, 200))
            {
                if (hit.collider.gameObject.name == "ControllerYes")
                {
                    PauseMenu.StoreOn = true;
                    ControllerOn = false;
                }
                else if (hit.collider.gameObject.name == "ControllerNo")
                {
                    ControllerOn = false;
                }
            }
               
        }
    }
}
