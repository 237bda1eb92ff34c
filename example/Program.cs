// The host's part, a plain stand-in for the Android app that embeds the Unity player and for the
// player itself: it builds the scenes as their scene files would, hands each line of standard input
// to the player as the app's UnitySendMessage would, prints each message to the app as
// msg^param1^param2, runs the frames, and at the end prints what the screen would show.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
    const float cFrameTime = 1f / 60;

    public static void Main()
    {
        AndroidJavaClass.Host = (className, method, args) => Console.WriteLine(string.Join("^", args));
        Player.SceneBuilder = BuildScene;
        BuildScene("test0");
        RunFrames(6);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Length > 0)
            {
                Send(line);
            }
            RunFrames(6);
        }
        RunFrames(60);
        foreach (GameObject go in Player.Objects)
        {
            Console.WriteLine(Describe(go));
        }
        Player.Quit();
    }

    public static void Send(string message)
    {
        try
        {
            PluginInterface.Instance.MessageCenter.MessageFromPlugin(message);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Player.RunFrame(cFrameTime);
        }
    }

    /// <summary>
    /// "test0", the start scene: the main camera, then GameMain with its ModelMgr and AssetMgr.
    /// Any other scene: the main camera and a SceneLogic with its camera switch and music.
    /// </summary>
    public static void BuildScene(string name)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.transform.LookAt(Vector3.zero, Vector3.up);
        if (name != "test0")
        {
            GameObject logic = new GameObject("SceneLogic");
            logic.AddComponent<AudioSource>();
            logic.AddComponent<CameraSwticher>();
            logic.AddComponent<EntranceMusic>();
            return;
        }
        // Inactive until its references are set, as a scene file's objects are before Awake.
        GameObject root = new GameObject("GameMain");
        root.SetActive(false);
        GameMain main = root.AddComponent<GameMain>();
        main.d_model_mgr = new GameObject("ModelMgr").AddComponent<ModelMgr>();
        main.d_model_mgr.transform.parent = root.transform;
        main.d_model_mgr.d_model_cache = new GameObject("AssetMgr").AddComponent<AssetMgr>();
        main.d_model_mgr.d_model_cache.transform.parent = root.transform;
        root.SetActive(true);
    }

    static string Describe(GameObject go)
    {
        string path = go.name;
        for (Transform p = go.transform.parent; p != null; p = p.parent)
        {
            path = p.name + "/" + path;
        }
        Transform t = go.transform;
        return string.Format("{0} active={1} pos={2} rot={3} scale={4}", path, go.activeSelf, Format(t.position), Format(t.eulerAngles), Format(t.localScale));
    }

    static string Format(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
    }
}
