using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds each test's scene in code, as the engine would load it: an object is set up inactive,
// fields first, then activated; frames are run through the engine's host.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
    }

    protected static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        if (parent)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    protected static T Add<T>(string name, Action<T> setup = null, GameObject parent = null) where T : Component, new()
    {
        var go = Go(name, parent, false);
        var c = go.AddComponent<T>();
        setup?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    protected static bool Alive(UnityEngine.Object o) => o;

    protected static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
    }
}
