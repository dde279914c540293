/*
 * Moves a target object through a repeating loop of waypoints, given as offsets from this object's
 * position, pausing at each one. Update steps the target toward the current waypoint while canMove
 * is true. On arrival it clears canMove, advances the index with wrap-around and, unless
 * stopAfterFirstMove is set, turns movement back on after waypointWaitTime. Other scripts start or
 * stop it through canMove, EnableCanMove and DisableCanMove.
 */
using UnityEngine;
using System.Collections;

public class MoveBehavior : MonoBehaviour 
{
    [SerializeField]
    private GameObject target;
    [SerializeField]
    private Vector3[] waypoints;
    private Vector3[] waypointsPositions;
    [SerializeField]
    private float moveSpeed = 2.0f;
    [SerializeField]
    private float waypointWaitTime;
    [SerializeField]
    private float startDelay;
    [SerializeField]
    private bool stopAfterFirstMove;
    [HideInInspector]
    public int pressedButtonNumber;

    /// <summary>
    /// Starts at index 1, so the first move heads to the second waypoint; waypoints needs at least
    /// two entries for Update to index it.
    /// </summary>
    private int currentWaypoint = 1;

    public bool canMove = true;

    void Start ()
    {
        // Calculate waypoint positions
        waypointsPositions = new Vector3[waypoints.Length];

        for(int i = 0; i < waypoints.Length; i++)
        {
            // Positions are fixed at Start, so moving this object later does not move the path;
            // offset (0, 3, 0) from (5, 0, 0) gives (5, 3, 0).
            waypointsPositions[i] = transform.position + waypoints[i];
        }

        // A positive startDelay holds the target still and turns on movement after that many
        // seconds, whatever canMove was set to in the Inspector.
        if(startDelay > 0)
        {
            canMove = false;
            Invoke("EnableCanMove", startDelay);
        }
    }
	
	void Update ()
    {
        // Within 0.1 units counts as arrived; MoveTowards never overshoots, so the target ends up
        // exactly on the point.
        if(Vector3.Distance(target.transform.position, waypointsPositions[currentWaypoint]) > 0.1f && canMove)
        {
            target.transform.position = Vector3.MoveTowards(target.transform.position, waypointsPositions[currentWaypoint], moveSpeed * Time.deltaTime);
        }
        else if (Vector3.Distance(target.transform.position, waypointsPositions[currentWaypoint]) <= 0.1f)
        {
            canMove = false;
            // With three waypoints the index goes 1, 2, 0, 1 and so on; the next frame is far from
            // the new waypoint, so arrival is handled once.
            currentWaypoint = (currentWaypoint + 1) % waypointsPositions.Length;

            if (!stopAfterFirstMove)
            {
                Invoke("EnableCanMove", waypointWaitTime);
            }
        }
    }

    private IEnumerator EnableCoroutine()
    {
        // Waits waypointWaitTime, then advances the index and turns movement on.
        yield return new WaitForSeconds(waypointWaitTime);
        
        currentWaypoint = (currentWaypoint + 1) % waypointsPositions.Length;
        canMove = true;
    }

    public void EnableCanMove()
    {
        canMove = true;
    }

    public void DisableCanMove()
    {
        // Cancels any pending EnableCanMove so that an earlier scheduled call cannot undo this
        // stop.
        CancelInvoke("EnableCanMove");
        canMove = false;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Calculate waypoint positions
        for (int i = 0; i < waypoints.Length; i++)
        { 
            // Spheres are drawn relative to the current position, so in play mode they follow this
            // object while the target keeps the path fixed at Start.
            Gizmos.DrawSphere(transform.position + waypoints[i], 0.1f);
        }

    }
}
