// Stand-in for the A* Pathfinding package (namespace Pathfinding). No graph is scanned here, so a
// path is the straight run from start to end, handed to the callback at once.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();
    }

    public class Seeker : Component
    {
        // The search ends within StartPath, so the seeker is never busy between calls.
        public bool IsDone() => true;

        public void StartPath(Vector3 start, Vector3 end, OnPathDelegate callback) =>
            callback(new Path { vectorPath = { start, end } });
    }
}
