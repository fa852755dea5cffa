// Stand-in for the Unity engine (UnityEngine.dll): the object model that the game's scripts use,
// headless. Nothing is drawn; Engine.Frame runs what the engine's player loop would run.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object equals null, as in the engine, so singletons register again after a scene
    /// is reloaded.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool Dead(Object o)
        {
            return (object)o == null || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b))
            {
                return Dead(a) && Dead(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !Dead(o);
        }

        public override bool Equals(object other)
        {
            return other is Object ? this == (Object)other : other == null && Dead(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!Dead(obj))
            {
                Engine.doomed.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
            go.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T && !c.destroyed)
                        {
                            return (T)(object)c;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the GameObject with its children and components. Field values are copied, and
        /// references into the original's hierarchy point at the copy's counterparts.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            // Only the position is applied. The rotation argument is ignored, whereas Unity gives
            // the copy that rotation.
            copy.transform.position = position;
            Engine.AwakeTree(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            go.active = original.active;
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.localScale = original.transform.localScale;
            if (parent != null)
            {
                go.transform.SetParent(parent);
                go.transform.localPosition = original.transform.localPosition;
            }
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    Component added = (Component)System.Activator.CreateInstance(c.GetType());
                    go.Attach(added);
                    map[c] = added;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // The walk stops at Behaviour, so Behaviour's enabled field is never copied and a
            // clone of a disabled component starts enabled; Unity's Instantiate keeps the enabled
            // state. Only Object and Object[] values are remapped: a List field is shared with the
            // original, whereas Unity gives the copy its own list.
            for (System.Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    Object mapped;
                    if (value is Object && map.TryGetValue((Object)value, out mapped))
                    {
                        value = mapped;
                    }
                    else if (value is Object[])
                    {
                        System.Array items = (System.Array)((System.Array)value).Clone();
                        for (int i = 0; i < items.Length; i++)
                        {
                            if (items.GetValue(i) is Object && map.TryGetValue((Object)items.GetValue(i), out mapped))
                            {
                                items.SetValue(mapped, i);
                            }
                        }
                        value = items;
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Awake, Start, FixedUpdate and Update are found by name and called by Engine.Frame.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        readonly Transform root;

        public GameObject(string name)
        {
            this.name = name;
            root = new Transform();
            Attach(root);
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return root; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && ((object)root.parent == null || root.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.AwakeTree(this);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    return (T)c;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.AwakeTree(this);
            return c;
        }
    }

    /// <summary>
    /// position is in world units; a child keeps its offset from its parent.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, with no part for the
            // parent's rotation or scale. In Unity, localPosition is scaled and rotated by the
            // parent.
            get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>
        /// Keeps the world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if ((object)parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if ((object)newParent != null)
            {
                newParent.children.Add(this);
            }
            position = world;
            Engine.AwakeTree(gameObject);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetSiblingIndex(int index)
        {
            // A transform with no parent throws here, since it has no sibling list, while Unity
            // reorders it among the scene's root objects.
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(System.Math.Min(index, siblings.Count), this);
        }
    }
}
