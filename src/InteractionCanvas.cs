/*
 * Shows an interaction button while the player is inside this trigger; pressing it hides the
 * mobile controls and starts interaction on the IInteractObject found on this object or its
 * parents.
 */
using UnityEngine;

public class InteractionCanvas : MonoBehaviour 
{
    [SerializeField]
    private GameObject interactionButton;
    private bool canInteract;

    private void Awake()
    {
        interactionButton.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            canInteract = true;
            interactionButton.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "Player")
        {
            canInteract = false;
            interactionButton.SetActive(false);
        }
    }

    public void OnInteractPressed()
    {
        GeneralInputController.Instance.ActivateMobileControls(false);
        // GetComponentInParent checks this object first and then its ancestors.
        gameObject.GetComponentInParent<IInteractObject>().SetInteraction(true);
    }
}
