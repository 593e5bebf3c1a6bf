// A plain stand-in for Unity's engine, not Unity: scene, frame loop, bodies, contacts.
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public void Set(float x, float y, float z) => this = new(x, y, z);
    public void Normalize() => this = x * x + y * y + z * z > 0 ? this * (1 / MathF.Sqrt(x * x + y * y + z * z)) : new();
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    static float Round(float v) => MathF.Round(v, 1) + 0f; // no "-0.0"
    public override string ToString() => FormattableString.Invariant($"({Round(x):F1}, {Round(y):F1}, {Round(z):F1})");
}

public class Object
{
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject { tag = original.tag };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }

    /// <summary>
    /// Removes the object from the scene at once, unlike Unity, which destroys it at the end of the
    /// current frame.
    /// </summary>
    public static void Destroy(GameObject gameObject) => GameObject.scene.Remove(gameObject);
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    static HashSet<(Collider, Collider)> touching = new();
    public string tag;
    public bool activeSelf = true;
    bool started;
    internal List<Component> components = new();

    public GameObject()
    {
        AddComponent<Transform>();
        scene.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string value) => tag == value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject FindWithTag(string value) => scene.Find(o => o.activeInHierarchy && o.tag == value);

    public void SendMessage(string name, object arg = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length > 0 ? new[] { arg } : null);
        }
    }

    static List<GameObject> Active() => scene.Where(o => o.activeInHierarchy).ToList();
    static List<T> Active<T>() => Active().SelectMany(o => o.components).OfType<T>().ToList();

    public static void Frame()
    {
        foreach (var gameObject in Active().Where(o => !o.started))
        {
            gameObject.started = true;
            gameObject.SendMessage("Start");
        }
        Active().ForEach(o => o.SendMessage("Update"));
        Active().ForEach(o => o.SendMessage("FixedUpdate"));
        foreach (var body in Active<Rigidbody>())
        {
            body.transform.position += body.velocity * Time.deltaTime;
            body.velocity *= 1 / (1 + body.drag * Time.deltaTime);
        }
        var colliders = Active<Collider>();
        var now = new HashSet<(Collider, Collider)>();
        foreach (var a in colliders)
        {
            foreach (var b in colliders.Skip(colliders.IndexOf(a) + 1))
            {
                // Any two active colliders touch when their centres are less than one unit apart,
                // unlike Unity, which tests the collider shapes.
                Vector3 d = a.transform.position - b.transform.position;
                // a new touch, unless one of them is just made (a bullet leaving the tank)
                if (d.x * d.x + d.y * d.y + d.z * d.z < 1 && now.Add((a, b)) && !touching.Contains((a, b)) && a.gameObject.started && b.gameObject.started)
                {
                    foreach (var (self, other) in new[] { (a, b), (b, a) })
                    {
                        object arg = a.isTrigger || b.isTrigger ? other : new Collision { gameObject = other.gameObject };
                        self.gameObject.SendMessage(arg is Collider ? "OnTriggerEnter" : "OnCollisionEnter", arg);
                    }
                }
            }
        }
        touching = now;
        Active().ForEach(o => o.SendMessage("LateUpdate"));
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// Looks only at this object's own components, unlike Unity, which also searches the children.
    /// </summary>
    public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

// turns about y alone for forward, Translate and LookAt
public class Transform : Component
{
    public Vector3 position, eulerAngles;
    public Transform parent;
    /// <summary>
    /// A Vector3 of Euler angles here, unlike Unity, where rotation is a Quaternion.
    /// </summary>
    public Vector3 rotation { get => eulerAngles; set => eulerAngles = value; }
    public Vector3 localEulerAngles => eulerAngles;
    float yaw => eulerAngles.y * MathF.PI / 180;
    public Vector3 forward => new(MathF.Sin(yaw), 0, MathF.Cos(yaw));
    public void Rotate(Vector3 angles) => eulerAngles += angles;
    public void Rotate(float x, float y, float z) => Rotate(new(x, y, z));
    public void Translate(float x, float y, float z) => position += forward * z + new Vector3(forward.z * x, y, -forward.x * x);
    public void LookAt(Transform target) => eulerAngles.y = MathF.Atan2(target.position.x - position.x, target.position.z - position.z) * 180 / MathF.PI;
}

public class Collider : Component
{
    public bool isTrigger;
}

public class Collision
{
    public GameObject gameObject;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float drag, angularDrag;
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 seconds for every frame, unlike Unity, where deltaTime is the measured time of
    /// the last frame.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
}

public static class Application
{
    public static int loadedLevel;
    public static Action<int> build;
    public static bool quit;

    public static void LoadLevel(int level)
    {
        GameObject.scene.Clear();
        build(loadedLevel = level);
    }

    public static void Quit() => quit = true;
}
