/*
 * Reports player contact to the FloorButtonPuzzle on its parent and swaps its surface material
 * when the puzzle marks it pressed or released.
 */
using UnityEngine;

public class FloorButton : MonoBehaviour
{
    [HideInInspector]
    public bool isPressed;
    [SerializeField]
    private GameObject floorButtonFurface;
    [SerializeField]
    private Material pressedSurfaceMat;
    private Material firstSurfaceMat;

    private void Awake()
    {
        // Reading .material gives this renderer its own material instance, which is kept to
        // restore the unpressed look.
        firstSurfaceMat = floorButtonFurface.GetComponent<MeshRenderer>().material;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The button does not change its own state; the parent puzzle decides and calls
            // SetPressed.
            transform.parent.GetComponent<FloorButtonPuzzle>().InformParent(gameObject);
        }
    }

    public void SetPressed(bool value)
    {
        isPressed = value;

        if (value)
        {
            floorButtonFurface.GetComponent<MeshRenderer>().material = pressedSurfaceMat;
        }
        else
        {
            floorButtonFurface.GetComponent<MeshRenderer>().material = firstSurfaceMat;
        }
    }
}
