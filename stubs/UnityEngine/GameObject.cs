// Unity engine stand-in (plain replacement for UnityEngine.dll; see README).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool activeState;      // last activeInHierarchy the components were told about
        internal bool isAsset;          // root of a tree registered with Resources
        private readonly Transform transformValue;
        private string goName;

        /// <summary>
        /// Any string is accepted; Unity rejects a tag that is not defined in the project's tag
        /// list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            goName = name;
            transformValue = new Transform { go = this };
            components.Add(transformValue);
            if (live)
            {
                activeState = true;
                Engine.roots.Add(this);
            }
        }

        internal override string GetName() { return goName; }
        internal override void SetName(string value) { goName = value; }

        public Transform transform { get { return transformValue; } }
        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformValue; t != null; t = t.parentValue)
                    if (!t.go.activeSelfValue || t.go.isAsset) return false;
                return !isDestroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return transformValue;
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // Calls the method on every MonoBehaviour of this object, active or not; a missing method is ignored.
        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>
        /// In Unity this overload requires a receiver and logs an error when no component has the
        /// method.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.isDestroyed) Engine.Send(mb, methodName, value);
        }
    }
}
