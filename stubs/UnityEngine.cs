// Stand-in for the Unity engine and its frame loop
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only null gives false here, unlike Unity, where a destroyed object also tests false.
    /// </summary>
    public static implicit operator bool(Object o) => o is not null;

    // Copies a GameObject and returns the copy or its matching component
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
    {
        var copy = ((original as Component)?.gameObject ?? original as GameObject).Copy(parent);
        copy.transform.position = position;
        return original is GameObject ? (T)(Object)copy : copy.GetComponent<T>();
    }

    /// <summary>
    /// Removes a GameObject from the list at once and ignores components, unlike Unity, which
    /// destroys either at the end of the frame.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag;
    public bool activeSelf = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = Add(new Transform());
        all.Add(this);
    }

    /// <summary>
    /// Only this object's flag changes: Engine.Step still runs an inactive object's children,
    /// unlike Unity, where they stop too.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        component.Call("Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string method, object value = null) => components.ToList().ForEach(c => c.Call(method, value));

    // Copies public fields only, as the engine serializes
    internal GameObject Copy(Transform parent)
    {
        // The copy keeps the original's name, unlike Unity, which appends (Clone).
        var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
        copy.transform.SetParent(parent);
        foreach (var component in components.Skip(1))
        {
            var clone = (Component)Activator.CreateInstance(component.GetType());
            foreach (var field in component.GetType().GetFields())
                field.SetValue(clone, field.GetValue(component));
            copy.Add(clone);
        }
        transform.children.ForEach(c => c.gameObject.Copy(copy.transform));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.tag == tag;

    // Calls the method of that name, private too, if any
    internal object Call(string method, object value = null)
    {
        var found = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        return found?.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    Dictionary<IEnumerator, float> routines = new();

    public void StartCoroutine(string method) => Resume((IEnumerator)Call(method));

    // Runs a routine to its next yield, due again after its WaitForSeconds
    void Resume(IEnumerator routine)
    {
        routines.Remove(routine);
        if (routine.MoveNext())
            routines[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
    }

    internal void ResumeDue() => routines.Where(r => r.Value <= Time.time).Select(r => r.Key).ToList().ForEach(Resume);
}

public class Transform : Component
{
    public Vector3 position, eulerAngles;
    internal List<Transform> children = new();

    /// <summary>
    /// The old parent keeps the child, unlike Unity, which moves it.
    /// </summary>
    public void SetParent(Transform parent) => parent?.children.Add(this);

    public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

    public void Translate(Vector3 translation) => position += translation;
}

public class Collider : Behaviour
{
}

public class AudioSource : Behaviour
{
    public List<AudioClip> played = new();

    public void PlayOneShot(AudioClip clip) => played.Add(clip);
}

public class AudioClip : Object
{
}

public static class Vector2
{
    public static Vector3 right => new(1, 0, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Time
{
    public static float deltaTime, time;
}

public record WaitForSeconds(float seconds);

public class RequireComponent : Attribute
{
    public RequireComponent(Type type)
    {
    }
}

// The engine's loop, which Unity has no call for
public static class Engine
{
    static HashSet<MonoBehaviour> started = new();

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var scripts = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components)
            .OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
        scripts.Where(started.Add).ToList().ForEach(s => s.Call("Start"));
        scripts.ForEach(s => s.Call("Update"));
        scripts.ForEach(s => s.ResumeDue());
        scripts.ForEach(s => s.Call("LateUpdate"));
    }
}
