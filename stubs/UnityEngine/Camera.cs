// Stand-in for the Unity engine: an orthographic camera looking straight down (-y), screen up = world +z.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        // Half the screen's height in world units.
        public float orthographicSize = 5;

        public static Camera main => Engine.live.FirstOrDefault(g => g.tag == "MainCamera" && g.camera != null)?.camera;

        float unit => 2 * orthographicSize / Screen.height;

        /// <summary>
        /// Ignores the transform's rotation and any perspective setting, unlike Unity: the view is
        /// always orthographic, straight down.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y - position.z,
                c.z + (position.y - Screen.height / 2f) * unit);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3((position.x - c.x) / unit + Screen.width / 2f, (position.z - c.z) / unit + Screen.height / 2f,
                c.y - position.y);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var s = WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, -1, 0));
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 960 by 600 here, where Unity reports the real window size.
        /// </summary>
        public static int width => 960;
        public static int height => 600;
    }
}
