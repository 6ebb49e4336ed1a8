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

    protected static GameObject At(string name, Vector3 position)
    {
        var go = Go(name);
        go.transform.position = position;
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

    // The main camera looks at the origin, so the screen's centre is on a unit collider there.
    protected static readonly Vector3 Center = new Vector3(400, 300, 0);

    protected static Camera MainCamera()
    {
        var cam = Add<Camera>("Main Camera", c => c.gameObject.tag = "MainCamera");
        cam.transform.position = V(0, 0, -10);
        return cam;
    }

    protected static void Click(Vector3 at)
    {
        Input.mousePosition = at;
        Input.mouseHeld = true;
        Host.Frame();
        Input.mouseHeld = false;
        Host.Frame();
    }

    protected static bool Alive(UnityEngine.Object o) => o;

    protected static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
    }
}
