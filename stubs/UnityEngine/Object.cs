// Stand-in for the Unity engine: Object, the base of every engine object, with Instantiate and Destroy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // A destroyed object is no longer alive: it compares equal to null, as in Unity.
        internal virtual bool alive => true;

        public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        static Object Live(Object o) => o is null || !o.alive ? null : o;

        // Clones the object with its children and returns the clone of what was passed.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clones = new Dictionary<Object, Object>();
            var source = original as GameObject ?? ((Component) original).gameObject;
            var clone = source.Copy(null, clones);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clones[original];
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject) obj);
    }
}
