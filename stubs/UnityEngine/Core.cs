// Plain stand-in of the Unity engine runtime (UnityEngine): objects, components, the transform
// hierarchy and MonoBehaviour. Only the members the game's scripts call; no game logic lives here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => o is null || o.destroyed;
        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => Engine.KeepOnLoad(target);
        /// <summary>
        /// Only a GameObject can be cloned here, because the original is cast to GameObject;
        /// passing a component throws InvalidCastException, whereas Unity clones the component's
        /// whole object and returns the matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)(Object)Engine.Instantiate((GameObject)(Object)original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool asset;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, while Unity gives a plain Transform to objects
            // that are not UI.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.Register(this);
        }

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && !asset && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>The old property: reads activeInHierarchy, writes through SetActive.</summary>
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was && !activeInHierarchy) Engine.Deactivated(this);
            if (!was && activeInHierarchy) Engine.Activated(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            var c = GetComponent<T>();
            if (c != null) return c;
            foreach (var child in transform.children)
            {
                c = child.gameObject.activeInHierarchy ? child.gameObject.GetComponentInChildren<T>() : null;
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>Active objects only, as in Unity.</summary>
        public static GameObject Find(string name) => Engine.Find(name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() where T : class => gameObject.GetComponents<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.destroyed = false;
            if (c is Behaviour b) { b.awoken = false; b.started = false; }
            return c;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it runs no callback, unlike Unity, where enabling or disabling
        /// a script calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentValue;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get => parentValue; set => SetParent(value); }
        public int childCount => children.Count;
        /// <summary>Throws past the end, as Unity does.</summary>
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
                throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        /// <summary>A child's world position follows its parent's.</summary>
        public Vector3 position
        {
            // World position adds the local offsets up the chain and ignores the parents' rotation
            // and scale, unlike Unity. Rotation is stored directly and does not follow the parent
            // either.
            get => parentValue is null ? localPosition : parentValue.position + localPosition;
            set => localPosition = parentValue is null ? value : value - parentValue.position;
        }

        /// <summary>Keeps the world position, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        /// <summary>
        /// Adds to localPosition and ignores the object's rotation, unlike Unity's Translate, which
        /// by default moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z) => localPosition = localPosition + new Vector3(x, y, z);
        /// <summary>
        /// Adds to the Euler angles instead of composing quaternions as Unity does, so rotating
        /// about several axes at once can give a different result.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
            => rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));

        internal override Component CloneFor(GameObject owner) => throw new InvalidOperationException();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector2 sizeDelta;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal object waitingFor;
        internal float resumeAt;
        internal int setFrame;
        internal bool stopped;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            Coroutine c = StartCoroutine((IEnumerator)m.Invoke(this, args));
            if (c != null) c.method = methodName;
            return c;
        }
        /// <summary>Stops this script's coroutines that were started by that name.</summary>
        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
        public static void print(object message) => Debug.Log(message);
    }

    class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
