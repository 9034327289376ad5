// Stand-in for the Unity engine: renderers, materials, placeholder textures, sound and GUI text.
// Nothing is drawn or played: the host prints what is on and what is muted.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        // A clone gets its own copy of the material.
        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Renderer) base.CopyTo(owner);
            copy.material = new Material { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class Material : Object
    {
        public Texture2D mainTexture;
    }

    // A placeholder: a name is all it has.
    public class Texture2D : Object
    {
    }

    public class AudioSource : Component
    {
        public bool mute;
    }

    public class GUIText : Component
    {
        public string text = "";
    }
}
