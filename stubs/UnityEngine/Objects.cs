// Stand-in for the Unity engine's scene objects: game objects, their components and messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    readonly List<Component> components = new List<Component>();
    /// <summary>
    /// A new object's tag is null here, not Untagged as in Unity, and CompareTag accepts any string
    /// rather than rejecting tags that are not defined.
    /// </summary>
    public string tag;

    public GameObject()
    {
        AddComponent<Transform>();
    }

    public Transform transform => GetComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    // Calls the named method, private ones too, on each MonoBehaviour.
    public void SendMessage(string methodName, object value = null)
    {
        // Behaviours without the method are skipped silently here; Unity by default reports an
        // error when no component receives the message.
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

public class Camera : Behaviour
{
}

public class AudioListener : Behaviour
{
}

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Euler(0, 0, 0);
    public Vector3 eulerAngles => rotation.eulerAngles;

    // Faces the target with the world's up kept: yaw from the ground direction, then pitch.
    public void LookAt(Transform target)
    {
        Vector3 d = target.position - position;
        float yaw = Mathf.Atan2(d.x, d.z);
        float pitch = -Mathf.Atan2(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z));
        rotation = Quaternion.Euler(pitch * Mathf.Rad2Deg, yaw * Mathf.Rad2Deg, 0);
    }
}

public class Collision
{
}

public class ControllerColliderHit
{
    public GameObject gameObject;
}
