// Stand-in for Path Creator (Sebastian Lague): a Bezier path through waypoints, held by the PathCreator component.
using System.Collections.Generic;
using UnityEngine;

namespace PathCreation
{
    public enum PathSpace
    {
        xyz,
        xy,
        xz
    }

    public class BezierPath
    {
        // Anchor, control, control, anchor, ... (and two closing controls when closed).
        readonly List<Vector3> points = new List<Vector3>();
        readonly bool isClosed;
        readonly PathSpace space;

        /// <summary>A smooth path through the transforms' positions, flattened to the given space.</summary>
        public BezierPath(IEnumerable<Transform> transforms, bool isClosed = false, PathSpace space = PathSpace.xy)
        {
            this.isClosed = isClosed;
            this.space = space;
            var anchors = new List<Vector3>();
            foreach (Transform t in transforms)
            {
                anchors.Add(Flatten(t.position));
            }
            for (int i = 0; i < anchors.Count; i++)
            {
                if (i > 0)
                {
                    AddControls(anchors, i - 1, i);
                }
                points.Add(anchors[i]);
            }
            if (isClosed && anchors.Count > 1)
            {
                AddControls(anchors, anchors.Count - 1, 0);
            }
        }

        Vector3 Flatten(Vector3 p)
        {
            if (space == PathSpace.xy)
            {
                return new Vector3(p.x, p.y, 0);
            }
            if (space == PathSpace.xz)
            {
                return new Vector3(p.x, 0, p.z);
            }
            return p;
        }

        // Controls a third of the way along the neighbours' tangents (auto-set smooth controls).
        void AddControls(List<Vector3> anchors, int a, int b)
        {
            points.Add(anchors[a] + Tangent(anchors, a) * (Vector3.Distance(anchors[a], anchors[b]) / 3f));
            points.Add(anchors[b] - Tangent(anchors, b) * (Vector3.Distance(anchors[a], anchors[b]) / 3f));
        }

        Vector3 Tangent(List<Vector3> anchors, int i)
        {
            int n = anchors.Count;
            Vector3 prev = i > 0 ? anchors[i - 1] : (isClosed ? anchors[n - 1] : anchors[i]);
            Vector3 next = i < n - 1 ? anchors[i + 1] : (isClosed ? anchors[0] : anchors[i]);
            Vector3 dir = next - prev;
            return dir.sqrMagnitude > 0 ? dir.normalized : Vector3.zero;
        }
    }

    public class VertexPath
    {
    }

    public class PathCreator : MonoBehaviour
    {
        [SerializeField] BezierPath path;

        public BezierPath bezierPath
        {
            get { return path; }
            set { path = value; }
        }
    }
}
