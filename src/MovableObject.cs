/*
 * Lets an object be knocked loose only by an enlarged player. While a player larger than its
 * starting scale is inside the trigger, it removes its BoxCollider and unfreezes all child
 * rigidbodies. A player at normal size or smaller sees only a hint image.
 */
using UnityEngine;

public class MovableObject : MonoBehaviour 
{
    [SerializeField]
    private GameObject hintImage;

    private Vector3 playerFirstScale;
    private Rigidbody  _Rigidbody;
    private float firstMass;
    private Vector3 firstPosition;
    private Rigidbody[] childObjects;

    private void Awake()
    {
        // The player's scale at load is the reference, and only its x component is compared later.
        playerFirstScale = GameObject.FindGameObjectWithTag("Player").transform.localScale;
        hintImage.SetActive(false);
        // Children stay frozen until they are released; a Rigidbody on this object itself is not
        // included.
        childObjects = transform.GetComponentsInJustChildren<Rigidbody>();
        for (int i = 0; i < childObjects.Length; i++)
        {
            childObjects[i].constraints = RigidbodyConstraints.FreezeAll;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (other.transform.localScale.x > playerFirstScale.x)
            {
                // After the player grows from x 1 to 2.5, this removes the first BoxCollider here
                // and lets the children fall under physics.
                Destroy(transform.GetComponent<BoxCollider>());
                for (int i = 0; i < childObjects.Length; i++)
                {
                    childObjects[i].constraints = RigidbodyConstraints.None;
                }
                hintImage.SetActive(false);
            }
        }

        if (other.tag == "Player")
        {
            // At or below the starting scale, the hint stays visible while the player remains
            // inside; leaving the trigger hides it.
            if (other.transform.localScale.x <= playerFirstScale.x)
            {
                hintImage.SetActive(true);
            }
        }
    }

    private void OnTriggerExit (Collider other)
    {
        if (other.tag == "Player")
        {
            hintImage.SetActive(false);
        }
    }
}
