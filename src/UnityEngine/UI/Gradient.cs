using UnityEngine;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Convert Text's typical solid color rendering to Gradient rendering.
    /// To use, attach Gradient to Text via, Inspector > Add Component > UI > Effect > Gradient,
    /// </summary>
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseMeshEffect
    {
        [SerializeField]
        private Color topColor = Color.white;
        [SerializeField]
        private Color bottomColor = Color.black;

        /// <summary>
        /// Called by Unity when the Vertex data changes.
        /// </summary>
        /// <param name="vertexHelper">
        /// Utility class for manipulating, creating, and supplying vertex data to a UIMesh.
        /// </param>
        public override void ModifyMesh(VertexHelper vertexHelper)
        {
            if (!IsActive())
            {
                return;
            }
            // Vertices are read as a triangle stream, edited in place and written back; Clear must
            // come before re-adding or the old geometry would stay.
            List<UIVertex> verts = new List<UIVertex>();
            vertexHelper.GetUIVertexStream(verts);
            ModifyVertices(verts);
            vertexHelper.Clear();
            vertexHelper.AddUIVertexTriangleStream(verts);
        }

        public void ModifyVertices(List<UIVertex> vertexList)
        {
            // An empty list returns early because the first vertex seeds the min and max below.
            if (!IsActive() || vertexList.Count == 0)
            {
                return;
            }
            int count = vertexList.Count;
            float bottomY;
            bottomY = vertexList[0].position.y;
            float topY;
            topY = vertexList[0].position.y;

            for (int i = 1; i < count; i++)
            {
                float y = vertexList[i].position.y;
                // The else-if is sound because both bounds start at the first vertex, so a later y
                // cannot be both above the top and below the bottom.
                if (y > topY)
                {
                    topY = y;
                }
                else if (y < bottomY)
                {
                    bottomY = y;
                }
            }

            // A flat mesh gives a height of zero, and the division below then yields NaN or
            // infinity for the lerp factor.
            float uiElementHeight = topY - bottomY;

            for (int i = 0; i < count; i++)
            {
                UIVertex uiVertex = vertexList[i];
                // The gradient multiplies the existing vertex colour, so a text colour of white
                // shows the gradient exactly. Example: bottom at y 0 and top at y 20 put a vertex
                // at y 5 a quarter of the way from bottomColor to topColor.
                uiVertex.color = uiVertex.color * Color.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / (uiElementHeight));
                vertexList[i] = uiVertex;
            }
        }
    }
}
