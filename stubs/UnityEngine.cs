// A stand-in for Unity, not Unity: the called members, a frame loop and 2D box physics.
// Here a Vector2 is a 2D Vector3, a RectTransform a Transform and Mathf is Math.
global using Vector2 = UnityEngine.Vector3;
global using RectTransform = UnityEngine.Transform;
global using Mathf = System.Math;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute { }
public enum KeyCode { Space }
public struct Quaternion { public static Quaternion identity; }
/// <summary>
/// Fixed at 0.1 s per frame, unlike Unity, which measures each frame.
/// </summary>
public static class Time { public static float deltaTime = 0.1f; }
public static class Application { public static bool quitting; public static void Quit() => quitting = true; }

public record struct Vector3(float x, float y)
{
    public static readonly Vector3 zero = new(0, 0), one = new(1, 1), up = new(0, 1), right = new(1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f);
}

public static class Input
{
    public static float horizontal;
    public static KeyCode? keyDown;
    public static float GetAxis(string axis) => axis == "Horizontal" ? horizontal : 0;
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public class Object
{
    internal static List<GameObject> live = new();
    public static T[] FindObjectsOfType<T>() => live.SelectMany(g => g.components).OfType<T>().ToArray();
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static void Destroy(GameObject obj, float seconds = 0) => obj.destroyIn = seconds;

    /// <summary>
    /// Copies only the given component onto a new GameObject, unlike Unity, which clones the whole
    /// object with its components and children.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        var copy = new GameObject();
        copy.transform.position = position;
        return copy.Add((T)original.MemberwiseClone());
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    internal List<Component> components = new();
    internal float? destroyIn;
    public GameObject() { transform = Add(new Transform()); live.Add(this); }
    public T AddComponent<T>() where T : Component, new() => Add(new T());
    internal T Add<T>(T component) where T : Component { component.gameObject = this; components.Add(component); return component; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, localScale = Vector3.one;
    Vector3 origin => parent?.position ?? Vector3.zero;
    public Vector3 position { get => origin + localPosition; set => localPosition = value - origin; }
    public void Translate(Vector3 move) => position += move;
}

public class Collider2D : Component { public Vector2 size; public bool isTrigger; }
public record Collision2D(GameObject gameObject);
public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; }
public class Sprite { }
public class SpriteRenderer : Component { public Sprite sprite; }
public class CanvasGroup : Component { public float alpha; }

/// <summary>
/// Has no gravity, unlike Unity, whose default gravity scale is 1.
/// </summary>
public class Rigidbody2D : Component
{
    public Vector2 linearVelocity;
    internal HashSet<Collider2D> contacts = new();
    // Unity's default force mode: one 0.02 s step on a mass of 1.
    public void AddForce(Vector2 force) => linearVelocity += force * 0.02f;
}

public class Engine : Object
{
    public static void Frame()
    {
        var scripts = FindObjectsOfType<MonoBehaviour>();
        foreach (var method in new[] { "Awake", "Start" })
            foreach (var s in scripts.Where(s => !s.started)) s.Call(method);
        foreach (var s in scripts) { s.started = true; s.Call("Update"); }
        // Five 0.02 s steps run per 0.1 s frame (t = 0.01 to 0.09), after Update, whereas Unity
        // steps physics before Update.
        for (float t = 0.01f; t < Time.deltaTime; t += 0.02f)
            foreach (var body in FindObjectsOfType<Rigidbody2D>()) Step(body);
        live.RemoveAll(g => (g.destroyIn -= Time.deltaTime) < 0);
        if (!SceneManager.loading) return;
        live.Clear();
        SceneManager.loading = false;
        SceneManager.scenes[SceneManager.activeScene]();
    }

    static void Step(Rigidbody2D body)
    {
        body.transform.position += body.linearVelocity * 0.02f;
        var box = body.GetComponent<Collider2D>();
        foreach (var other in FindObjectsOfType<Collider2D>().Where(c => c != box))
        {
            var d = other.transform.position - body.transform.position;
            float px = (box.size.x + other.size.x) / 2 - Math.Abs(d.x), py = (box.size.y + other.size.y) / 2 - Math.Abs(d.y);
            if (px <= 0 || py <= 0) { body.contacts.Remove(other); continue; }
            if (!body.contacts.Add(other)) continue;
            if (other.isTrigger) { Send(body, "OnTriggerEnter2D", other); continue; }
            // Only the struck object gets OnCollisionEnter2D, and only the moving body gets
            // OnTriggerEnter2D, unlike Unity, which notifies both.
            Send(other, "OnCollisionEnter2D", new Collision2D(body.gameObject));
            var v = body.linearVelocity;
            body.linearVelocity = px < py ? v with { x = -v.x } : v with { y = -v.y };
        }
    }

    static void Send(Component to, string method, object value) =>
        to.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Call(method, value));
}
