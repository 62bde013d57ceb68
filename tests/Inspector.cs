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
        for (System.Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (info != null)
            {
                info.SetValue(target, value);
                return target;
            }
        }
        throw new System.MissingFieldException(target.GetType().Name, field);
    }

    public static T Add<T>(string name = null) where T : Component, new()
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    public static GameObject Tagged(string tag)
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

    public static void Hit(this GameObject target, GameObject by)
    {
        target.SendMessage("OnCollisionEnter", new Collision(by));
    }

    public static void Enter(this GameObject target, GameObject other)
    {
        target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
    }

    public static void Exit(this GameObject target, GameObject other)
    {
        target.SendMessage("OnTriggerExit", other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
    }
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
