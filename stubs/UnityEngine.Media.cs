// Stand-in for the Unity engine's art, sound and effect components (UnityEngine): not Unity. Nothing
// is drawn or heard: each keeps what it is told, so that the host and the tests can read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        /// <summary>The clips played, in order.</summary>
        public List<AudioClip> played = new List<AudioClip>();
        public void Play() { played.Add(clip); }
    }

    /// <summary>Plays one clip from its start each time its object becomes active; its events are (time, method) pairs.</summary>
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
        float clipTime;
        int nextEvent;

        public void SetTrigger(string name) { triggers.Add(name); }

        void OnEnable() { clipTime = 0; nextEvent = 0; }

        /// <summary>Sends each event's method to the object's components once its time has passed.</summary>
        void Update()
        {
            clipTime += Time.deltaTime;
            while (nextEvent < events.Count && events[nextEvent].Key <= clipTime && gameObject.activeInHierarchy)
            {
                string method = events[nextEvent++].Value;
                foreach (Component c in gameObject.components.ToArray()) if (c is MonoBehaviour) Engine.Send(c, method);
            }
        }
    }

    public class ParticleSystem : Component
    {
        Vector3 box = new Vector3(1, 1, 1);
        float radius = 1f;
        public ShapeModule shape { get { return new ShapeModule(this); } }

        /// <summary>A handle onto its particle system: what is written goes through.</summary>
        public struct ShapeModule
        {
            readonly ParticleSystem system;
            internal ShapeModule(ParticleSystem system) { this.system = system; }
            public Vector3 box { get { return system.box; } set { system.box = value; } }
            public float radius { get { return system.radius; } set { system.radius = value; } }
        }
    }

    public class LineRenderer : Component
    {
        public Material material;
        public float startWidth, endWidth;
        public Vector3[] positions = new Vector3[0];
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
}
