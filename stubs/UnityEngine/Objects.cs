// Stand-in for the Unity engine: objects, components and the transform hierarchy, with only the
// members that the game's scripts call. Not Unity itself: no rendering, no physics simulation.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        /// <summary>
        /// Copies each component field by field; a field that pointed at the original object or one
        /// of its components points at the clone's.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.SetActive(original.activeSelf);
            clone.components.Clear();
            foreach (var component in original.components)
                clone.components.Add((Component)component.MemberwiseClone());
            clone.transform = (Transform)clone.components[0];
            // The clone gets no children, unlike Unity, which copies the original's whole
            // hierarchy.
            clone.transform.children = new List<Transform>();

            foreach (var component in clone.components)
                for (var type = component.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(component);
                        if (value == original)
                            field.SetValue(component, clone);
                        else if (value is Component other && other.gameObject == original)
                            field.SetValue(component, clone.components[original.components.IndexOf(other)]);
                    }

            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.Wake(clone);
            return clone;
        }

        /// <summary>
        /// The GameObject leaves the scene, its children with it, after t seconds of scaled time.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Destroying anything other than a GameObject does nothing in this stub; Unity would
            // remove that component.
            if (obj is GameObject gameObject)
                Host.destroys.Add((gameObject, Host.clock + t));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        // Unity calls the scripts' private messages by name.
        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class MonoBehaviour : Component
    {
        // A disabled behaviour gets no Update.
        public bool enabled { get; set; } = true;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Host.clock + time, repeat = repeatRate });

        public void CancelInvoke(string methodName) =>
            Host.invokes.RemoveAll(invocation => invocation.target == this && invocation.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>An object is active when it and all its parents are.</summary>
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        /// <summary>
        /// Only a flag is set; Unity would call OnEnable or OnDisable on the object's scripts at
        /// once, which this stub never does. Awake and Start arrive with the next frame.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method on each component that has it; none is no error.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, whose SendMessage by default logs an error when no component has the
            // method.
            foreach (var component in components.ToArray())
                component.Call(methodName, value);
        }

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    /// <summary>A child moves and turns with its parent; scale does not carry over to children.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (worldPosition, worldRotation) = (position, rotation);
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                (position, rotation) = (worldPosition, worldRotation);
            }
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var turn = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
                localRotation *= turn;
            else
                rotation = turn * rotation;
        }

        public void Rotate(Vector3 axis, float angle) => localRotation *= Quaternion.AngleAxis(angle, axis);
    }
}
