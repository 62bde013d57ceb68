using System.Reflection;
using UnityEngine;

/// <summary>
/// Does what the Inspector and the physics engine do for a test: sets fields by name, private
/// [SerializeField] ones included, builds objects and delivers collision and trigger messages.
/// </summary>
static class Inspector
{
    public static T Set<T>(this T target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }

    public static T Add<T>(string name = null) where T : Component, new()
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    public static GameObject Shot(string tag = "Untagged")
    {
        return new GameObject(tag) { tag = tag };
    }

    /// <summary>
    /// Presses the key for one frame and releases it for the next.
    /// </summary>
    public static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Step();
        Input.SetKey(key, false);
        Engine.Step();
    }

    public static void Hit(this Component target, GameObject by)
    {
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(by));
    }

    public static void Enter(this Component target, GameObject other, string message = "OnTriggerEnter")
    {
        target.gameObject.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
    }

    public static void Exit(this Component target, GameObject other) => target.Enter(other, "OnTriggerExit");
}

/// <summary>
/// Each test starts in an empty world.
/// </summary>
public abstract class World
{
    protected World()
    {
        Engine.Reset();
    }
}
