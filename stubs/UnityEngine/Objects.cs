// Stand-in of Unity's objects (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour and the components that the scripts use), for running the scripts outside
// the engine. Holds only what the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Finds a component of type T on an active object of the loaded scenes, as the engine does.
        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        // Ends the object and its children.
        public static void Destroy(GameObject target)
        {
            Engine.objects.RemoveAll(o => o.IsUnder(target));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        internal bool IsUnder(GameObject ancestor)
        {
            return this == ancestor || (transform.parent != null && transform.parent.gameObject.IsUnder(ancestor));
        }

        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Wake();
            }
            return component;
        }

        // Calls the method of that name, private ones too, on each script of this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Message(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // The position in the world. Children keep their own: the scripts move root objects only.
        public Vector3 position { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string childName)
        {
            return children.FirstOrDefault(c => c.gameObject.name == childName);
        }

        public Vector3 localEulerAngles { get; set; }

        public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } }

        // Moves along the object's own axes, as the engine's Translate in Space.Self.
        public void Translate(float x, float y, float z)
        {
            position = position + localRotation * new Vector3(x, y, z);
        }
    }

    public class MonoBehaviour : Component
    {
        readonly List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();
        internal bool awake, started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.dontDestroyOnLoad = true;
        }

        // Calls the method after time seconds of game time.
        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<float, string>(Engine.gameTime + time, methodName));
        }

        internal void Wake()
        {
            awake = true;
            Message("Awake", null);
        }

        internal void RunDueInvokes()
        {
            foreach (KeyValuePair<float, string> due in invokes.Where(i => i.Key <= Engine.gameTime).ToList())
            {
                invokes.Remove(due);
                Message(due.Value, null);
            }
        }

        internal void Message(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Collider : Component
    {
    }

    public class Animation : Component
    {
    }

    public class AudioClip : Object
    {
    }

    // There is no sound device: the source prints what it plays.
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip audioClip)
        {
            Console.WriteLine("[sound] " + gameObject.name + " plays " + (audioClip == null ? "nothing" : audioClip.name));
        }

        public void Stop()
        {
            Console.WriteLine("[sound] " + gameObject.name + " stops");
        }
    }
}
