// Stand-in for the Unity engine (UnityEngine): only the members that the scripts in src/ call, with
// plain behaviour and no drawing, physics or sound. Engine.cs beside it runs the frames and scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.kept.Add(target is Component c ? c.gameObject : (GameObject)target);
        }

        // As in Unity, an object that its scene's unloading destroyed compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        public readonly List<Component> components = new List<Component>();
        internal bool awoken;
        bool active = true;

        public GameObject(string name) { this.name = name; Engine.objects.Add(this); }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Unlike Unity, deactivating calls no OnDisable.
            if (value && !Engine.building) Engine.Enable(this);
        }

        public Component AddComponent(Type type)
        {
            // Unlike Unity, which runs Awake and OnEnable at once on an active object, a component
            // added here gets neither until its object is next activated, or until a load wakes an
            // object that has not yet been awoken.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is ignored silently; Unity's default SendMessage logs
            // an error for a message without a receiver.
            foreach (var c in components.ToList()) Engine.Call(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Rotate(Vector3 eulers)
        {
            var e = rotation.eulerAngles;
            // Adds the angles and keeps C#'s remainder, so a turn of -30 from 0 reads -30, where
            // Unity's eulerAngles would read 330.
            rotation.eulerAngles = new Vector3((e.x + eulers.x) % 360, (e.y + eulers.y) % 360, (e.z + eulers.z) % 360);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.0#}, {1:0.0#})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
    }

    // Holds a rotation as its Euler angles: enough for the turns about single axes that the scripts make.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return $"RGBA({r}, {g}, {b}, {a})"; }
    }

    public class Texture : Object { }
    public class RenderTexture : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public void SetFloat(string name, float value) { properties[name] = value; }
        public void SetVector(string name, Vector2 value) { properties[name] = value; }
        public float GetFloat(string name) { return properties.TryGetValue(name, out var v) ? (float)v : 0; }
        public Vector2 GetVector(string name) { return properties.TryGetValue(name, out var v) ? (Vector2)v : default; }
    }

    public class Light : Component { public float intensity = 1; }
    public class TextMesh : Component { public string text = ""; }
    public class Collider : Component { }

    public static class RenderSettings { public static Material skybox; }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// NextDouble never returns 1, so max itself is never drawn; Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url) { Debug.Log("open link: " + url); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            quitting?.Invoke();
        }
    }

    // Kept in a file of the working folder, read at the first use and written by Save.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(path)) return values;
                foreach (var line in File.ReadAllLines(path))
                {
                    var p = line.Split('\t');
                    values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void DeleteAll() { values = new Dictionary<string, object>(); }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }

    public class ExecuteInEditMode : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
