/*
 * Outline effect for UI graphics that draws four black copies of the mesh, offset diagonally by
 * effectDistance, behind the original.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/LyOutline", 15)]
    public class LyOutLine : Shadow
    {
        protected LyOutLine()
        { }

        public override void ModifyMesh(VertexHelper vh)
        {
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);

            // When inactive it returns before touching vh, so the mesh stays unchanged.
            if (!this.IsActive())
                return;


            int start = 0;

            int end = verts.Count;
            // Each call turns the vertices [start, end) into a black offset copy and appends the
            // unshifted ones, so the original is always the last block and is drawn on top. One
            // 6-vertex quad grows to 30 vertices.
            ApplyShadowZeroAlloc(verts, Color.black, start, verts.Count,  effectDistance.x,  effectDistance.y);
            start = end;
            end = verts.Count;

            ApplyShadowZeroAlloc(verts, Color.black, start, verts.Count,  effectDistance.x, -effectDistance.y);
            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, Color.black, start, verts.Count, -effectDistance.x,  effectDistance.y);
            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, Color.black, start, verts.Count, -effectDistance.x, -effectDistance.y);

            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
