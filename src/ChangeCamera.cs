/*
 * Moves the main camera to a chosen anchor when the player enters this trigger, making it a child
 * of CamPosition with zero local offset and rotation so it sits exactly on the anchor.
 */
using UnityEngine;

public class ChangeCamera : MonoBehaviour
{
    public Transform CamPosition;

    // Start is called before the first frame update
    void Start()
    {
        // Resets the camera onto whatever parent it already has at start.
        Camera.main.transform.localPosition = Vector3.zero;
        Camera.main.transform.localEulerAngles = Vector3.zero;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Camera.main.transform.SetParent(CamPosition);
            Camera.main.transform.localPosition = Vector3.zero;
            Camera.main.transform.localEulerAngles = Vector3.zero;
        }
    }

}
