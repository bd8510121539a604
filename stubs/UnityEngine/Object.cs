// A stand-in for the Unity engine: its objects and components, with only the members that the scripts and the host call.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            // In this stub any non-null reference is true; Unity also gives false for a destroyed
            // object.
            return o is not null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            all.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour)
            {
                Engine.Call(component, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return all.Find(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        List<Transform> children = new List<Transform>();

        public Vector3 forward
        {
            get
            {
                float x = eulerAngles.x * MathF.PI / 180, y = eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
            }
        }

        public Vector3 right
        {
            get
            {
                float y = eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Cos(y), 0, -MathF.Sin(y));
            }
        }

        public void Rotate(Vector3 eulers)
        {
            // Adds the angles component by component with no wrapping, so a pitch of −2 stays −2,
            // unlike Unity, which rotates through a quaternion and reports angles from 0 to 360.
            eulerAngles = eulerAngles + eulers;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            // Only appends to the new parent's list and sets no parent link, unlike Unity, which
            // moves the child out of its old parent.
            parent.children.Add(this);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            // Moves by the full motion with no collision, unlike Unity's CharacterController.
            transform.position = transform.position + motion;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material
    {
        public Color color;
    }

    public class Rigidbody : Component
    {
    }

    public class AudioClip : Object
    {
    }

    // The sound device's stand-in: it names the clip that would play
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}
