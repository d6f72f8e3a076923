// Stand-in for the engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform). The engine can't run here: this plain version keeps one scene's objects for
// EngineHost, which plays the engine's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Removes a GameObject at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // A Component passed here becomes null through the cast, so only whole GameObjects are
            // removed in this stub, unlike Unity, whose Destroy also removes a single component.
            EngineHost.DestroyAfter(obj as GameObject, 0f);
        }

        /// <summary>
        /// Removes a GameObject after t seconds of scaled time.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            EngineHost.DestroyAfter(obj as GameObject, t);
        }

        /// <summary>
        /// Copies the original with its children and components into a new active object at the
        /// pose; fields that point inside the original point at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = original.CopyInto(null, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The clone is always made active in this stub, unlike Unity, where a clone keeps the
            // original's activeSelf.
            copy.SetActive(true);
            foreach (object made in copies.Values)
            {
                (made as Component)?.PointAtCopies(copies);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool Destroyed;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !Destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes in this stub: no OnEnable or OnDisable runs, unlike Unity.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        public bool CompareTag(string tag)
        {
            // A tag that is not defined simply gives false in this stub, unlike Unity, which
            // reports an error.
            return this.tag == tag;
        }

        internal GameObject CopyInto(Transform parent, Dictionary<object, object> copies)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in Components)
            {
                if (component != transform)
                {
                    // MemberwiseClone is shallow, so a list or array field stays shared with the
                    // original, and only fields holding a copied object directly are repointed
                    // later; Unity's serialized copy gives the clone its own collections.
                    var made = (Component)component.MemberwiseCopy();
                    made.gameObject = copy;
                    copy.Components.Add(made);
                    copies[component] = made;
                }
            }
            foreach (Transform child in transform.Children)
            {
                child.gameObject.CopyInto(copy.transform, copies);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal object MemberwiseCopy()
        {
            return MemberwiseClone();
        }

        internal void PointAtCopies(Dictionary<object, object> copies)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value != null && copies.TryGetValue(value, out object copy))
                    {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield now; EngineHost resumes it when its wait is over.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// Pose relative to the parent, so a child follows its parent.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        /// <summary>
        /// Setting the parent keeps the world pose.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.Children.Remove(this);
                parentTransform = value;
                value?.Children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }
    }
}
