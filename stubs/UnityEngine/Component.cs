// Stand-in for the Unity engine: Component and MonoBehaviour, with coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;
        public Camera camera => gameObject.camera;
        public AudioSource audio => gameObject.audio;
        public GUIText guiText => gameObject.guiText;
        internal override bool alive => gameObject.alive;

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        // The copy on a clone of its object keeps the field values.
        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component) MemberwiseClone();
            copy.gameObject = owner;
            owner.components.Add(copy);
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Returns nothing here, where Unity returns the started Coroutine.
        /// </summary>
        public void StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>
        /// Only a method without parameters can be started this way here, and nothing is returned,
        /// unlike Unity's string form.
        /// </summary>
        public void StartCoroutine(string methodName) => StartCoroutine_Auto((IEnumerator) GetType()
            .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(this, null));

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour) base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    // `yield return new WaitForSeconds(t)` resumes a coroutine after t seconds of game time.
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
