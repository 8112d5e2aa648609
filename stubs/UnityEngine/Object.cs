// Stand-in for the engine's objects, components and scene: only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // False when null or destroyed.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        // Carried out at the end of the first frame once the seconds have passed.
        public static void Destroy(Object obj, float t) { if (obj) Engine.dying.Add((obj, Time.time + t)); }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.scene.SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(go => go.name == name); }
        /// <summary>
        /// A tag that no object carries gives null in this stub, with no check that the tag is
        /// defined, unlike Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.scene.FirstOrDefault(go => go.tag == tag); }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.send(c, "Awake");
            return c;
        }

        // Calls the named method on each script of this object.
        public void SendMessage(string methodName, object value)
        {
            // A script without the method is skipped silently here, whereas Unity's SendMessage
            // with this signature logs an error when nothing receives the message.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.send(b, methodName, value);
        }

        internal void destroy()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            Engine.scene.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 forward = new Vector3(0, 0, 1);
        public Vector3 up { get { return TransformDirection(new Vector3(0, 1, 0)); } }

        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            if (d.magnitude > 0) forward = d / d.magnitude;
        }

        // Turns a local direction into the world: x to the right, y upward, z along forward.
        public Vector3 TransformDirection(Vector3 d)
        {
            Vector3 f = forward;
            Vector3 right = new Vector3(f.z, 0, -f.x);
            right = right.magnitude > 0 ? right / right.magnitude : new Vector3(1, 0, 0);
            Vector3 up = new Vector3(f.y * right.z - f.z * right.y, f.z * right.x - f.x * right.z, f.x * right.y - f.y * right.x);
            return right * d.x + up * d.y + f * d.z;
        }
    }
}
