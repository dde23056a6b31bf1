// Stand-in for Unity's engine (UnityEngine): Instantiate. A hierarchy is cloned with its serialized fields
// (public, or [SerializeField]) copied and the references inside it remapped to the clone. In a blank prefab,
// each serialized field of a Component or GameObject type (or an array or list of them) that is still empty
// gets a child named after the field carrying that component, as the prefab's author would have wired it;
// a field of a script type that the object or one above it carries is wired to that one.
// The clone's scripts wake (Awake, OnEnable) before Instantiate returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null) return original.CloneAsset();

            var map = new Dictionary<Object, Object>();
            var tree = new List<GameObject>();
            GameObject clone = CloneTree(source, map, tree);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            foreach (GameObject go in tree.ToArray())
            {
                if (go.blank) foreach (Component c in go.components.ToArray()) Wire(c, tree, 0);
            }
            foreach (GameObject go in tree)
            {
                go.isAsset = false;
                Engine.objects.Add(go);
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>()) Engine.behaviours.Add(mb);
                foreach (Component c in go.components) if (c is ITicking) Engine.ticking.Add(c);
            }
            Transform t = clone.transform;
            if (parent != null)
            {
                Vector3 lp = t.localPosition; Quaternion lr = t.localRotation;
                t.m_Parent = parent;
                parent.children.Add(t);
                if (worldSpace && position == null) { t.position = lp; t.rotation = lr; }
            }
            else Engine.roots.Add(clone);
            if (position != null) { t.position = position.Value; t.rotation = rotation.Value; }
            if (clone.activeInHierarchy) Engine.ActivationChanged(clone, true);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> tree)
        {
            GameObject go = new GameObject(source.name, true);
            tree.Add(go);
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            go.blank = source.blank;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyFrom(source.transform);
            foreach (Component c in source.Live.ToArray())
            {
                if (c is Transform) continue;
                map[c] = go.AddComponentSilently(c.GetType());
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                if (child.m_Destroyed) continue;
                GameObject cc = CloneTree(child.gameObject, map, tree);
                cc.transform.m_Parent = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                bool engine = Engine.IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsStatic || f.IsInitOnly) continue;
                    if (engine)
                    {
                        // An engine component's UnityEvent fields keep whatever the clone's own
                        // constructor made and gain none of the original's listeners; Unity copies
                        // an event's persistent listeners to the clone.
                        if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                        f.SetValue(to, Remap(f.GetValue(from), map, 0));
                    }
                    else if (IsSerialized(f)) f.SetValue(to, Remap(f.GetValue(from), map, 0));
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            if (!f.IsPublic && f.GetCustomAttributes(typeof(SerializeField), true).Length == 0) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsGenericType || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsValueType) return Engine.IsEngineType(t) || t.IsSerializable;
            return t.IsSerializable;
        }

        static object Remap(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array a = v as Array;
            if (a != null)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map, depth + 1), i);
                return copy;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) copy.Add(Remap(e, map, depth + 1));
                return copy;
            }
            if (t.IsClass && t != typeof(string) && t.IsSerializable && depth < 8 && !Engine.IsEngineType(t))
            {
                object copy = New(t);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                {
                    foreach (FieldInfo f in bt.GetFields(Fields))
                    {
                        if (!f.IsStatic && !f.IsInitOnly) f.SetValue(copy, Remap(f.GetValue(v), map, depth + 1));
                    }
                }
                return copy;
            }
            return v;
        }

        /// <summary>Gives each empty serialized reference of a script in a blank prefab the child that its author wired.</summary>
        static void Wire(Component c, List<GameObject> tree, int depth)
        {
            if (depth > 6 || Engine.IsEngineType(c.GetType())) return;
            Wire(c, c.gameObject, tree, depth);
        }

        /// <summary>
        /// Wires the fields of a script, or of a [Serializable] class that a script holds (which Unity
        /// always creates, its references under a child named after the field).
        /// </summary>
        static void Wire(object c, GameObject owner, List<GameObject> tree, int depth)
        {
            for (Type t = c.GetType(); t != null && t != typeof(object) && !Engine.IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!IsSerialized(f) || Prefabs.LeftEmpty(t.Name, f.Name)) continue;
                    Type ft = f.FieldType;
                    if (IsWirable(ft))
                    {
                        // A reference that is already set, remapped from the original, is kept,
                        // and only a null one is filled; Unity would leave such a reference null.
                        if ((Object)f.GetValue(c) != null) continue;
                        f.SetValue(c, Part(owner, f.Name, ft, tree, depth));
                    }
                    else if (ft.IsClass && ft != typeof(string) && !ft.IsArray && !ft.IsGenericType && !typeof(Object).IsAssignableFrom(ft) && !Engine.IsEngineType(ft) && depth < 6)
                    {
                        object inner = f.GetValue(c) ?? New(ft);
                        f.SetValue(c, inner);
                        Wire(inner, Child(owner, f.Name, tree), tree, depth + 1);
                    }
                    else if (ft.IsArray && IsWirable(ft.GetElementType()))
                    {
                        Array a = (Array)f.GetValue(c);
                        // An array with at least one reference set is kept as it is. An array that
                        // is null, empty or all nulls is rebuilt with one made-up child per slot,
                        // keeping its length if it had one and otherwise taking the length from
                        // Prefabs.ArrayCount; Unity would leave such an array as the prefab stored
                        // it.
                        if (a != null && a.Cast<Object>().Any(x => x != null)) continue;
                        Type et = ft.GetElementType();
                        int n = a != null && a.Length > 0 ? a.Length : Prefabs.ArrayCount(t.Name, f.Name);
                        a = Array.CreateInstance(et, n);
                        GameObject holder = Child(owner, f.Name, tree);
                        for (int i = 0; i < n; i++) a.SetValue(Part(holder, i.ToString(), et, tree, depth), i);
                        f.SetValue(c, a);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsWirable(ft.GetGenericArguments()[0]))
                    {
                        IList l = (IList)f.GetValue(c);
                        // Only a null or empty list is rebuilt, and unlike an array its count
                        // always comes from Prefabs.ArrayCount; Unity leaves the list as stored.
                        if (l != null && l.Count > 0) continue;
                        Type et = ft.GetGenericArguments()[0];
                        int n = Prefabs.ArrayCount(t.Name, f.Name);
                        l = (IList)Activator.CreateInstance(ft);
                        GameObject holder = Child(owner, f.Name, tree);
                        for (int i = 0; i < n; i++) l.Add(Part(holder, i.ToString(), et, tree, depth));
                        f.SetValue(c, l);
                    }
                }
            }
        }

        /// <summary>An instance as Unity's serializer makes it: by its parameterless constructor, or without one.</summary>
        static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
        }

        static bool IsWirable(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        }

        static Object Part(GameObject parent, string name, Type type, List<GameObject> tree, int depth)
        {
            // A script that refers to a script of the view holding it (a panel's window, a cell's list) is wired to that one.
            if (type != typeof(GameObject) && !Engine.IsEngineType(type))
            {
                for (Transform t = parent.transform; t != null; t = t.m_Parent)
                {
                    Component up = t.gameObject.Live.FirstOrDefault(type.IsInstanceOfType);
                    if (up != null) return up;
                }
            }
            GameObject child = Child(parent, name, tree);
            if (type == typeof(GameObject)) return child;
            Component comp = child.Live.FirstOrDefault(type.IsInstanceOfType);
            if (comp == null)
            {
                comp = child.AddComponentSilently(type);
                // A script added to a made-up child is itself wired, so nested views are built
                // until Wire stops past depth 6; Unity never adds a component that the prefab
                // lacks.
                if (!Engine.IsEngineType(type)) Wire(comp, tree, depth + 1);
            }
            return comp;
        }

        static GameObject Child(GameObject parent, string name, List<GameObject> tree)
        {
            Transform existing = parent.transform.FindExisting(name) ?? Below(parent.transform, name);
            if (existing != null) return existing.gameObject;
            GameObject go = new GameObject(name, true);
            go.blank = true;
            go.transform.m_Parent = parent.transform;
            parent.transform.children.Add(go.transform);
            tree.Add(go);
            return go;
        }

        /// <summary>
        /// A child that prefabs.txt placed deeper (a label inside its frame, "cell/frame/label"), found by
        /// name within the script's own layout: not inside an object that carries a script of its own.
        /// </summary>
        static Transform Below(Transform parent, string name)
        {
            var queue = new Queue<Transform>(parent.children);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (t.m_Destroyed) continue;
                if (t.name == name) return t;
                if (t.gameObject.Live.Any(c => !Engine.IsEngineType(c.GetType()))) continue;
                foreach (Transform c in t.children) queue.Enqueue(c);
            }
            return null;
        }
    }
}
