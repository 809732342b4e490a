// Stand-in for the Unity engine, which isn't rebuilt: the scene's objects and components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the scene holds.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a GameObject from the scene; null is ignored.
        /// </summary>
        public static void  Destroy (Object obj) {
            Engine.Objects.Remove(obj as GameObject);
        }
    }

    /// <summary>
    /// An object of the scene: its components, tag and active state.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject (string name) {
            this.name = name;
            Engine.Objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Deactivating calls OnDisable on the object's enabled behaviours.
        /// </summary>
        public virtual void  SetActive (bool value) {
            if (activeSelf && !value) {
                activeSelf = false;
                foreach (Component c in components.ToArray()) {
                    if (c is Behaviour b && b.enabled) {
                        Engine.Call(b, "OnDisable");
                    }
                }
            }

            activeSelf = value;
        }

        public T AddComponent<T> () where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent (Type type) {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T> () where T : Component {
            return (T) GetComponent(typeof(T));
        }

        public Component[] GetComponents (Type type) {
            return components.FindAll(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// Calls the method of that name on each MonoBehaviour of the object, passing the value to a
        /// method that takes one parameter.
        /// </summary>
        public virtual void  SendMessage (string methodName, object value = null) {
            bool received = false;
            foreach (Component c in components.ToArray()) {
                MethodInfo m = c is MonoBehaviour ? Engine.Method(c, methodName) : null;
                if (m != null) {
                    m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null);
                    received = true;
                }
            }

            if (!received) {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find (string name) {
            return Engine.Objects.Find(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindWithTag (string tag) {
            return Engine.Objects.Find(o => o.activeSelf && o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag (string tag) {
            return Engine.Objects.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public Collider2D collider2D { get { return gameObject.GetComponent<Collider2D>(); } }

        public Component GetComponent (Type type) {
            return gameObject.GetComponent(type);
        }

        public T GetComponent<T> () where T : Component {
            return gameObject.GetComponent<T>();
        }

        public virtual void  SendMessage (string methodName) {
            gameObject.SendMessage(methodName);
        }
    }

    /// <summary>
    /// A component that can be switched on and off.
    /// </summary>
    public class Behaviour : Component
    {
        private bool on = true;

        /// <summary>
        /// Switching an enabled behaviour of an active object off calls its OnDisable.
        /// </summary>
        public bool enabled {
            get { return on; }
            set {
                bool wasOn = on;
                on = value;
                if (wasOn && !value && gameObject.activeSelf) {
                    Engine.Call(this, "OnDisable");
                }
            }
        }
    }

    /// <summary>
    /// A script; the engine calls its Awake, Start, Update and OnDisable by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    /// <summary>
    /// Where an object stands and how it is turned.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public virtual void  Rotate (Vector3 axis, float degrees) {
            Vector3 e = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(Angle(e.x + axis.x * degrees), Angle(e.y + axis.y * degrees), Angle(e.z + axis.z * degrees));
        }

        private static float Angle (float degrees) {
            return ((degrees % 360F) + 360F) % 360F;
        }
    }
}
