// A stand-in for the Unity engine: time, input and quitting, set by the host, and the engine loop that runs frames and contacts.
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time;
    }

    public enum KeyCode
    {
        Space,
        E
    }

    public static class Input
    {
        // what the host holds: axes until they are set again, keys for the next frame
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName)
        {
            // An axis that was never set reads 0 here, unlike Unity, which throws for an axis it
            // does not define.
            return axes.GetValueOrDefault(axisName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Application
    {
        // the host ends the program here
        public static event Action quitting;

        public static void Quit()
        {
            // This stub only raises quitting, unlike Unity, whose built player then also ends.
            quitting?.Invoke();
        }
    }

    public static class Engine
    {
        // One frame: Start once on each new behaviour, then FixedUpdate, then Update; then the keys are up again
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "FixedUpdate");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "Update");
            }
            Input.keysDown.Clear();
        }

        // The physics' part: message is OnTriggerEnter or OnTriggerExit, sent to each side with the other side's collider
        public static void Contact(string message, GameObject a, GameObject b)
        {
            Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
            if (!a.activeSelf || !b.activeSelf || !colliderA || !colliderB || !colliderA.enabled || !colliderB.enabled)
            {
                return;
            }
            Send(a, message, colliderB);
            Send(b, message, colliderA);
        }

        static void Send(GameObject to, string message, Collider other)
        {
            foreach (MonoBehaviour behaviour in to.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, message, other);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Call(Component component, string method, params object[] args)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
