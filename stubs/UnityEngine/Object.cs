// Plain stand-in for Unity's objects, components and behaviours (UnityEngine): only what the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Experimental.PlayerLoop;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool gone => destroyed;

        // Destroyed objects compare equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.gone) && (b is null || b.gone);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0) => Loop.Later(null, t, obj.Kill);
        internal virtual void Kill() => destroyed = true;

        public static T[] FindObjectsOfType<T>() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new();
        internal static bool loading;
        internal List<Component> components = new();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            all.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // Only Awake is sent, and only the first time; Unity would also call OnEnable or
            // OnDisable here.
            Wake();
        }

        internal void Wake()
        {
            foreach (var component in components.ToArray()) component.Wake();
            foreach (var child in transform.children.ToArray()) child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public void SendMessage(string methodName, object value)
        {
            // A message no component handles is silently ignored here, whereas Unity's default
            // SendMessage options log an error when there is no receiver.
            foreach (var component in components.ToArray()) component.Call(methodName, value);
        }

        internal override void Kill()
        {
            if (destroyed) return;
            destroyed = true;
            all.Remove(this);
            foreach (var child in transform.children) child.gameObject.Kill();
        }
    }

    public class Component : Object
    {
        bool awake;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool gone => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => $"{gameObject.name} ({GetType().Name})";

        internal override void Kill()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }

        internal MethodInfo Method(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        internal object Call(string methodName, params object[] args) => Method(methodName)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

        // Awake runs once, when the object is first active outside a scene or prefab being laid out.
        internal void Wake()
        {
            if (awake || GameObject.loading || !gameObject.activeInHierarchy) return;
            awake = true;
            Call("Awake");
        }
    }

    public class Transform : Component
    {
        Vector3 at;
        Transform up;
        internal List<Transform> children = new();
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => at;
            set
            {
                foreach (var child in children) child.position += value - at;
                at = value;
            }
        }

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => rotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine handle that can be stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Loop.Step(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
        public void Invoke(string methodName, float time) => Loop.Later(this, time, () => Call(methodName));
    }
}
