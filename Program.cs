/*
 * Runs the scripts without the engine by building one Scene and printing the copy its Awake
 * spawned. After that, each console line is one frame, followed by a line with the camera, the
 * pivoted object, its first vertex in world space and the child, until ReadLine returns null.
 */
using System.Reflection;
using ELNERA.PivotEditor;
using EvbeRex.VFXLibrary.Demo;
using UnityEngine;

Scene scene = new();
Transform copy = scene.Previewer.transform.GetChild(0), t = scene.Pivoted.transform;
Console.WriteLine($"copy {copy.position} scale {copy.localScale}");
while (Console.ReadLine() is string line)
{
    scene.Frame(line);
    Console.WriteLine($"camera {scene.Zoom.transform.position} pivot {t.position} vertex {t.TransformPoint(scene.Mesh.vertices[0])} child {scene.Child.position}");
}

public class Scene
{
    public VFXPreviewer Previewer = new GameObject().AddComponent<VFXPreviewer>();
    public CameraZoom Zoom = new GameObject().AddComponent<CameraZoom>();
    public GameObject Pivoted = new();
    public Transform Child = new GameObject().transform, Pivot = new GameObject().transform;
    public Mesh Mesh = new() { vertices = [Vector3.UnitX, Vector3.UnitY] };

    public Scene()
    {
        (Previewer.target, Previewer.scale, Previewer.transform.position, Time.deltaTime) = (new GameObject(), 2, Vector3.One, 0.02f);
        (Zoom.cam, Zoom.target) = (Zoom.gameObject.AddComponent<Camera>(), Previewer.transform);
        Pivoted.AddComponent<MeshFilter>().mesh = Mesh;
        Child.parent = Pivoted.transform;
        (Pivot.position, Pivot.rotation, Pivot.parent) = (new(3, 0, 0), new(0, 1, 0, 0), Pivoted.transform);
        // RuntimePivotExample reads its pivot from the private field _pivot, so reflection fills
        // it with Pivot: (3,0,0), turned half a turn about Y.
        typeof(RuntimePivotExample).GetField("_pivot", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(Pivoted.AddComponent<RuntimePivotExample>(), Pivot);
        Frame("", "Awake");
    }

    public void Frame(string line, string method = "Update")
    {
        // "scroll 1" parses " 1", the text after the six letters, which float.Parse accepts with
        // its leading space; any other line gives a zero delta.
        Input.mouseScrollDelta = new(line.StartsWith("scroll") ? float.Parse(line[6..]) : 0);
        Input.keyDown = line == "space" ? KeyCode.Space : null;
        // Each frame messages the previewer, then the zoom camera, then the pivoted object.
        foreach (GameObject o in new[] { Previewer.gameObject, Zoom.gameObject, Pivoted })
            o.SendMessage(method);
    }
}
