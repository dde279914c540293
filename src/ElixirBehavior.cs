/*
 * Applies an elixir's effect when the player touches it. Grow and shrink scale the player over
 * transitionTime and back after effectTime, while death calls CrowController.Death. On pickup,
 * every direct child of this object's parent, this one included, is hidden, stops colliding and is
 * frozen, then restored after effectTime, so the group cannot be used while an effect runs. The
 * scaling coroutine shares its timer and destinationScale fields with the later return to default.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ElixirBehavior : MonoBehaviour
{
    public enum ElixirType { Grow, Shrink, Death, None }

    public ElixirType elixirType = ElixirType.None;
    [SerializeField]
    private float effectTime = 10.0f;
    [SerializeField]
    private float transitionTime = 2.0f;
    
    private GameObject player;
    private List<Transform> elixirs;
    private Vector3 defaultScale;
    private Vector3 destinationScale;
    private float timer;
    private AudioSource audioSource;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        elixirs = new List<Transform>();

        // GetComponentsInChildren also returns the parent and deeper descendants, so the check
        // below keeps only the parent's direct children.
        Transform[] childElixirs = transform.parent.GetComponentsInChildren<Transform>();

        for (int i = 0; i < childElixirs.Length; i++)
        {
            if (childElixirs[i].parent == transform.parent)
            {
                elixirs.Add(childElixirs[i]);
            }
        }

        // Grow and shrink work only while the player is exactly at this load-time scale, so an
        // elixir taken during another effect does not add to it.
        defaultScale = player.transform.localScale;

        if (GetComponent<AudioSource>())
        {
            audioSource = GetComponent<AudioSource>();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            DisableElixirs();
            Invoke("EnableElixirs", effectTime);

            if(audioSource != null)
            {
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().Play();
            }
            
            if (elixirType == ElixirType.Grow && player.transform.localScale == defaultScale)
            {
                // A default scale of (1, 1, 1) grows to (2.5, 2.5, 2.5); shrink at 0.4 gives (0.4,
                // 0.4, 0.4).
                destinationScale = player.transform.localScale * 2.5f;
                StartCoroutine(ScaleCoroutine());
                Invoke("ReturnPlayerToDefault", effectTime);
            }
            else if (elixirType == ElixirType.Shrink && player.transform.localScale == defaultScale)
            {
                destinationScale = player.transform.localScale * 0.4f;
                StartCoroutine(ScaleCoroutine());
                Invoke("ReturnPlayerToDefault", effectTime);
            }
            else if(elixirType == ElixirType.Death)
            {
                player.GetComponent<CrowController>().Death();
            }
        }
    }

    private IEnumerator ScaleCoroutine()
    {
        // Each frame lerps from the current scale toward the target by timer / transitionTime, so
        // steps grow as time passes; with transitionTime 2 and one second elapsed, the scale moves
        // halfway from where it is.
        while (timer < transitionTime)
        {
            player.transform.localScale = Vector3.LerpUnclamped(player.transform.localScale, destinationScale, timer / transitionTime);
            timer += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Resets timer for the next run and snaps to the exact target in case the last lerp
        // stopped short.
        timer = 0.0f;
        player.transform.localScale = destinationScale;
        yield return null;
    }

    private void ReturnPlayerToDefault()
    {
        // Runs effectTime seconds after pickup: with effectTime 10 and transitionTime 2, the
        // player reaches full size at about 2 seconds and starts returning at 10.
        destinationScale = defaultScale;
        StartCoroutine(ScaleCoroutine());
    }

    private void DisableElixirs()
    {
        for (int i = 0; i < elixirs.Count; i++)
        {
            // GetComponent returns null for a missing component, so every child in the group needs
            // a MeshRenderer, BoxCollider, SphereCollider and Rigidbody.
            elixirs[i].GetComponent<MeshRenderer>().enabled = false;
            elixirs[i].GetComponent<BoxCollider>().enabled = false;
            elixirs[i].GetComponent<SphereCollider>().enabled = false;

            // FreezeAll keeps the hidden elixir in place, and EnableElixirs clears every
            // constraint again.
            elixirs[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
    }

    private void EnableElixirs()
    {
        for (int i = 0; i < elixirs.Count; i++)
        {
            elixirs[i].GetComponent<MeshRenderer>().enabled = true;
            elixirs[i].GetComponent<BoxCollider>().enabled = true;
            elixirs[i].GetComponent<SphereCollider>().enabled = true;

            elixirs[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }
}
