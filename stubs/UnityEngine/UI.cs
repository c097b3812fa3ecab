// Stand-in for Unity's UI package (UnityEngine.UI): Text, Slider, Image and the mesh-effect types.
// Nothing is drawn; each keeps its values.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>The vertices of a graphic's mesh, as the UI renderer hands them to an effect.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> vertices;

        public VertexHelper(List<UIVertex> vertices) => this.vertices = new List<UIVertex>(vertices);

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(vertices);
        }

        public void Clear() => vertices.Clear();

        public void AddUIVertexTriangleStream(List<UIVertex> stream) => vertices.AddRange(stream);
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() => gameObject.activeInHierarchy;

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
