using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a fresh world: a folder of its own as the data path, the start scene built by
/// the example's own method, its first frames run, and the messages to the app recorded.
/// </summary>
public abstract class Session : IDisposable
{
    protected readonly List<string> Replies = new List<string>();
    /// <summary>The GlobalEvents that Listen asked for: the id and the argument.</summary>
    protected readonly List<KeyValuePair<int, object>> Events = new List<KeyValuePair<int, object>>();
    readonly List<int> mListened = new List<int>();
    readonly string mFolder = Directory.CreateTempSubdirectory("session").FullName;
    readonly string mStartFolder = Directory.GetCurrentDirectory();

    protected Session()
    {
        Directory.SetCurrentDirectory(mFolder);
        Player.Reset();
        AndroidJavaClass.Host = (className, method, args) => Replies.Add(string.Join("^", args));
        Player.SceneBuilder = Host.BuildScene;
        Host.BuildScene("test0");
        Frames(6);
    }

    public void Dispose()
    {
        foreach (int id in mListened)
        {
            GlobalEvent.unsubscribe(id, OnEvent);
        }
        Player.Reset();
        Directory.SetCurrentDirectory(mStartFolder);
        Directory.Delete(mFolder, true);
    }

    protected static void Frames(int count) { Host.RunFrames(count); }

    /// <summary>A message from the app, then the example's 6 frames.</summary>
    protected void Send(string message)
    {
        Post(message);
        Frames(6);
    }

    /// <summary>A message from the app with no frames after it.</summary>
    protected static void Post(string message) { PluginInterface.Instance.MessageCenter.MessageFromPlugin(message); }

    protected void Listen(params int[] ids)
    {
        foreach (int id in ids)
        {
            GlobalEvent.subscribe(id, OnEvent);
            mListened.Add(id);
        }
    }

    bool OnEvent(int evnt, GameObject sender, object arg)
    {
        Events.Add(new KeyValuePair<int, object>(evnt, arg));
        return true;
    }

    /// <summary>A bundle file of the given assets, each a JSON object of components.</summary>
    protected static void WriteBundle(string path, string assets)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllText(path, "{" + assets + "}");
    }

    /// <summary>The sample stone of DESIGN.md, under the given asset name.</summary>
    protected static string Stone(string name)
    {
        return "\"" + name + "\": {\"Renderer\": {}, \"Collider\": {}, \"Rigidbody\": {}, \"ModelClickCtrl\": {\"mCollider\": \"Collider\"}, " +
            "\"StoneRotCtrl\": {}, \"StoneZoomCtrl\": {}, \"ZoomToggle\": {}, \"EventToggleCtrl\": {\"mInvEvents\": [1], " +
            "\"mInvArgs\": [{\"x\": 1, \"y\": 2, \"z\": 0.5}], \"mInvObjects\": [\"ZoomToggle\"]}}";
    }

    /// <summary>A model whose CameraRotCtrl orbits the camera round it.</summary>
    protected const string Orbit = "\"orbit\": {\"Renderer\": {}, \"CameraRotCtrl\": {}}";

    /// <summary>Loads an asset of the bundle "input" and returns the model shown.</summary>
    protected GameObject Load(string asset)
    {
        Send("model.load^input^" + asset);
        return Shown;
    }

    /// <summary>A drag of two steps, 2 frames apart, from (x, y) by (dx, dy) each, then the release.</summary>
    protected static void Drag(float x, float y, float dx, float dy)
    {
        Post("input.touch^1^" + x + "^" + y);
        Frames(2);
        Post("input.touch^2^" + (x + dx) + "^" + (y + dy));
        Frames(2);
        Post("input.touch^3^" + (x + 2 * dx) + "^" + (y + 2 * dy));
        Frames(2);
    }

    protected static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

    protected static ModelMgr Models { get { return GameObject.Find("ModelMgr").GetComponent<ModelMgr>(); } }

    /// <summary>The model that ModelMgr shows, or null.</summary>
    protected static GameObject Shown { get { return Models.transform.childCount > 0 ? Models.transform.GetChild(0).gameObject : null; } }
}
