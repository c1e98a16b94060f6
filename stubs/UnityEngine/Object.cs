// A plain stand-in for the Unity engine's API, written for this project; it is not the engine.
// Objects, components and prefabs: only what the scripts in src/ call and the host needs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Puts a copy of the prefab in the scene: a new instance of each component, with the
        /// saved fields copied and references into the original pointed at the copy's own parts.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            Dictionary<Object, Object> parts = new Dictionary<Object, Object> { { original, copy }, { original.transform, copy.transform } };
            foreach (Component part in original.components)
            {
                if (part != original.transform)
                {
                    parts[part] = copy.AddComponent(part.GetType());
                }
            }
            foreach (KeyValuePair<Object, Object> pair in parts)
            {
                for (Type type = pair.Key.GetType(); type != typeof(Object) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && IsSaved(field.FieldType))
                        {
                            field.SetValue(pair.Value, Saved(field.GetValue(pair.Key), parts));
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The kinds of field that the engine saves: numbers, bool, string, enums, its own structs,
        // references to its objects, and arrays of these.
        static bool IsSaved(Type type)
        {
            if (type.IsArray)
            {
                return IsSaved(type.GetElementType());
            }
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsValueType && type.Assembly == typeof(Object).Assembly);
        }

        static object Saved(object value, Dictionary<Object, Object> parts)
        {
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Saved(copy.GetValue(i), parts), i);
                }
                return copy;
            }
            return value is Object part && parts.TryGetValue(part, out Object own) ? own : value;
        }

        /// <summary>Takes effect at the end of the frame; null is ignored.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj != null)
            {
                Engine.doomed.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(GameObject obj)
        {
            obj.kept = true;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        public int layer;

        internal List<Component> components = new List<Component>();
        internal bool live;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
            live = true;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>Finds a live object in the scene; prefabs are not seen.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    /// <summary>No parents: position and rotation are the world's.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 right => rotation * Vector3.right;

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }
}
