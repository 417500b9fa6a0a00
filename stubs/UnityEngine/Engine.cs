// Stand-in for the Unity engine (UnityEngine), which cannot run here and is not rebuilt: only the
// members that the scripts in src/ and the start in example/ call, and the player loop that runs them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        // The GameObjects of the loaded scene.
        internal static List<GameObject> live = new List<GameObject>();

        public static T FindObjectOfType<T>() where T : Object {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in live) {
                foreach (Component component in gameObject.components) {
                    if (component is T match) {
                        found.Add(match);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object {

        internal string name;
        internal List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            live.Add(this);
        }

        // A Transform of another kind, such as a RectTransform, takes the place of the one there.
        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            if (component is Transform replacement) {
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            return component;
        }
    }

    public class Component : Object {

        internal GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component component in gameObject.components) {
                if (component is T match) {
                    return match;
                }
            }
            return null;
        }

        // The object itself first, then its children, depth first.
        public T GetComponentInChildren<T>() where T : Component {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++) {
                found = transform.children[i].GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }

    public class Transform : Component {

        internal List<Transform> children = new List<Transform>();
        Transform parent;

        public int childCount {
            get { return children.Count; }
        }

        /// <summary>
        /// Matches only a direct child's exact name. Unity's Transform.Find also takes a path such
        /// as a/b and walks down it.
        /// </summary>
        public Transform Find(string name) {
            foreach (Transform child in children) {
                if (child.gameObject.name == name) {
                    return child;
                }
            }
            return null;
        }

        public void SetParent(Transform parent) {
            if (this.parent != null) {
                this.parent.children.Remove(this);
            }
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform {
        public Rect rect;
    }

    public struct Rect {
        public float width;
        public float height;
    }

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public class RectOffset {
        public int left;
        public int right;
        public int top;
        public int bottom;
    }

    public struct Color32 {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf {
        public static int CeilToInt(float f) {
            return (int)System.Math.Ceiling(f);
        }
    }

    public static class Random {
        static System.Random generator = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max) {
            return generator.Next(min, max);
        }
    }

    public enum KeyCode {
        UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input {

        // The keys that went down in this frame.
        internal static List<KeyCode> down = new List<KeyCode>();

        public static bool GetKeyDown(KeyCode key) {
            return down.Contains(key);
        }
    }

    // The engine's part of running the scripts; SceneManager.LoadScene sends Awake and Start.
    public static class PlayerLoop {

        // One frame: the given keys are down for it, and Update runs on every script.
        public static void Frame(params KeyCode[] keys) {
            Input.down.AddRange(keys);
            Send("Update");
            Input.down.Clear();
        }

        internal static void Send(string message) {
            // Each message goes to every MonoBehaviour of the scene, enabled or not. Unity calls
            // Start and Update only on enabled scripts.
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()) {
                MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null) {
                    method.Invoke(script, null);
                }
            }
        }
    }

    public static class Application {

        public static int loadedLevel {
            get { return SceneManagement.SceneManager.loadedIndex; }
        }

        public static void LoadLevel(int index) {
            // The new scene is built before this call returns. In Unity the load completes only in
            // the next frame.
            SceneManagement.SceneManager.LoadScene(index);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            System.Console.WriteLine(message);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute {
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class ExecuteInEditMode : System.Attribute {
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class AddComponentMenu : System.Attribute {
        public AddComponentMenu(string menuName, int order) {
        }
    }
}
