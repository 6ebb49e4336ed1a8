// Stands in for the game engine's (Unity's) legacy animation and renderers: a clip only keeps time
// and calls its events; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class AnimationClip : Object
    {
        internal List<AnimationEvent> events = new List<AnimationEvent>();
        public float length;

        public void AddEvent(AnimationEvent evt) => events.Add(evt);
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal float time;
        internal bool playing;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;

        public AnimationState this[string name] => states[name];
        public bool isPlaying => states.Values.Any(s => s.playing);

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            states[newName] = new AnimationState { clip = clip };
        }

        // No effect while the clip is playing.
        public void Play()
        {
            var state = states.Values.First(s => s.clip == clip);
            if (!state.playing)
            {
                state.playing = true;
                state.time = 0;
            }
        }

        public void Stop()
        {
            foreach (var s in states.Values)
            {
                s.playing = false;
            }
        }

        // Calls each event the clip passes on this object's scripts, and stops at the clip's end.
        void Update()
        {
            foreach (var s in states.Values.Where(s => s.playing))
            {
                float from = s.time;
                s.time += Time.deltaTime * s.speed;
                foreach (var e in s.clip.events.Where(e => (e.time > from || e.time == 0 && from == 0) && e.time <= s.time).ToList())
                {
                    gameObject.SendMessage(e.functionName);
                }
                // The clip always stops at its length. Unity's wrap modes, such as looping, have
                // no counterpart here.
                s.playing = s.time < s.clip.length;
            }
        }
    }

    public class Material
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color GetColor(string name) => colors.GetValueOrDefault(name);
        public void SetColor(string name, Color color) => colors[name] = color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
