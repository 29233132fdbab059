/*
 * Checks the scripts through the Scene harness, one behaviour per test. xUnit builds a new
 * ScriptTests, and so a new Scene already past Awake, for every test. Poses are compared by exact
 * Vector3 equality.
 */
using ELNERA.PivotEditor;
using UnityEngine;
using Xunit;

public class ScriptTests
{
    readonly Scene scene = new();

    [Fact]
    public void WheelMovesCameraAlongForwardToTargetAndBack()
    {
        Transform cam = scene.Zoom.transform;
        (cam.rotation, scene.Zoom.target.position) = (scene.Pivot.rotation, Vector3.One);
        scene.Frame("scroll 1");
        // Turned half a turn about Y, the camera's forward is (0,0,-1), so scrolling 1 expects it
        // three units back at (1,1,4), and scrolling -1 then expects five units, at (1,1,6).
        Assert.Equal(Vector3.One - cam.forward * 3, cam.position);
        scene.Frame("scroll -1");
        Assert.Equal(Vector3.One - cam.forward * 5, cam.position);
    }

    [Fact]
    public void AwakeSpawnsScaledCopyAtPreviewer()
    {
        Transform copy = scene.Previewer.transform.GetChild(0);
        Assert.Equal((Vector3.One, new Vector3(2)), (copy.position, copy.localScale));
    }

    [Fact]
    public void SetPivotKeepsSurfaceAndChildrenWithFewerNormalsOrNoMesh()
    {
        Transform t = scene.Pivoted.transform;
        (t.rotation, t.localScale) = (scene.Pivot.rotation, new(2, 1, 4));
        scene.Mesh.normals = [Vector3.UnitZ];
        // Gathers every world vertex, world normal direction and the child position, so one array
        // comparison proves SetPivot moved nothing visible; the mesh keeps two vertices but one
        // normal.
        Func<Vector3[]> world = () => [.. scene.Mesh.vertices.Select(t.TransformPoint), .. scene.Mesh.normals.Select(t.TransformDirection), scene.Child.position];
        Vector3[] before = world();
        Quaternion rotation = new(0.5f, 0.5f, 0.5f, 0.5f);
        RuntimePivot.SetPivot(scene.Pivoted, Vector3.One, rotation);
        Assert.Equal(before, world());
        Assert.Equal((Vector3.One, rotation, t), (t.position, t.rotation, scene.Child.parent));
        // Pivot has no MeshFilter, so this covers an object without a mesh.
        RuntimePivot.SetPivot(scene.Pivot.gameObject, Vector3.One, rotation);
        Assert.Equal(Vector3.One, scene.Pivot.position);
    }

    [Fact]
    public void SpaceAppliesPivotPoseOnlyOnItsFrame()
    {
        Transform t = scene.Pivoted.transform;
        scene.Frame("");
        Assert.Equal(Vector3.Zero, t.position);
        scene.Frame("space");
        Assert.Equal((scene.Pivot.position, scene.Pivot.rotation), (t.position, t.rotation));
    }
}
