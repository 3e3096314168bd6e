// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform), written from what the game's scripts call. Engine.cs runs
// it frame by frame. Transform scale is kept but not applied: the placeholder scenes use none.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool Alive => true;

        // As in Unity, a destroyed object equals null and tests false.
        public static implicit operator bool(Object o) => (object)o != null && o.Alive;
        public static bool operator ==(Object a, Object b) => a || b ? ReferenceEquals(a, b) && a : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        internal Object Copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        /// <summary>
        /// Only a GameObject can be cloned here; any other Object fails the cast. Unity also
        /// accepts a component, clones its object and returns the copy of that component.
        /// </summary>
        public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);
        /// <summary>
        /// Any Object other than a GameObject fails the cast here. Unity also destroys a single
        /// component and leaves its object alive.
        /// </summary>
        public static void Destroy(Object obj) => Engine.ToDestroy.Add((GameObject)obj);
        /// <summary>
        /// Only a GameObject passes the cast here. Unity also accepts a component and keeps its
        /// object across loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Component => Engine.Live<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, prefab, kept;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        internal override bool Alive => !destroyed;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour)
                Engine.Wake(this);
            return component;
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool Alive => gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public sealed class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                if (value && !was)
                    Enabled();
            }
        }

        internal virtual void Enabled() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.done = true;
        }

        public void Invoke(string methodName, float time) => StartCoroutine(Delayed(methodName, time));

        IEnumerator Delayed(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
