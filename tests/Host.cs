using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its objects, keys and clock in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for a test: a fresh engine, objects built as a scene would, contacts
/// delivered with SendMessage and frames run with the keys held.
/// </summary>
public abstract class Host
{
    protected Host() => Engine.Reset();

    /// <summary>An inactive root to build a scene under; activate it once when it is wired.</summary>
    protected static GameObject Root() => Off("Root", null);

    /// <summary>An inactive object, such as a prefab holder or something a script shows later.</summary>
    protected static GameObject Off(string name, GameObject parent)
    {
        GameObject obj = Level.Child(name, parent);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>A tagged object with a collider at a position, as something to touch.</summary>
    protected static Collider2D Thing(string tag, GameObject parent, float x = 0, float y = 0)
    {
        GameObject obj = Level.Child(tag, parent);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y, 0);
        return obj.AddComponent<BoxCollider2D>();
    }

    protected static void Run(int frames, params KeyCode[] held)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(held);
    }

    /// <summary>Frames with time stopped, as a pause menu stops it.</summary>
    protected static void RunPaused(int frames)
    {
        Time.timeScale = 0;
        Run(frames);
        Time.timeScale = 1;
    }

    protected static void Enter(Component target, Collider2D other) => target.gameObject.SendMessage("OnTriggerEnter2D", other);
    protected static void Exit(Component target, Collider2D other) => target.gameObject.SendMessage("OnTriggerExit2D", other);
    protected static void Hit(Component target, Collider2D other) => target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));

    /// <summary>Sets a private [SerializeField] field, as the inspector does.</summary>
    protected static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
