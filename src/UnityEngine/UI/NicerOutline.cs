/*
 * A UI mesh effect that outlines a graphic by drawing eight offset copies of its triangles in the
 * effect color: four diagonal and four along a single axis. ModifyMesh reads the vertex stream,
 * ModifyVertices scales the offset for best-fit Text and runs ApplyShadow eight times, and the
 * result replaces the mesh. The original vertices come last, so they draw on top. Each property
 * setter marks the graphic's vertices dirty so the mesh is rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Nicer Outline")]
    public class NicerOutline : BaseMeshEffect
    {
        [SerializeField]
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        [SerializeField]
        private Vector2 m_EffectDistance = new Vector2(1f, -1f);

        [SerializeField]
        private bool m_UseGraphicAlpha = true;

        /// <summary>
        /// Color for the effect
        /// </summary>
        public Color effectColor
        {
            get
            {
                return m_EffectColor;
            }
            set
            {
                m_EffectColor = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        /// <summary>
        /// How far is the shadow from the graphic
        /// </summary>
        public Vector2 effectDistance
        {
            get
            {
                return m_EffectDistance;
            }
            set
            {
                // Each axis is clamped to ±600, so setting (800, -900) stores (600, -600).
                if (value.x > 600)
                    value.x = 600;
                if (value.x < -600)
                    value.x = -600;

                if (value.y > 600)
                    value.y = 600;
                if (value.y < -600)
                    value.y = -600;

                // An unchanged value returns early and does not trigger a mesh rebuild.
                if (m_EffectDistance == value)
                    return;

                m_EffectDistance = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        /// <summary>
        /// Should the shadow inherit the alpha from the graphic?
        /// </summary>
        public bool useGraphicAlpha
        {
            get
            {
                return m_UseGraphicAlpha;
            }
            set
            {
                m_UseGraphicAlpha = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            UIVertex vt;

            // Reserves room for one more copy of the whole list before the loop adds to it.
            var neededCpacity = verts.Count * 2;
            if (verts.Capacity < neededCpacity)
                verts.Capacity = neededCpacity;

            for (int i = start; i < end; ++i)
            {
                vt = verts[i];
                // The unshifted copy goes to the end, and slot i is then overwritten with the
                // shifted, recolored vertex.
                verts.Add(vt);

                Vector3 v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;
                var newColor = color;
                if (m_UseGraphicAlpha)
                    newColor.a = (byte)((newColor.a * verts[i].color.a) / 255);
                vt.color = newColor;
                verts[i] = vt;
            }
        }

        public override void ModifyMesh(VertexHelper vertexHelper)
        {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();
            vertexHelper.GetUIVertexStream(verts);

            ModifyVertices(verts);

            vertexHelper.Clear();
            vertexHelper.AddUIVertexTriangleStream(verts);
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;

            // With best fit, the offset shrinks in proportion to the font size Text actually used:
            // 20 against a max of 41 gives 20 / 40 = 0.5, so (1, -1) becomes (0.5, -0.5).
            Text text = GetComponent<Text>();
            float scale = 1;
            if (text && text.resizeTextForBestFit)
            {
                scale = (float)text.cachedTextGenerator.fontSizeUsedForBestFit / (text.resizeTextMaxSize - 1);
            }

            float x = effectDistance.x * scale;
            float y = effectDistance.y * scale;

            // Each pass turns the unshifted copy that the previous pass appended into a shadow and
            // appends it again, so eight passes give nine times the original vertex count. The
            // original stays last in draw order. Each call passes verts.Count as its end.
            int start = 0;
            int end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, x, y);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, x, -y);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -x, y);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -x, -y);

            start = end;
            end = verts.Count;
            // The last four passes shift along a single axis, which fills the sides between the
            // diagonal corners.
            ApplyShadow(verts, effectColor, start, verts.Count, x, 0);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -x, 0);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, 0, y);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, 0, -y);
        }

    }
}
