// Stand-in for the Unity engine: Transform, an object's place, turn and scale.
// A child keeps its offset from its parent when the parent moves or is placed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        // Turns the forward axis toward target; a missing or destroyed target leaves it as it is, as in Unity.
        public void LookAt(Transform target)
        {
            if (target == null) return;
            var d = target.position - position;
            rotation = Quaternion.Euler(
                (float) (-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI),
                (float) (Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }
}
