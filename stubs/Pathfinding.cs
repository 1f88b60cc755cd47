// Stand-in for the A* Pathfinding Project's AIPath: a small working replacement. It steers
// straight at its target (the object named "player" unless the scene sets one), at maxSpeed;
// the game's enemy scripts read desiredVelocity and move themselves.
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public float maxSpeed = 1;
        public Transform target;

        public Vector3 desiredVelocity
        {
            get
            {
                Transform t = target ? target : GameObject.Find("player")?.transform;
                if (t == null) return Vector3.zero;
                return (t.position - transform.position).normalized * maxSpeed;
            }
        }
    }
}
