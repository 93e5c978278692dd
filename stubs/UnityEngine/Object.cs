// Stand-in for the Unity engine (a host program, not rebuilt here): objects, components and
// transforms with only the members that src/ uses. World keeps the scenes and runs the frames that
// Host.cs asks for; there is no physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here: passing a component fails the cast, while
            // Unity clones the component's whole object and returns the matching component.
            return (T)(Object)World.Clone((GameObject)(Object)original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored, as transforms here have no rotation.
            return (T)(Object)World.Clone((GameObject)(Object)original, position);
        }

        public static void Destroy(Object obj)
        {
            // Passing a component here fails the cast; Unity removes just that component.
            World.Destroy((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).transform.root.gameObject.scene = World.dontDestroy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return World.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal World.SceneData scene;
        internal bool activeSelf = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            scene = World.active;
            World.all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>In a loaded scene (not a prefab), not destroyed.</summary>
        internal bool InWorld
        {
            get
            {
                var s = transform.root.gameObject.scene;
                return !destroyed && (s == World.active || s == World.dontDestroy);
            }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: Awake and Start for a newly active script wait for the next
            // World.Frame, while Unity runs Awake during SetActive.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(r.type.IsInstanceOfType))
                {
                    Add((Component)Activator.CreateInstance(r.type));
                }
            }
            var c = new T();
            Add(c);
            if (c is MonoBehaviour mb && InWorld && activeInHierarchy)
            {
                World.Awake(mb);
            }
            return c;
        }

        internal void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the named method, of any visibility, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is passed over silently; with its default options, Unity
            // logs an error for a message that has no receiver.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (!destroyed)
                {
                    World.Call(mb, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return World.Live().FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return World.Live().FirstOrDefault(g => g.tag == tag);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.Live().Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            var own = gameObject.activeInHierarchy ? GetComponent<T>() : default;
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in transform)
            {
                var found = child.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>A copy for a cloned object; built-in components keep their state.</summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
            c.gameObject = owner;
            c.enabled = enabled;
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        /// <summary>
        /// This is always world up, as transforms here carry no rotation.
        /// </summary>
        public Vector3 up => new Vector3(0, 1, 0);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent == null ? value : Vector3.Unscale(value - parent.position, parent.lossyScale);
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Transform root => parent == null ? this : parent.root;

        /// <summary>Setting the parent keeps the world position and scale.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                var scale = lossyScale;
                SetParent(value);
                position = world;
                localScale = value == null ? scale : Vector3.Unscale(scale, value.lossyScale);
            }
        }

        internal void SetParent(Transform value)
        {
            if (parentTransform == null && value != null)
            {
                gameObject.scene = null;
            }
            else if (parentTransform != null && value == null)
            {
                gameObject.scene = root.gameObject.scene;
            }
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public void Translate(Vector3 translation)
        {
            position += translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public IEnumerator GetEnumerator()
        {
            // Children destroyed this frame are already skipped, though Unity still lists them
            // until the frame ends.
            return children.Where(c => !c.gameObject.destroyed).ToList().GetEnumerator();
        }
    }
}
