// Stand-in for the Unity engine: what the game's scripts set on things that are drawn. Nothing is
// drawn; the host program prints what would be.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Color GetColor(string propertyName)
        {
            Color color;
            colors.TryGetValue(propertyName, out color);
            return color;
        }

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

        internal Material Copy()
        {
            Material copy = (Material)MemberwiseClone();
            copy.colors = new Dictionary<string, Color>(colors);
            return copy;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Clone()
        {
            Renderer copy = (Renderer)base.Clone();
            copy.material = material.Copy();
            return copy;
        }
    }

    /// <summary>
    /// This stub has no members, unlike Unity's TrailRenderer, which has time and width settings.
    /// </summary>
    public class TrailRenderer : Component { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
