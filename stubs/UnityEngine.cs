// A plain stand-in for the Unity engine: only what the scripts call.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Reflection;

namespace UnityEngine;

public static class Extensions
{
    extension(Quaternion) { public static Quaternion identity => Quaternion.Identity; }
}

public record struct Vector2(float y);

public class SerializeFieldAttribute : Attribute;

public enum KeyCode { Space }

public static class Input
{
    public static Vector2 mouseScrollDelta;
    public static KeyCode? keyDown;
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public static class Time { public static float deltaTime; }

public class GameObject
{
    readonly List<Component> components = [];
    public GameObject() => AddComponent<Transform>();
    public Transform transform => (Transform)components[0];
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// This stub calls only non-public instance methods of that name and skips components without
    /// one, unlike Unity's SendMessage, which also reaches public methods and by default logs an
    /// error when nothing receives the message.
    /// </summary>
    public void SendMessage(string method)
    {
        foreach (Component c in components)
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    /// <summary>
    /// This stub returns a new empty object posed under parent instead of a clone of original,
    /// unlike Unity, which copies the original with all its components.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        GameObject copy = new();
        (copy.transform.parent, copy.transform.position, copy.transform.rotation) = (parent, position, rotation);
        return copy;
    }
}

public class MonoBehaviour : Component;

public class Camera : Component;

public class MeshFilter : Component { public Mesh mesh; }

public class Mesh
{
    public Vector3[] vertices { get => [.. field]; set; } = [];
    public Vector3[] normals { get => [.. field]; set; } = [];
    // Only drawing needs these.
    public void RecalculateTangents() { }
    public void RecalculateBounds() { }
}

public class Transform : Component
{
    public Vector3 localScale = Vector3.One;
    Vector3 localPosition;
    Quaternion localRotation = Quaternion.Identity;
    readonly List<Transform> children = [];
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public Vector3 forward => TransformDirection(Vector3.UnitZ);
    Quaternion parentRotation => parent?.rotation ?? Quaternion.Identity;

    public Transform parent
    {
        get;
        set
        {
            (Vector3 p, Quaternion r) = (position, rotation);
            field?.children.Remove(this);
            (field = value)?.children.Add(this);
            (position, rotation) = (p, r);
        }
    }

    public Vector3 position { get => ParentPoint(localPosition); set => localPosition = parent?.InverseTransformPoint(value) ?? value; }
    public Quaternion rotation { get => parentRotation * localRotation; set => localRotation = Quaternion.Inverse(parentRotation) * value; }

    public Vector3 TransformPoint(Vector3 point) => ParentPoint(localPosition + Vector3.Transform(point * localScale, localRotation));
    Vector3 ParentPoint(Vector3 local) => parent?.TransformPoint(local) ?? local;

    public Vector3 InverseTransformPoint(Vector3 point) =>
        Vector3.Transform((parent?.InverseTransformPoint(point) ?? point) - localPosition, Quaternion.Inverse(localRotation)) / localScale;

    public Vector3 TransformDirection(Vector3 direction) => Vector3.Transform(direction, rotation);
    public Vector3 InverseTransformDirection(Vector3 direction) => Vector3.Transform(direction, Quaternion.Inverse(rotation));
}
