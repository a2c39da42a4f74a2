using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a UI graphic's vertices from a start colour to an end colour, top to bottom or left to right.
/// </summary>
public class C_Gradient : BaseMeshEffect
{
    public Color startColor = Color.white;
    public Color endColor = Color.white;
    public GradientDir dir = GradientDir.Vertical;

    public void SetBaseInfo(Color start, Color end, GradientDir dir)
    {
        startColor = start;
        endColor = end;
        this.dir = dir;
        if (graphic != null)
            graphic.SetVerticesDirty();
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;
        List<UIVertex> verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
        if (verts.Count == 0)
            return;
        float min = float.MaxValue, max = float.MinValue;
        foreach (UIVertex v in verts)
        {
            float p = dir == GradientDir.Vertical ? v.position.y : v.position.x;
            min = Mathf.Min(min, p);
            max = Mathf.Max(max, p);
        }
        for (int i = 0; i < verts.Count; i++)
        {
            UIVertex v = verts[i];
            float p = dir == GradientDir.Vertical ? v.position.y : v.position.x;
            float t = max > min ? (p - min) / (max - min) : 0f;
            // Vertical runs from the top (start) down; horizontal from the left (start).
            v.color = Color.Lerp(startColor, endColor, dir == GradientDir.Vertical ? 1f - t : t);
            verts[i] = v;
        }
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }
}
