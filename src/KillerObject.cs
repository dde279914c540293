/*
 * Kills the player through CrowController.Death on any physical collision with an object tagged
 * Player.
 */
using UnityEngine;

public class KillerObject : MonoBehaviour
{

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<CrowController>().Death();
        }
    }
}
