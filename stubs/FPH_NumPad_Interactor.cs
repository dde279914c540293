// Stand-in for the numpad asset's interactor, written from its caller here (ClickControl): Interact
// opens the numpad, which only sets a flag the host can read and prints a line.
using UnityEngine;

public class FPH_NumPad_Interactor : MonoBehaviour
{
    public bool IsOpen;

    public void Interact()
    {
        IsOpen = true;
        print("Numpad opened: " + name);
    }
}
