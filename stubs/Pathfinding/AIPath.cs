// Stand-in for the A* Pathfinding package's AIPath: it heads straight for its destination at
// maxSpeed (no graph, no obstacles) and reports that velocity as desiredVelocity.
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public float maxSpeed = 1f;
        public float endReachedDistance = 0.2f;
        public Vector3 destination;

        public Vector3 desiredVelocity
        {
            get
            {
                Vector3 d = destination - transform.position;
                d.z = 0;
                return d.magnitude <= endReachedDistance ? Vector3.zero : d.normalized * maxSpeed;
            }
        }

        void Update() => transform.position += desiredVelocity * Time.deltaTime;
    }
}
