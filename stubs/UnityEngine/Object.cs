// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Equals stays by reference, so the host's sets and tables still tell destroyed objects apart.
#pragma warning disable CS0660, CS0661
    public class Object
#pragma warning restore CS0660, CS0661
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }
        internal virtual bool Gone => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Gone, bNull = b is null || b.Gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            // A component passed here gives a null "as GameObject" and a NullReferenceException in
            // Host.Copy, whereas Unity clones its game object and returns the matching component.
            GameObject copy = Host.Copy(original as GameObject, parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Host.Copy(original as GameObject, parent) as T;

        public static void Destroy(Object obj) => Destroy(obj, 0);
        /// <summary>
        /// Only game objects can be destroyed in this stub: a component throws
        /// InvalidCastException, while Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t) => Host.DestroyLater((GameObject)obj, t);
        public static void DestroyImmediate(Object obj) => Host.Remove((GameObject)obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        /// <summary>Host side: a new object at the scene's root.</summary>
        public GameObject(string name, bool rectTransform = false)
        {
            this.name = name;
            Attach(rectTransform ? new RectTransform() : new Transform());
            Host.roots.Add(transform);
        }

        internal GameObject(string name, Transform transform)
        {
            this.name = name;
            Attach(transform);
        }

        public Transform transform => (Transform)components[0];
        internal bool activeInHierarchy => !Gone && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) foreach (MonoBehaviour script in Host.Scripts(this)) script.StopAllCoroutines();
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>Host side: adds a component of type T.</summary>
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) =>
            Host.All().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Gone => gameObject.Gone;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>A copy of this component with the same field values.</summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        Vector3 local;
        Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        Vector3 WorldScale => parent is null ? localScale : Times(parent.WorldScale, localScale);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

        /// <summary>The parent's world scale applies to the local position axis by axis, before the parent's rotation.</summary>
        public Vector3 position
        {
            get => parent is null ? local : parent.position + parent.rotation * Times(parent.WorldScale, local);
            set => local = parent is null ? value : Times(parent.rotation.Inverse * (value - parent.position), Inverse(parent.WorldScale));
        }

        static Vector3 Times(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Inverse(Vector3 v) => new Vector3(1 / v.x, 1 / v.y, 1 / v.z);

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = (parent is null ? value : parent.rotation.Inverse * value).Normal;
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                (parentTransform is null ? Host.roots : parentTransform.children).Remove(this);
                parentTransform = value;
                (value is null ? Host.roots : value.children).Add(this);
                position = p;
                rotation = r;
            }
        }

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position = position + (relativeTo == Space.World ? translation : rotation * translation);

        internal override Component Copy()
        {
            Transform copy = (Transform)base.Copy();
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
