// Stands in for the game engine's (Unity's) player loop: the host's part, through which the example
// and the tests run frames of a given length and clear the scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<Object> doomed = new List<Object>();
        internal static int frameCount;

        // False once Application.Quit was called.
        public static bool running = true;

        public static void Reset()
        {
            foreach (var g in GameObject.all)
            {
                g.destroyed = true;
            }
            GameObject.all.Clear();
            doomed.Clear();
            frameCount = 0;
            Time.time = 0;
            running = true;
            Input.Reset();
            Application.isEditor = false;
            Application.openedURL = null;
            Handheld.played = null;
            GUILayout.pressed = null;
            AndroidJavaObject.calls.Clear();
        }

        // An object kept out of the scene, to be copied by Instantiate.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.BeginFrame();
            // Physics steps exactly once per frame, using the frame's delta. Unity instead steps
            // physics on its fixed timestep, zero or more times per frame.
            Physics.Step();
            Input.SendMouseEvents();
            var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (var c in live.Where(Ticks))
            {
                if (c is MonoBehaviour { started: false } mb)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
                if (Ticks(c))
                {
                    c.Send("Update");
                }
            }
            foreach (var mb in live.OfType<MonoBehaviour>().Where(Ticks))
            {
                mb.Resume();
            }
            Send(live, "LateUpdate");
            Send(live, "OnGUI");
            foreach (var o in doomed.ToList())
            {
                (o as GameObject)?.Kill();
                (o as Component)?.Kill();
            }
            doomed.Clear();
            Input.EndFrame();
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (int i = 0; i < System.Math.Round(seconds / deltaTime); i++)
            {
                Frame(deltaTime);
            }
        }

        static bool Ticks(Component c) => c && c.isEnabled && c.gameObject.activeInHierarchy;

        static void Send(List<Component> live, string message)
        {
            foreach (var c in live.Where(Ticks))
            {
                c.Send(message);
            }
        }
    }
}
