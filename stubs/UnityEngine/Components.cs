// Stand-in for the engine's built-in components that the game touches: audio, animation,
// particles, meshes, 2D bodies and colliders (no physics: the host delivers contacts) and the
// immediate-mode GUI (drawn into text when the host shows the screen). An AudioSource that starts a
// clip writes "[audio] play NAME" to standard error.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>Plays a clip for its length of game time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        float startedAt = float.NegativeInfinity;
        public bool isPlaying => clip != null && (loop ? !float.IsNegativeInfinity(startedAt) : Time.time < startedAt + clip.length);
        public void Play()
        {
            if (clip == null) return;
            startedAt = Time.time;
            Console.Error.WriteLine("[audio] play " + clip.name);
        }
        public void Stop() => startedAt = float.NegativeInfinity;
    }

    public class AudioListener : Behaviour { }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class ScriptableObject : Object { }

    /// <summary>Plays one state for stateLength seconds from each enabling, then leaves it and
    /// tells the state's behaviours.</summary>
    public class Animator : MonoBehaviour
    {
        public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        public float stateLength = 0.5f;
        float enteredAt;
        bool inState;
        public static int StringToHash(string name) => name.GetHashCode();
        void OnEnable() { enteredAt = Time.time; inState = true; }
        void Update()
        {
            if (!inState || Time.time < enteredAt + stateLength) return;
            inState = false;
            foreach (StateMachineBehaviour b in behaviours.ToArray()) b.OnStateExit(this, new AnimatorStateInfo(), 0);
        }
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;
        public bool Play() => Play("default");
        public bool Play(string animation) { lastPlayed = animation; return true; }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule { public float startLifetimeMultiplier => 1f; }
        public MainModule main => new MainModule();
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class ParticleSystemRenderer : Renderer { }

    public class Mesh : Object
    {
        public readonly List<Vector3> vertices = new List<Vector3>();
        public void CombineMeshes(CombineInstance[] combine)
        {
            vertices.Clear();
            foreach (CombineInstance c in combine)
                if (c.mesh != null) foreach (Vector3 v in c.mesh.vertices) vertices.Add(c.transform.MultiplyPoint3x4(v));
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    /// <summary>Holds a body's state; nothing moves it, the host reports its contacts.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        public RigidbodyType2D bodyType;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType == RigidbodyType2D.Dynamic && mass > 0 && mode == ForceMode2D.Impulse) velocity += force / mass;
        }
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType == RigidbodyType2D.Dynamic && mass > 0 && mode == ForceMode2D.Impulse) angularVelocity += torque / mass;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Texture2D : Object { }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public bool wordWrap;
    }

    /// <summary>Labels drawn during a GUI pass land in the text the host prints.</summary>
    public static class GUI
    {
        internal static List<string> drawn;
        public static void Label(Rect position, string text, GUIStyle style) => drawn?.Add(text);
    }

    public static class GUILayout
    {
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params object[] options) => scrollPosition;
        public static void EndScrollView() { }
        public static void Label(string text, GUIStyle style, params object[] options) => GUI.drawn?.Add(text);
    }
}
