// Stand-in for the engine's object model (UnityEngine): objects that read as null once destroyed,
// game objects with components, found by name and tag, cloned by Instantiate, and transforms with
// parents. Only the members that the game scripts, the host and the other stand-ins use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsGone => destroyed;
        static bool Gone(Object o) => o is null || o.IsGone;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);

        /// <summary>A copy in the scene, with its components and children, named name(Clone).</summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone(GameObjectOf(original), null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Clone(GameObjectOf(original), position);

        static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        /// <summary>Destroys the object, and its children, at the end of this frame.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0);
        /// <summary>Destroys the object after t scaled seconds.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            GameObject go = GameObjectOf(obj);
            if (t <= 0) Engine.pendingDestroy.Add(go);
            else Engine.Schedule(t, null, () => { if (go) Engine.pendingDestroy.Add(go); });
        }
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        /// <summary>A new object in the current scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) =>
            Engine.scene.FirstOrDefault(g => !g.destroyed && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.scene.FirstOrDefault(g => !g.destroyed && g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(g => !g.destroyed && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool IsGone => gameObject is null || gameObject.destroyed;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>A copy with the same field values, on another object.</summary>
        internal Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour m) m.started = false;
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Vector3 eulerAngles;

        /// <summary>World position: the parent's position plus the local one.</summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void Rotate(Vector3 euler) => eulerAngles += euler;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Scripts: the engine calls their Start, Update, FixedUpdate and messages.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the named method after t scaled seconds, unless the object is destroyed.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.Schedule(time, this, () => Engine.Call(this, methodName));
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        // There is no sound device: these play nothing.
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>A box of size times the object's absolute scale, centred on its position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;
        public bool freezeRotation;
        internal Vector2 force;
        public void AddForce(Vector2 f) => force = force + f;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>The screen is 600 x 1000 px, 100 px a unit, centred on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Engine.ScreenWidth / 2) / Engine.PixelsPerUnit,
                c.y + (p.y - Engine.ScreenHeight / 2) / Engine.PixelsPerUnit, c.z + p.z);
        }
    }
}
