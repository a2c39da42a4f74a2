/*
 * On Start, builds a 3D Bézier path through the waypoint transforms, closed or open as closedLoop
 * says, and gives it to the required PathCreator on the same object. An empty waypoints array
 * leaves the path unchanged.
 */
using UnityEngine;

namespace PathCreation.Examples
{
    /// <summary>
    /// 根据路径点生成路径
    /// </summary>
    [RequireComponent(typeof(PathCreator))]
    public class GeneratePathExample : MonoBehaviour
    {
        public bool closedLoop = true;
        public Transform[] waypoints;

        void Start()
        {
            if (waypoints.Length > 0)
            {
                BezierPath bezierPath = new BezierPath(waypoints, closedLoop, PathSpace.xyz);
                GetComponent<PathCreator>().bezierPath = bezierPath;
            }
        }
    }
}
