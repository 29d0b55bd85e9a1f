/*
 * Steers the boss toward the player with A* paths: UpdatePath asks the Seeker for a route twice a
 * second, OnPathComplete stores it, and FixedUpdate pushes the body along its waypoints and turns
 * the sprite the way it moves.
 */
using Pathfinding;
using UnityEngine;

public class BossAI : MonoBehaviour
{
    public float speed = 200f;
    public float nextWaypointDistance = 3f;
    public Transform target;
    public Transform zombie;

    Path path;
    int currentWaypoint = 0;
    bool reachedEndOfPath = false;
    Seeker seeker;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        target = FindObjectOfType<Player>().transform;
        seeker = GetComponent<Seeker>();
        rb = GetComponent<Rigidbody2D>();
        InvokeRepeating("UpdatePath", 0f, .5f);
    }

    void UpdatePath()
    {
        // IsDone keeps a new request from starting while one is still being computed.
        if (target != null &&seeker.IsDone())
            seeker.StartPath(rb.position, target.position, OnPathComplete);
    }
    void OnPathComplete(Path p)
    {
        if (!p.error)
        {
            path = p;
            currentWaypoint = 0;
        }
    }
    void FixedUpdate()
    {
        if (path == null)
            return;

        if (currentWaypoint >= path.vectorPath.Count)
        {
            reachedEndOfPath = true;
            return;
        }
        else
        {
            reachedEndOfPath = false;
        }

        // Only the x gap is used, so the push grows with distance: a waypoint 2 units right, speed
        // 200, a step of 0.02 and mass 1 give a force of 8.
        float force = (path.vectorPath[currentWaypoint].x - rb.position.x)*speed *Time.deltaTime * rb.mass;

        rb.AddForce(new Vector2(force, 0f));

        float distance = Vector2.Distance(rb.position, path.vectorPath[currentWaypoint]);


        if (distance < nextWaypointDistance)
        {
            currentWaypoint++;
        }

        
        // The 0.01 dead zone keeps the last facing when the push is near zero.
        if(force >= 0.01f)
        {
            zombie.localScale = new Vector3(-1.7f, 1.7f, 1.7f);
        }
        else if(force <= -0.01f)
        {
            zombie.localScale = new Vector3(1.7f, 1.7f, 1.7f);
        }
    }
}
