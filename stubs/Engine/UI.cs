// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): Text,
// Image, Button and the mesh a Graphic builds for its effects. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToList()) call(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
		public Vector2 delta;
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler { void OnDrop(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class VertexHelper
	{
		readonly List<UIVertex> vertices = new List<UIVertex>();
		readonly List<int> indices = new List<int>();

		public void Clear() { vertices.Clear(); indices.Clear(); }

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(indices.Select(i => vertices[i]));
		}

		public void AddUIVertexTriangleStream(List<UIVertex> stream)
		{
			foreach (UIVertex v in stream) { indices.Add(vertices.Count); vertices.Add(v); }
		}

		// Two triangles over four corners.
		internal void AddQuad(UIVertex[] corners)
		{
			int first = vertices.Count;
			vertices.AddRange(corners);
			indices.AddRange(new[] { 0, 1, 2, 2, 3, 0 }.Select(i => first + i));
		}
	}

	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		// The mesh of the last rebuild.
		public VertexHelper mesh;

		/// <summary>
		/// The mesh is rebuilt at once, inside this call, whereas Unity only marks the graphic
		/// dirty and rebuilds it at the next canvas update.
		/// </summary>
		public void SetVerticesDirty()
		{
			mesh = new VertexHelper();
			OnPopulateMesh(mesh);
			foreach (BaseMeshEffect effect in gameObject.components.OfType<BaseMeshEffect>()) effect.ModifyMesh(mesh);
		}

		protected virtual void OnPopulateMesh(VertexHelper vh) { }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class TextGenerator
	{
		public int fontSizeUsedForBestFit;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
		public bool resizeTextForBestFit;
		public int resizeTextMaxSize = 40;
		public TextGenerator cachedTextGenerator = new TextGenerator();

		// A quad per character, side by side on one line.
		protected override void OnPopulateMesh(VertexHelper vh)
		{
			for (int i = 0; i < text.Length; i++)
			{
				float left = i * fontSize, right = left + fontSize;
				vh.AddQuad(new[] { Corner(left, 0), Corner(left, fontSize), Corner(right, fontSize), Corner(right, 0) });
			}
		}

		UIVertex Corner(float x, float y) { return new UIVertex { position = new Vector3(x, y, 0), color = color }; }
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public Graphic graphic { get { return GetComponent<Graphic>(); } }
		public bool IsActive() { return isActiveAndEnabled; }
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
