/*
 * Gives every test a reset scene, a captured console log and small helpers for building game
 * objects and comparing vectors.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene of the stand-in and keeps what the scripts log.
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();
    /// <summary>
    /// A straight curve from (0,0) to (1,1), so eased progress equals the elapsed fraction and half
    /// the time means half way.
    /// </summary>
    protected static AnimationCurve Linear => new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    protected SceneTest()
    {
        Host.Reset();
        Console.SetOut(log);
    }

    /// <summary>
    /// The parent is set before the local position, so x is relative to the parent; activation
    /// comes last.
    /// </summary>
    protected static GameObject Make(string name, float x = 0, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, 0, 0);
        go.SetActive(active);
        return go;
    }

    protected static Collider Tagged(string tag)
    {
        var go = Make(tag);
        go.tag = tag;
        return go.AddComponent<Collider>();
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    /// <summary>
    /// Scales to length 1; all three zero gives NaN components.
    /// </summary>
    protected static Vector3 Unit(float x, float y, float z) => new Vector3(x, y, z) * (1 / MathF.Sqrt(x * x + y * y + z * z));
}
