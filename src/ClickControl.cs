/*
 * Turns left mouse clicks into interactions. While enabled, it raycasts from the main camera
 * through the cursor and acts on the nearest hit by its tag: items are hidden and added to the
 * inventory, cases and drawers are flagged for CaseControl, and numpads get Interact called. Other
 * scripts switch clicking on or off through IsClickActive, as ClickStateController does from
 * trigger enter and exit.
 */
using UnityEngine;

public class ClickControl : MonoBehaviour
{
    private static ClickControl instance;

    private bool isClickActive;
    /// <summary>
    /// Finds the first ClickControl in the scene on first access and caches it until the setter
    /// assigns another.
    /// </summary>
    public static ClickControl Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<ClickControl>();
            }
            return instance;
        }

        set { instance = value; }
    }

    public bool IsClickActive { get => isClickActive; set => isClickActive = value; }

    public LayerMask layer;

    // Start is called before the first frame update
    void Start()
    {
        // Clicking starts enabled, and triggers may turn it off later.
        isClickActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isClickActive == true)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Skips the click when no camera is tagged MainCamera.
                if (!Camera.main)
                    return;

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Considers hits within 100 units on the given layers only, and handles the nearest once.
                RaycastHit[] hits = Physics.RaycastAll(ray, 100, layer);

                // Runs at most one handled pass, because the break below exits after the first hit
                // is processed; with no hits nothing happens.
                for (int i = 0; i < hits.Length; i++)
                {
                    RaycastHit hit = hits[i];

                    // Overwrites the array element with a single raycast along the same ray, so
                    // the hit acted on is the closest one.
                    bool rayCastActive = Physics.Raycast(ray, out hit, 100, layer);

                    if (rayCastActive && hit.collider != null)
                    {
                        print(LayerMask.LayerToName(hit.transform.gameObject.layer) + " : - : " + hit.transform.name);
                        if (hit.transform.tag == "item")
                        {
                            hit.transform.gameObject.SetActive(false);
                            hit.transform.gameObject.GetComponent<InventoryItem>().addObj();
                            print("Inventory ekleme yapılacak..");
                        }
                        else if (hit.transform.tag == "case")
                        {
                            // Case clicks go to the static CaseControl instance, whereas drawerUp
                            // clicks set the flag on the CaseControl of the hit object itself.
                            CaseControl.Instance.IsClicked = true;
                        }
                        else if (hit.transform.tag == "drawerUp")
                        {
                            hit.transform.GetComponent<CaseControl>().IsClicked = true;
                        }
                        else if (hit.transform.tag == "InteractObject")
                        {
                            // InteractObject hits without an FPH_NumPad_Interactor component are
                            // ignored.
                            if (hit.transform.GetComponent<FPH_NumPad_Interactor>())
                            {
                                hit.transform.GetComponent<FPH_NumPad_Interactor>().Interact();
                            }
                        }
                        break;
                    }
                }
            }
        }
    }
}
