// Stand-in for the Unity engine (a plain stand-in: no renderer, no physics simulation, no audio
// device): the scene's objects, components and behaviours that the game's scripts use. Host wakes
// and steps them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Host.Clone(original as GameObject);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Enable(copy);
            return copy as T;
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here, OnDisable included, so the object equals null
            // straight after the call, unlike Unity, which destroys it after the current Update
            // loop.
            if (obj is GameObject go)
                Host.Destroy(go);
            else if (!ReferenceEquals(obj, null))
                obj.destroyed = true;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where it keeps the object when another scene
        /// loads; Host.Reset destroys it with the rest.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Host.objects.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Host.Enable(this);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was && !activeInHierarchy)
                Host.Disable(this);
            else
                Host.Enable(this);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        // Finds an active object by name, as the engine does.
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                received |= Host.Call(behaviour, methodName, args);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void Invoke(string methodName, float time)
        {
            Host.Schedule(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Host.Cancel(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Host.Cancel(this, methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }
    }

    // A child's position is its parent's position plus its local position; rotation and scale
    // are kept but do not move children.
    public class Transform : Component
    {
        Transform m_Parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                if (m_Parent != null)
                    m_Parent.children.Remove(this);
                m_Parent = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        /// <summary>
        /// Only the position offset is taken, unlike Unity, where the transform's rotation and
        /// scale also change the result.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return position - this.position;
        }
    }

    public class RectTransform : Transform
    {
    }
}
