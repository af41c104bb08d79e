// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the scripts and the example host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o && this == o; }

        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                Engine.Send(script, methodName, value);
            }
        }

        /// <summary>
        /// Unlike Unity, whose Find also takes a path of names split by '/', this stub matches the
        /// whole name of one object only.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public Component GetComponent(string type)
        {
            return gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Plain hierarchy: a child keeps its offset from the parent; rotation and scale are not inherited.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }

        /// <summary>
        /// Unlike Unity, which by default composes the turn with the current rotation about the
        /// local axes, this stub adds the angles to the current Euler angles, which differs once
        /// more than one axis is turned.
        /// </summary>
        public void Rotate(Vector3 eulers) { localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        /// <summary>
        /// Unlike Unity, which by default leaves out inactive children, this stub also returns
        /// components on inactive objects below this transform.
        /// </summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            return Engine.objects.Where(o => IsAncestorOf(o.transform))
                .SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
        }

        internal bool IsAncestorOf(Transform other)
        {
            for (Transform t = other; t != null; t = t.parentTransform)
            {
                if (t == this)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
