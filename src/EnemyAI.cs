/*
 * Moves an enemy toward the player along A* paths refreshed every half second, applying horizontal
 * force toward the current waypoint in physics steps and facing the sprite the way it is pushed.
 */
using Pathfinding;
using UnityEngine;

public class EnemyAI : MonoBehaviour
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
        // Starts at once and repeats every 0.5 s; the string must match the method name.
        InvokeRepeating("UpdatePath", 0f, .5f);
    }

    void UpdatePath()
    {
        if (target != null &&seeker.IsDone())
            seeker.StartPath(rb.position, target.position, OnPathComplete);
    }
    void OnPathComplete(Path p)
    {
        if (!p.error)
        {
            path = p;
            // A new path restarts at its first waypoint; a failed one leaves the old path in use.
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

        float force = (path.vectorPath[currentWaypoint].x - rb.position.x)*speed *Time.deltaTime * rb.mass;

        rb.AddForce(new Vector2(force, 0f));

        float distance = Vector2.Distance(rb.position, path.vectorPath[currentWaypoint]);


        // The check uses full 2D distance with a 3-unit default, so a waypoint counts as reached
        // even if it sits above or below.
        if (distance < nextWaypointDistance)
        {
            currentWaypoint++;
        }

        
        if(force >= 0.01f)
        {
            zombie.localScale = new Vector3(-1f, 1f, 1f);
        }
        else if(force <= -0.01f)
        {
            zombie.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
