// Stands in for the game engine's (Unity's) input, screen, camera, physics, animator and
// application; the device's touches, mouse and keys are set by the host for each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        // The host's part: this frame's touches, and the mouse and keys held until changed.
        public static Touch[] touches = new Touch[0];
        public static bool mouseHeld;
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        static bool wasHeld;
        static bool down;
        static bool up;
        static GameObject pressed;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only the left button, number 0, is tracked, so any other button never reads as pressed,
        /// unlike in Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);

        internal static void Reset()
        {
            touches = new Touch[0];
            mouseHeld = wasHeld = false;
            mousePosition = Vector3.zero;
            keysHeld.Clear();
            pressed = null;
            Screen.width = 800;
            Screen.height = 600;
        }

        internal static void BeginFrame()
        {
            down = mouseHeld && !wasHeld;
            up = !mouseHeld && wasHeld;
            wasHeld = mouseHeld;
        }

        internal static void EndFrame()
        {
            // Touches last one frame: a finger that stays down must be set again each frame. Unity
            // keeps reporting a held finger, as Stationary when it doesn't move.
            touches = new Touch[0];
            GUILayout.pressed = null;
        }

        // OnMouseDown goes to the collider under the mouse, OnMouseUp to the same object on release.
        internal static void SendMouseEvents()
        {
            // Only OnMouseDown and OnMouseUp are sent. Unity also sends OnMouseDrag, OnMouseEnter,
            // OnMouseOver, OnMouseExit and OnMouseUpAsButton.
            if (down && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out var hit, float.MaxValue))
            {
                pressed = hit.collider.gameObject;
                pressed.SendMessage("OnMouseDown");
            }
            if (up && pressed)
            {
                pressed.SendMessage("OnMouseUp");
                pressed = null;
            }
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        /// <summary>
        /// The projection is always perspective over the whole screen: rect and orthographicSize
        /// take no part, unlike in Unity.
        /// </summary>
        float tan => MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        float aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var local = new Vector3((pos.x / Screen.width * 2 - 1) * tan * aspect, (pos.y / Screen.height * 2 - 1) * tan, 1);
            return new Ray { origin = transform.position, direction = transform.rotation * local };
        }

        public Vector3 WorldToScreenPoint(Vector3 pos)
        {
            var local = Quaternion.Inverse(transform.rotation) * (pos - transform.position);
            return new Vector3((local.x / (local.z * tan * aspect) + 1) / 2 * Screen.width, (local.y / (local.z * tan) + 1) / 2 * Screen.height, local.z);
        }
    }

    // An axis-aligned box around its object, sized by its world scale.
    public class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 min => transform.position - Extents;
        internal Vector3 max => transform.position + Extents;
        Vector3 Extents => new Vector3(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y), Mathf.Abs(transform.lossyScale.z)) / 2;

        // The distance along the ray to the box, or infinity.
        internal float Hit(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, float.IsNaN(t1) ? 0 : Math.Min(t1, t2));
                far = Math.Min(far, float.IsNaN(t1) ? far : Math.Max(t1, t2));
            }
            float length = Vector3.Distance(ray.direction, Vector3.zero);
            return near <= far ? near * length : float.PositiveInfinity;
        }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static IEnumerable<T> Live<T>() where T : Component => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { collider = Live<Collider>().Where(c => c.Hit(ray) <= maxDistance).OrderBy(c => c.Hit(ray)).FirstOrDefault() };
            return hit.collider != null;
        }

        // Moves the bodies, then sends OnTriggerEnter to both objects of each new overlap.
        internal static void Step()
        {
            // Unlike Unity, a trigger meets any collider without either object needing a
            // Rigidbody. OnTriggerStay and OnTriggerExit are never sent, and solid colliders pass
            // through each other.
            foreach (var body in Live<Rigidbody>())
            {
                body.velocity = body.velocity + (body.force + (body.useGravity ? gravity : Vector3.zero)) * Time.deltaTime;
                body.force = Vector3.zero;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            var colliders = Live<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders)
            {
                foreach (var b in colliders.Where(b => b != a && (a.isTrigger || b.isTrigger) && Overlap(a, b)))
                {
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }
    }

    // Mass 1; a force is applied over the next frame.
    public class Rigidbody : Component
    {
        public bool useGravity;
        public Vector3 velocity;
        internal Vector3 force;

        public void AddForce(Vector3 force) => this.force = this.force + force;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> ints = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.GetValueOrDefault(name);
    }

    public static class Application
    {
        // Set by the host.
        public static bool isEditor;

        // The address last handed to the system's handler.
        public static string openedURL;

        /// <summary>
        /// Quit ends the run even when isEditor is set, whereas Unity ignores Application.Quit in
        /// the Editor.
        /// </summary>
        public static void Quit() => Host.running = false;

        // Stands in for the system's handler: keeps and prints the address, and opens nothing.
        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL: " + url);
        }
    }
}
