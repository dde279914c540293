/*
 * Plays a case's opening animation once the player is inside its trigger after it was clicked,
 * then disables every BoxCollider on the object so the opening cannot happen again.
 */
using UnityEngine;

public class CaseControl : MonoBehaviour
{
    /// <summary>
    /// Each instance's Awake overwrites this, so with several CaseControl objects only the last one
    /// awoken is reachable here.
    /// </summary>
    public static CaseControl Instance;
    public bool IsClicked = false;

    public LayerMask layer;

    void Awake()
    {
        Instance = this;
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player" && IsClicked == true)
        {
            gameObject.GetComponent<Animator>().SetBool("play", true);
            IsClicked = false;
            BoxCollider[] cols = GetComponents<BoxCollider>();
            foreach (BoxCollider col in cols)
            {
                col.enabled = false;
            }
        }
    }

}
