// Stand-in for the Unity engine, not the engine (nor TextMeshPro or URP): the components, scene
// management, events and UI types the game's scripts use, in their plainest form: no physics beyond
// a ground at y = 0, no rendering, no asset loading. Members marked (host) are the host's part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object { }

    public class Collider : Component { }

    // Moves its transform; the ground is y = 0.
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 end = transform.position + motion;
            isGrounded = end.y <= 0;
            if (isGrounded)
                end.y = 0;
            transform.position = end;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;  // (host)
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public bool isPlaying { get; private set; }                       // (host)

        public void Play() => isPlaying = true;
    }

    // A pinhole camera on a 1920 x 1080 screen with a 60 degree vertical field of view.
    public class Camera : Component
    {
        public static Camera main =>
            GameObject.scene.Where(g => g.activeSelf && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 forward = transform.forward, offset = position - transform.position;
            Vector3 right = Cross(new Vector3(0, 1, 0), forward);
            right = right * (1 / right.magnitude);
            Vector3 up = Cross(forward, right);
            float depth = Dot(offset, forward), focal = 540 / MathF.Tan(MathF.PI / 6);
            return new Vector3(960 + focal * Dot(offset, right) / depth, 540 + focal * Dot(offset, up) / depth, depth);
        }

        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public class Material : Object
    {
        readonly HashSet<string> properties;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material(params string[] shaderProperties) { properties = new HashSet<string>(shaderProperties); }  // (host)

        public bool HasProperty(string name) => properties.Contains(name);
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out object value) ? (float)value : 0;  // (host)
        public void SetColor(string name, Color value) => values[name] = value;
        public Color GetColor(string name) => values.TryGetValue(name, out object value) ? (Color)value : default;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // Loading a scene makes it active and ends the old scene's objects; scenes themselves are the host's.
    public static class SceneManager
    {
        public static readonly List<string> scenes = new List<string>();  // (host) the build's scene list
        internal static int active;

        public static int sceneCountInBuildSettings => scenes.Count;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, "#" + sceneBuildIndex);
        public static void LoadScene(string sceneName) => Load(scenes.IndexOf(sceneName), sceneName);
        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);

        static void Load(int index, string asked)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in GameObject.scene.ToList())
                Object.Destroy(go);
            active = index;
            Time.timeSinceLevelLoad = 0;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);     // (host) as the Inspector wires it
        public void Invoke()
        {
            foreach (Action call in listeners.ToList())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }

        public InputButton button;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.Rendering
{
    public class Volume : Component
    {
        public VolumeProfile profile = new VolumeProfile();
    }

    public class VolumeProfile : ScriptableObject
    {
        readonly List<VolumeComponent> overrides = new List<VolumeComponent>();

        public T Add<T>() where T : VolumeComponent, new()             // (host)
        {
            T added = new T();
            overrides.Add(added);
            return added;
        }

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = overrides.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    public class VolumeComponent : ScriptableObject { }

    public class FloatParameter
    {
        public float value;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class LensDistortion : VolumeComponent
    {
        public FloatParameter intensity = new FloatParameter();
    }
}
