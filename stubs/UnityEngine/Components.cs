// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the game's
// scripts use (Animator, audio and the microphone device, look, colliders and bodies, the Android
// activity), with only the members they call, doing the plain real thing. Art is blank.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // ---- animation ----

    /// <summary>The facts of an animator asset that the code depends on: where a state moves on
    /// to once played, and the state machine behaviours entered with a state.</summary>
    public class RuntimeAnimatorController : Object
    {
        internal readonly Dictionary<string, KeyValuePair<string, float>> next = new Dictionary<string, KeyValuePair<string, float>>();
        internal readonly Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
        public string entryState = "Idle";

        public void AddTransition(string from, float length, string to) { next[from] = new KeyValuePair<string, float>(to, length); }

        public void AddBehaviour(string state, StateMachineBehaviour behaviour)
        {
            if (!behaviours.ContainsKey(state)) behaviours[state] = new List<StateMachineBehaviour>();
            behaviours[state].Add(behaviour);
        }
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public struct AnimatorStateInfo
    {
        readonly string _state;
        internal AnimatorStateInfo(string state) { _state = state; }
        public bool IsName(string name) { return _state == name; }
    }

    public class Animator : Behaviour
    {
        RuntimeAnimatorController _controller;
        readonly Dictionary<string, int> _ints = new Dictionary<string, int>();
        float _stateTime;
        public float speed = 1;

        /// <summary>The state playing now (for the host's show).</summary>
        public string state { get; private set; }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return _controller; }
            set
            {
                _controller = value;
                if (value != null) Play(value.entryState);
            }
        }

        public void Play(string stateName)
        {
            state = stateName;
            _stateTime = 0;
            List<StateMachineBehaviour> entered;
            if (_controller != null && _controller.behaviours.TryGetValue(stateName, out entered))
                foreach (StateMachineBehaviour b in entered.ToArray())
                {
                    try
                    {
                        b.OnStateEnter(this, new AnimatorStateInfo(stateName), 0);
                    }
                    catch (Exception e)
                    {
                        Engine.LogException(e);
                    }
                }
        }

        /// <summary>
        /// Jumps to the state at once and ignores transitionDuration, unlike Unity, which blends
        /// into the state over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }

        public void SetInteger(string name, int value) { _ints[name] = value; }
        public int GetInteger(string name) { return _ints.TryGetValue(name, out int v) ? v : 0; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

        internal void Tick(float deltaTime)
        {
            if (!enabled || _controller == null || state == null) return;
            _stateTime += deltaTime * speed;
            KeyValuePair<string, float> to;
            if (_controller.next.TryGetValue(state, out to) && _stateTime >= to.Value) Play(to.Key);
        }
    }

    // ---- sound ----

    public class AudioClip : Object
    {
        internal float[] data = new float[44100];
        public int frequency { get; internal set; } = 44100;
        public float length { get { return (float)data.Length / frequency; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool _playing;
        double _startTime;

        /// <summary>Plays the clip and logs what plays.</summary>
        public void Play()
        {
            if (clip == null) return;
            _playing = true;
            _startTime = Engine.now;
            Engine.Out.WriteLine("Sound: " + clip.name);
        }

        public void Stop() { _playing = false; }

        public bool isPlaying { get { return _playing && clip != null && (loop || Engine.now - _startTime < clip.length); } }

        /// <summary>The samples just played, the newest last; silence when nothing plays.</summary>
        public void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples, 0, samples.Length);
            if (!isPlaying) return;
            long end = (long)((Engine.now - _startTime) * clip.frequency);
            for (int i = 0; i < samples.Length; i++)
            {
                long at = end - samples.Length + i;
                if (loop) at %= clip.data.Length;
                if (at >= 0 && at < clip.data.Length) samples[i] = clip.data[at] * volume;
            }
        }
    }

    /// <summary>The device: a recording is filled from the WAV file the host names, else silence.</summary>
    public sealed class Microphone
    {
        internal static string recording;

        /// <summary>
        /// The loop argument is ignored in this stub; in Unity a looping recording wraps back to
        /// the clip's start when the clip is full.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            AudioClip clip = new AudioClip { name = "Microphone", frequency = frequency };
            clip.data = new float[lengthSec * frequency];
            if (Engine.MicrophoneFile != null) ReadWav(Engine.MicrophoneFile, clip.data);
            recording = deviceName;
            Engine.Out.WriteLine("Microphone: listening" + (Engine.MicrophoneFile == null ? " (silence)" : " to " + Path.GetFileName(Engine.MicrophoneFile)));
            return clip;
        }

        public static void End(string deviceName)
        {
            if (recording == null) return;
            recording = null;
            Engine.Out.WriteLine("Microphone: stopped");
        }

        // 16-bit PCM WAV: the first channel's samples, as many as fit.
        static void ReadWav(string path, float[] into)
        {
            byte[] b = File.ReadAllBytes(path);
            int channels = 1, at = 12;
            while (at + 8 <= b.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, at, 4);
                int size = BitConverter.ToInt32(b, at + 4);
                if (id == "fmt ") channels = BitConverter.ToInt16(b, at + 10);
                if (id == "data")
                {
                    int count = Math.Min(into.Length, Math.Min(size, b.Length - at - 8) / 2 / channels);
                    for (int i = 0; i < count; i++) into[i] = BitConverter.ToInt16(b, at + 8 + i * 2 * channels) / 32768f;
                    return;
                }
                at += 8 + size + (size & 1);
            }
        }
    }

    // ---- look ----

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader in this stub, unlike Unity, whose Shader.Find returns null
        /// for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored in this stub; in Unity this constructor creates a texture
        /// of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
        public Texture mainTexture;

        public Material(Shader shader) { name = shader == null ? "Material" : shader.name; }

        public void SetTextureOffset(string propertyName, Vector2 offset) { _offsets[propertyName] = offset; }

        public void CopyPropertiesFromMaterial(Material other)
        {
            mainTexture = other.mainTexture;
            foreach (KeyValuePair<string, Vector2> kv in other._offsets) _offsets[kv.Key] = kv.Value;
        }
    }

    public class Renderer : Component
    {
        Material[] _materials = { new Material(null) };
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        public Material material { get { return _materials[0]; } set { _materials[0] = value; } }
        public Material[] sharedMaterials { get { return (Material[])_materials.Clone(); } set { _materials = (Material[])value.Clone(); } }
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        /// <summary>
        /// Empty in this stub, so nothing is emitted; in Unity, Play starts the particle system,
        /// and its children too when withChildren is true.
        /// </summary>
        public void Play(bool withChildren) { }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    // ---- physics ----

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = Vector2.one;
    }

    /// <summary>Makes the physics step look for this object's trigger contacts.</summary>
    public class Rigidbody : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;

        public void AddForce(Vector2 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }

        internal void Integrate(float dt)
        {
            velocity = velocity + new Vector2(0, -9.81f) * (gravityScale * dt);
            transform.position = transform.position + new Vector3(velocity.x, velocity.y, 0) * dt;
        }
    }

    // ---- the Android activity ----

    public class AndroidJavaObject : IDisposable
    {
        readonly string _name;

        public AndroidJavaObject(string className) { _name = className; }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            // Returns a new object named after the field instead of reading it, unlike Unity,
            // which fetches the Java class's static field.
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        /// <summary>Logs the call the activity would get.</summary>
        public void Call(string methodName, params object[] args)
        {
            List<string> shown = new List<string>();
            foreach (object a in args) shown.Add(Convert.ToString(a));
            Engine.Out.WriteLine("Android: " + _name + "." + methodName + "(" + string.Join(", ", shown) + ")");
        }

        /// <summary>
        /// Does nothing in this stub; in Unity, Dispose releases the reference to the underlying
        /// Java object.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
