// A plain stand-in for the Unity engine, only what src/ and example/Host.cs call.
// A frame runs the behaviours and moves the body: mass and inertia 1, no gravity, collisions or drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class GameObject
{
    public Transform transform = new();
    readonly List<Component> components = new();

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Unlike Unity, which moves bodies in separate fixed physics steps with gravity, one frame
    /// here runs Update and then integrates velocity and angular velocity once over Time.deltaTime.
    /// </summary>
    public void Frame()
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>())
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Call(behaviour, "Update");
        }
        var rb = GetComponent<Rigidbody2D>();
        rb.rotation += rb.angularVelocity * Time.deltaTime;
        transform.position += new Vector3(rb.velocity.x, rb.velocity.y, 0) * Time.deltaTime;
        Input.Clear();
    }

    static void Call(MonoBehaviour behaviour, string name) =>
        behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
}

public class Transform
{
    public Vector3 position;
}

public enum ForceMode2D { Force, Impulse }

public class Rigidbody2D : Component
{
    float mass = 1;
    public float inertia = 1;
    public float rotation;
    internal float angularVelocity;
    public Vector2 velocity;

    /// <summary>
    /// Unity applies a force at the next physics step over the fixed time step; here velocity
    /// changes at once by force times Time.deltaTime, with mass 1.
    /// </summary>
    public void AddForce(Vector2 force)
    {
        velocity.x += force.x / mass * Time.deltaTime;
        velocity.y += force.y / mass * Time.deltaTime;
    }

    public void AddTorque(float torque, ForceMode2D mode) =>
        angularVelocity += torque / inertia * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) * 180 / MathF.PI;
}

public class Animator : Component
{
    public readonly Dictionary<string, object> values = new();
    public void SetBool(string name, bool value) => values[name] = value;
    public void SetFloat(string name, float value) => values[name] = value;
}

public class Animation : Component
{
    readonly Dictionary<string, AnimationState> clips = new();
    /// <summary>
    /// A clip that was never added throws here, where Unity returns null.
    /// </summary>
    public AnimationState this[string name] => clips[name];
    public void AddClip(string name) => clips[name] = new AnimationState();
}

public class AnimationState
{
    public float speed = 1;
}

public enum KeyCode { Space, LeftArrow, RightArrow }

public static class Input
{
    static readonly string[] names = { "space", "left", "right" };
    static readonly HashSet<string> down = new(), up = new();

    public static bool GetKeyDown(string name) => down.Contains(name);
    public static bool GetKeyUp(string name) => up.Contains(name);
    public static bool GetKeyDown(KeyCode key) => GetKeyDown(names[(int)key]);
    public static bool GetKeyUp(KeyCode key) => GetKeyUp(names[(int)key]);

    public static void Press(string word)
    {
        if (word.StartsWith('-')) up.Add(word.Substring(1));
        else down.Add(word);
    }

    internal static void Clear()
    {
        down.Clear();
        up.Clear();
    }
}

public static class Time
{
    /// <summary>
    /// A settable field here, while Unity's Time.deltaTime is read-only.
    /// </summary>
    public static float deltaTime = 1f / 60;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Mathf
{
    public static float MoveTowards(float current, float target, float maxDelta) =>
        Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public override string ToString() => $"({x}, {y})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x}, {y}, {z})";
}
