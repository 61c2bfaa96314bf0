// A stand-in for the Unity engine and its first-person controller, written from the scripts' calls, not Unity's code.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape, M }

    public class Object
    {
        public string name;

        /// <summary>
        /// Removes the object at once; Unity destroys it only at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        public static List<GameObject> all = new();
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new();
        List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }
        public static GameObject Find(string name) => all.Find(o => o.name == name && o.activeSelf);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Components without the method are skipped silently; Unity's default SendMessage
                // reports an error when no component receives the message.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Debug.Log("Plays " + clip.name);
    }

    public static class Input
    {
        public static KeyCode? pressed;

        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame counts as timeScale seconds, so at scale 1 one command equals one second;
        /// Unity measures the real frame time.
        /// </summary>
        public static float deltaTime => timeScale;
    }

    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, float> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => float.Parse(p[1]))
            : new();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static float GetFloat(string key) => values.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + " " + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quit;

        public static void Quit() => quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string next;

        public static void LoadScene(string name) => next = name;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class MouseLook
    {
        public bool locked;

        public void SetCursorLock(bool value) => locked = value;
    }

    public class FirstPersonController : UnityEngine.MonoBehaviour
    {
        public MouseLook m_MouseLook = new();
    }
}
