/*
 * Shows framePass only while the mouse button is held down on this object's collider.
 */
using UnityEngine;

public class ChangeImageFramePass : MonoBehaviour
{
    public GameObject framePass;
    void OnMouseDown()
    {
        framePass.SetActive(true);
    }

    void OnMouseUp()
    {
        framePass.SetActive(false);
    }
}
