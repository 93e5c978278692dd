// Stand-in for the Unity engine's player loop (a host program, not rebuilt here): the loaded scenes,
// the message calls by name, Instantiate's cloning and the order of one frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal sealed class SceneData
        {
            internal string name;
        }

        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static SceneData active = new SceneData { name = "" };
        internal static SceneData dontDestroy = new SceneData { name = "DontDestroyOnLoad" };
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static string pendingLoad;
        static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Active objects of the loaded scenes.</summary>
        internal static IEnumerable<GameObject> Live()
        {
            return all.Where(g => g.InWorld && g.activeInHierarchy).ToList();
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour mb)
        {
            return mb.enabled && mb.gameObject.InWorld && mb.gameObject.activeInHierarchy;
        }

        internal static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        /// <summary>Calls a method by name, of any visibility, with the value if it takes one.</summary>
        internal static void Call(MonoBehaviour mb, string name, object value)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            if (method != null)
            {
                var args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        /// <summary>
        /// The flag is set at once, so the object drops out of Find and the other searches straight
        /// away, and OnDestroy is never called; Unity keeps a destroyed object findable until the
        /// frame ends and then calls OnDestroy.
        /// </summary>
        internal static void Destroy(GameObject go)
        {
            go.destroyed = true;
            foreach (Transform child in go.transform)
            {
                Destroy(child.gameObject);
            }
            pendingDestroy.Add(go);
        }

        /// <summary>
        /// Clones an object and its children into the active scene: new scripts get the serialized
        /// fields, with references inside the copied tree pointed at the copies; then Awake.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            var map = new Dictionary<object, object>();
            var copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
            }
            foreach (var pair in map.Where(p => p.Key is MonoBehaviour))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            foreach (var mb in map.Values.OfType<MonoBehaviour>().ToList())
            {
                if (mb.gameObject.activeInHierarchy)
                {
                    Awake(mb);
                }
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var clone = c.CloneFor(copy);
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform)
            {
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    {
                        continue;
                    }
                    var value = f.GetValue(from);
                    // Only arrays get their own copy; a List or a serializable class instance
                    // stays shared with the original, where Unity's serialization would give the
                    // clone its own.
                    if (value is Array array)
                    {
                        var items = (Array)array.Clone();
                        for (int i = 0; i < items.Length; i++)
                        {
                            items.SetValue(Remap(items.GetValue(i), map), i);
                        }
                        value = items;
                    }
                    f.SetValue(to, Remap(value, map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            return value != null && map.TryGetValue(value, out var copy) ? copy : value;
        }

        internal static void Frame()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Scripts().Where(mb => !mb.started && mb.enabled).ToList()).Count > 0)
            {
                foreach (var mb in waiting.Where(Runs))
                {
                    if (!mb.awoken)
                    {
                        Awake(mb);
                    }
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            }
            // FixedUpdate runs exactly once per frame, before Update, and LateUpdate is never
            // called; Unity runs FixedUpdate once per fixed time step, so zero or several times in
            // a frame.
            foreach (var phase in new[] { "FixedUpdate", "Update" })
            {
                foreach (var mb in Scripts())
                {
                    if (Runs(mb))
                    {
                        Call(mb, phase, null);
                    }
                }
            }
            DG.Tweening.DOTween.Step(Time.deltaTime);
            foreach (var go in pendingDestroy)
            {
                all.Remove(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            pendingDestroy.Clear();
            ApplyLoad();
        }

        internal static void ApplyLoad()
        {
            if (pendingLoad != null)
            {
                var name = pendingLoad;
                pendingLoad = null;
                foreach (var go in all.Where(g => g.transform.root.gameObject.scene == active).ToList())
                {
                    go.destroyed = true;
                    all.Remove(go);
                }
                active = new SceneData { name = name };
                if (builders.TryGetValue(name, out var build))
                {
                    build();
                }
            }
        }

        internal static void Reset()
        {
            all.Clear();
            builders.Clear();
            prefabs.Clear();
            pendingDestroy.Clear();
            pendingLoad = null;
            active = new SceneData { name = "" };
            dontDestroy = new SceneData { name = "DontDestroyOnLoad" };
        }
    }
}
