// Unity engine stand-in (plain replacement for UnityEngine.dll; see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool isDestroyed;
        private string objectName = "";

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return objectName; }
        internal virtual void SetName(string value) { objectName = value; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.isDestroyed; }

        // Destroyed objects compare equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool an = IsNull(a), bn = IsNull(b);
            return an && bn;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }
        /// <summary>
        /// Does nothing here; in Unity it keeps the object's root alive when a new scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // Anything that is neither a GameObject nor a Component gets a shallow memberwise
                // copy, so reference-type fields such as arrays and lists stay shared with the
                // original; Unity copies the object's serialized data instead.
                Object c = (Object)original.MemberwiseClone();
                c.name = original.name + "(Clone)";
                return c;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component sc) ((Component)pair.Value).CopyFrom(sc, map);
            Engine.roots.Add(copy);
            Engine.Refresh(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            g.activeSelfValue = src.activeSelfValue;
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (Component sc in src.components)
            {
                if (sc is Transform) continue;
                var c = (Component)Activator.CreateInstance(sc.GetType(), true);
                c.go = g;
                g.components.Add(c);
                map[sc] = c;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.parentValue = g.transform;
                g.transform.children.Add(cc.transform);
            }
            return g;
        }

        // Serialized fields: public or [SerializeField], not static/readonly/[NonSerialized], of a serializable type.
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] SerializedFields(Type type, Type stopAt)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out FieldInfo[] cached)) return cached;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType))
                            list.Add(f);
                return fieldCache[type] = list.ToArray();
            }
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Rect)) return true;
            Type element = t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
                : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (element != null) return !element.IsArray && !(element.IsGenericType && element.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializable(element);
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        }

        internal static void CopyFields(object dst, object src, Type stopAt, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType(), stopAt))
                f.SetValue(dst, CloneValue(f.GetValue(src), map));
        }

        static object CloneValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object copy) ? copy : o;
                case string _: return v;
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map), i);
                    return na;
                case IList list when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object item in list) nl.Add(CloneValue(item, map));
                    return nl;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t.Assembly == typeof(Object).Assembly) return v;
            object c = t.IsValueType ? v
                : t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(c, v, null, map);
            return c;
        }
    }
}
