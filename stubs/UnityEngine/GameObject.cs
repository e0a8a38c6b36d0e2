// Stand-in for the Unity engine (not Unity's code): scene objects and their components.
// The scene is flat (no parents) and two-dimensional: a transform turns about z only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.Objects.Add(this);
        }

        public string name { get; }

        public Transform transform { get; }

        public bool active { get; set; } = true;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.owner = this;
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name on every script of the object; logs when none has it.
        public void SendMessage(string methodName, object value = null)
        {
            List<MonoBehaviour> receivers = Components.OfType<MonoBehaviour>().Where(s => PlayerLoop.Find(s, methodName) != null).ToList();
            if (receivers.Count == 0)
            {
                // Unity reports a missing receiver as an error by default; this stub only logs it.
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
            foreach (MonoBehaviour script in receivers)
            {
                PlayerLoop.Invoke(script, methodName, value);
            }
        }
    }

    public class Component
    {
        internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            PlayerLoop.StopCoroutine(routine);
        }
    }

    public class Transform : Component
    {
        // The turn about z in degrees, as Rigidbody2D.rotation reads and sets it.
        internal float Angle;

        public Vector3 position { get; set; }

        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }

        public Quaternion rotation
        {
            get => Quaternion.AngleAxis(Angle, Vector3.forward);
            // Only the turn about z is kept, folded into (-180, 180]; unlike Unity, any turn about
            // x or y in the value is lost.
            set
            {
                Angle = 2f * Mathf.Atan2(value.z, value.w) * Mathf.Rad2Deg;
                Angle = Angle > 180f ? Angle - 360f : Angle <= -180f ? Angle + 360f : Angle;
            }
        }

        public Quaternion localRotation
        {
            get => rotation;
            set => rotation = value;
        }

        // Moves in the object's own space: y is along its nose.
        public void Translate(Vector3 translation)
        {
            double radians = Angle * Math.PI / 180.0;
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            position = new Vector3(position.x + translation.x * cos - translation.y * sin,
                position.y + translation.x * sin + translation.y * cos, position.z + translation.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public float rotation
        {
            get => transform.Angle;
            set => transform.Angle = value;
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            // Any name works here and an unset one reads false; Unity warns on a name its
            // controller lacks.
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CharacterController : Component
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: AddComponent in this stub adds nothing else, while Unity adds the
        /// required components with the script.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}
