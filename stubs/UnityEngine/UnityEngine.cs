// A plain stand-in for the Unity engine: what the game's scripts and the example call, and the loop that runs the scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
}

public static class Time
{
    public static float timeScale = 1, deltaTime, fixedDeltaTime = 0.02f;
}

public static class Input
{
    public static Vector3 mousePosition;
    static int clickFrame;
    /// <summary>
    /// Ignores which button is asked for, unlike Unity, which tells the buttons apart.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => clickFrame == Engine.frame;
    //A click is seen in the next frame only
    public static void Click(Vector3 at) { mousePosition = at; clickFrame = Engine.frame + 1; }
}

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public class Object
{
    public string name;
    public static void Destroy(GameObject o)
    {
        // Removes the object at once, unlike Unity, which destroys it only after the current
        // frame's updates.
        o.transform.SetParent(null);
        Engine.Remove(o.transform);
    }
    //Copies the object, its components' fields and its children into the scene
    public static GameObject Instantiate(GameObject o)
    {
        var copy = new GameObject(o.name) { tag = o.tag };
        copy.transform.position = o.transform.position;
        foreach (var c in o.components.Skip(1)) copy.components.Add(c.CopyTo(copy));
        foreach (Transform child in o.transform) Instantiate(child.gameObject).transform.SetParent(copy.transform);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform;
    internal List<Component> components = new();
    //A new object is in the scene, as in Unity
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
    public bool CompareTag(string t) => tag == t;
    /// <summary>
    /// Only sets the flag: unlike Unity, an inactive object here still gets its messages and
    /// collisions.
    /// </summary>
    public void SetActive(bool active) => activeSelf = active;
    public static GameObject FindGameObjectWithTag(string t) => Engine.scene.Find(o => o.tag == t);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component CopyTo(GameObject o)
    {
        var c = (Component)MemberwiseClone();
        c.gameObject = o;
        return c;
    }
}

public class Transform : Component, IEnumerable
{
    Vector3 at;
    Transform parent;
    List<Transform> children = new();
    //The position in the world: moving a transform moves its children
    public Vector3 position
    {
        get => at;
        set
        {
            foreach (var c in children) c.position += value - at;
            at = value;
        }
    }
    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
    }
    public Transform GetChild(int i) => children[i];
    public void Translate(Vector3 v) => position += v;
    public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public class MonoBehaviour : Component
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class Camera : Component
{
    //A screen point is an offset in world units from the camera's position
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + p;
}

//A box of the given size around its transform, in x and y only: the game is seen from the side
public class Collider : Component
{
    public Vector3 size;
    internal bool Touches(Collider o)
    {
        var d = transform.position - o.transform.position;
        return System.Math.Abs(d.x) * 2 < size.x + o.size.x && System.Math.Abs(d.y) * 2 < size.y + o.size.y;
    }
}

public class SpriteRenderer : Component { public Sprite sprite; }

public class MeshRenderer : Component { public bool enabled = true; }

public class Sprite : Object { }

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

//Runs the scripts as Unity does: each call to Frame plays one frame of 0.02 s
public static class Engine
{
    internal static List<GameObject> scene = new();
    internal static int frame;
    static float steps, clock;
    static HashSet<(Collider, Collider)> touching = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new();

    public static void Frame()
    {
        frame++;
        Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
        clock += Time.deltaTime;
        //One physics step per 0.02 s of scaled time
        for (steps += Time.timeScale; steps >= 1; steps--)
        {
            Send("FixedUpdate");
            Touch();
        }
        Send("Update");
        foreach (var w in waiting.Where(w => clock >= w.at).ToList())
        {
            waiting.Remove(w);
            Resume(w.owner, w.routine);
        }
    }

    //A routine runs to its next WaitForSeconds, and ends with its object
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (scene.Contains(owner.gameObject) && routine.MoveNext())
            waiting.Add((owner, routine, clock + ((WaitForSeconds)routine.Current).seconds));
    }

    internal static void Remove(Transform t)
    {
        scene.Remove(t.gameObject);
        foreach (Transform child in t) Remove(child);
    }

    static void Send(string message)
    {
        foreach (var o in scene.ToList()) Call(o, message);
    }

    //Both objects hear when two colliders begin or cease to overlap
    static void Touch()
    {
        var all = scene.SelectMany(o => o.components.OfType<Collider>()).ToList();
        for (int i = 0; i < all.Count; i++)
        {
            foreach (var b in all.Skip(i + 1))
            {
                var a = all[i];
                bool on = a.Touches(b);
                if (!(on ? touching.Add((a, b)) : touching.Remove((a, b)))) continue;
                Call(a.gameObject, on ? "OnTriggerEnter" : "OnTriggerExit", b);
                Call(b.gameObject, on ? "OnTriggerEnter" : "OnTriggerExit", a);
            }
        }
    }

    //A message is the script's own method of that name; Start comes first
    static void Call(GameObject o, string message, params object[] args)
    {
        if (!scene.Contains(o)) return;
        foreach (var script in o.components.OfType<MonoBehaviour>().ToList())
        {
            var type = script.GetType();
            if (!script.started) type.GetMethod("Start", Found)?.Invoke(script, null);
            script.started = true;
            type.GetMethod(message, Found)?.Invoke(script, args);
        }
    }

    const BindingFlags Found = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
}
