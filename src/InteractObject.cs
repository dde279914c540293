using UnityEngine;

/// <summary>
/// On the numpad object (tag "InteractObject"), parent of its InteractionCanvas. The interact
/// button starts what a click on it starts in ClickControl.
/// </summary>
public class InteractObject : MonoBehaviour, IInteractObject
{
    public void SetInteraction(bool isInteracting)
    {
        if (isInteracting)
        {
            GetComponent<FPH_NumPad_Interactor>().Interact();
        }
    }
}
