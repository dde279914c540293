/*
 * Enables ClickControl clicking while the player is inside this trigger and disables it when the
 * player leaves, through the shared ClickControl instance.
 */
using UnityEngine;

public class ClickStateController : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ClickControl.Instance.IsClickActive = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            ClickControl.Instance.IsClickActive = false;
        }
    }
}
