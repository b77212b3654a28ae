// Plain stand-in for the Unity engine: only the members that src/ and example/ call. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// A zero vector divides by zero here and gives NaN components, where Unity's normalized
        /// returns the zero vector for a very short vector.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class Object
    {
        public string name;
        // The first one on an active GameObject of the loaded scene.
        public static T FindObjectOfType<T>() where T : Object =>
            SceneManager.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public List<Component> components = new();
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); SceneManager.objects.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        List<Transform> children = new();
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        // Pending Invoke calls, which the host runs when they are due.
        public static List<(float time, MonoBehaviour target, string method)> invoked = new();
        public void Invoke(string methodName, float time) => invoked.Add((Time.time + time, this, methodName));
        // For the host: runs a message method of this script (Update, OnCollisionEnter...), public or private.
        public void Call(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public enum ForceMode { Force, VelocityChange }
    public enum RigidbodyConstraints { FreezePositionZ = 8 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        public Vector3 position => transform.position;
        // Mass is 1: Force adds force × fixed step, VelocityChange the force itself.
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
            velocity += new Vector3(x, y, z) * (mode == ForceMode.Force ? Time.deltaTime : 1);
    }

    public class Collider : Component { }
    public class Collision { public Collider collider; }
    public class Camera : Behaviour { }

    public class RectTransform : Transform { public Vector2 sizeDelta, anchoredPosition; }

    public static class RectTransformUtility
    {
        // No canvas: the host gives pointer positions relative to the rectangle's centre.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The rectangle and camera are ignored and the point passes through unchanged, whereas
            // Unity converts the screen point into the rectangle's local space.
            localPoint = screenPoint;
            return true;
        }
    }

    public static class Input
    {
        public static string held;
        public static bool GetKey(string name) => name == held;
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 0.02 on every read, where Unity's value outside FixedUpdate is the length of
        /// the current frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, where Unity's PlayerPrefs persist between
        /// runs.
        /// </summary>
        static Dictionary<string, int> values = new();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.GetValueOrDefault(key);
    }

    public static class Application
    {
        public static event Action quitting;
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static string loadedLevelName => SceneManager.GetActiveScene().name;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; public int buildIndex; }

    public static class SceneManager
    {
        public static string[] scenesInBuild = { };
        public static event Action<Scene> sceneLoaded;
        public static List<GameObject> objects = new();
        static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(scenesInBuild, sceneName));
        /// <summary>
        /// Loads at once, clearing every object and pending Invoke before raising sceneLoaded,
        /// while Unity completes a LoadScene on the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            objects.Clear();
            MonoBehaviour.invoked.Clear();
            active = new Scene { name = scenesInBuild[sceneBuildIndex], buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { public bool interactable = true; }
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public RectTransform rectTransform = new(); }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position; public Camera enterEventCamera; }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
