// Unity engine stand-in (plain replacement for UnityEngine.dll; see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        internal override string GetName() { return go != null ? go.name : base.GetName(); }
        internal override void SetName(string value) { if (go != null) go.name = value; else base.SetName(value); }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

        // Copies this component's own state from the original during Instantiate.
        internal virtual void CopyFrom(Component src, Dictionary<Object, Object> map) { }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        internal bool enabledState;     // OnEnable sent and not yet matched by OnDisable

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                Engine.UpdateEnabled(this);
            }
        }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            enabledValue = ((Behaviour)src).enabledValue;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            base.CopyFrom(src, map);
            CopyFields(this, src, typeof(MonoBehaviour), map);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Start(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType) || m.GetParameters().Length != 0)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try { routine = (IEnumerator)m.Invoke(this, null); }
            catch (Exception e) { Engine.LogException(e); return null; }
            return Start(routine, methodName);
        }

        Coroutine Start(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (go != null && !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            Engine.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            // Unity also has StopCoroutine(Coroutine) and a public StopAllCoroutines; here the
            // only stop-all is the internal StopAll, and there is no Coroutine overload.
            foreach (Coroutine co in Engine.coroutines)
                if (co.owner == this && co.root == routine) co.done = true;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in Engine.coroutines)
                if (co.owner == this && co.method == methodName) co.done = true;
        }

        internal void StopAll()
        {
            foreach (Coroutine co in Engine.coroutines)
                if (co.owner == this) co.done = true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPositionValue;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = Quaternion.Normalized(value); }
        }

        /// <summary>
        /// In Unity, the parent setter and SetParent(p) keep the world position by changing the
        /// local values, as SetParent(p, true) does. Here both keep the local values instead, which
        /// in Unity is SetParent(p, false).
        /// </summary>
        public Transform parent { get { return parentValue; } set { SetParent(value); } }

        // Local values are kept; the world position changes with the new parent.
        public void SetParent(Transform p)
        {
            if (ReferenceEquals(p, parentValue)) return;
            for (Transform t = p; t != null; t = t.parentValue)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("Cannot parent a transform under itself.");
            if (parentValue != null) parentValue.children.Remove(this);
            else Engine.roots.Remove(go);
            parentValue = p;
            if (p != null) p.children.Add(this);
            else if (!go.isDestroyed && !go.isAsset) Engine.roots.Add(go);
            Engine.Refresh(go);
        }

        public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 position
        {
            get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            // Only readable here; Unity's rotation can also be set.
            get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
        }

        public Vector3 lossyScale
        {
            get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localRotationValue * Vector3.Scale(p, localScaleValue) + localPositionValue;
            return parentValue == null ? v : parentValue.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = parentValue == null ? p : parentValue.InverseTransformPoint(p);
            v = Quaternion.Inverse(localRotationValue) * (v - localPositionValue);
            Vector3 s = localScaleValue;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        // Space.Self: the offset is rotated into world space but not scaled.
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers) { localRotation = localRotationValue * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            var t = (Transform)src;
            localPositionValue = t.localPositionValue;
            localRotationValue = t.localRotationValue;
            localScaleValue = t.localScaleValue;
        }
    }
}
