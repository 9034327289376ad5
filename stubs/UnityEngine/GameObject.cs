// Stand-in for the Unity engine: GameObject, a named and tagged object that holds components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        /// <summary>
        /// This stub accepts any string as a tag, unlike Unity, which throws when a tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.live.Add(this);
        }

        public Transform transform { get; }
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUIText guiText => GetComponent<GUIText>();
        internal override bool alive => !destroyed;

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            if (!Engine.Message(this, methodName, value))
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        // A live object only: never a prefab or a destroyed one.
        public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name);

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> clones)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer };
            clones[this] = copy;
            clones[transform] = copy.transform;
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Where(c => !(c is Transform)))
                clones[component] = component.CopyTo(copy);
            foreach (var child in transform.children)
                child.gameObject.Copy(copy.transform, clones);
            return copy;
        }
    }
}
