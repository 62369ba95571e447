// Stand-in for UnityEngine.UI's mesh effects (Shadow) and the VertexHelper they edit.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<UIVertex> triangles = new List<UIVertex>();

        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(triangles); }
        public void Clear() { triangles.Clear(); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { triangles.AddRange(verts); }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);

        public override void ModifyMesh(VertexHelper vh) { }

        /// <summary>Adds a copy of verts[start, end) moved by (x, y) in the given colour.</summary>
        protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            for (int i = start; i < end; i++)
            {
                var v = verts[i];
                v.position += new Vector3(x, y, 0f);
                v.color = color;
                verts.Add(v);
            }
        }
    }
}
