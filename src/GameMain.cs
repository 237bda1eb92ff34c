/*
 * Bridges a native host plugin and the Unity scene: app events arriving through NotificationCenter
 * carry string arrays, which are parsed and routed to the camera, input and model managers. Awake
 * builds the handler table, then Start registers it and announces UNITY_INIT, so the table has to
 * exist before registration. OnDestroy removes the same handlers and announces UNITY_QUIT. Input
 * events pass first through InputMgr, which fills in derived positions, and then through ModelMgr,
 * which forwards them to model controllers. Scene and view events switch scenes or call the
 * activation hooks on SceneLogic components.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GameMain : MonoBehaviour
{
    //////////////////////////////////////////////////////////////////////////

    string d_root_data_path;

    /// <summary>
    /// Treated as the scene already open at startup, so a SCENE_LOAD naming it only reactivates the
    /// current scene.
    /// </summary>
    string d_cur_scene_name = "test0";

    RectInt d_view_rect;


    /// <summary>
    /// Pairs each app_event id with its handler; the same entries are used to add and to remove
    /// observers, so registration and removal match.
    /// </summary>
    AppEventHandler[] d_event_slot;

    //////////////////////////////////////////////////////////////////////////

    public CameraMgr d_camera_mgr = new CameraMgr();
    /// <summary>
    /// Not created here, unlike the other managers; the handlers read it directly, so it has to be
    /// set on the component before any model or input event arrives.
    /// </summary>
    public ModelMgr d_model_mgr;
    public InputMgr d_input_mgr = new InputMgr();

    //////////////////////////////////////////////////////////////////////////

    void Awake()
    {
        // Keeps this object alive when SCENE_LOAD replaces the scene, so its registered observers
        // stay valid.
        DontDestroyOnLoad(this);
        PluginInterface.Instance.Init();

        build_event_slot();

        build_default_data_path();

        // The main camera's size is read before it is deactivated below, because an inactive
        // camera is no longer returned by Camera.main.
        d_view_rect = new RectInt(0, 0, Camera.main.pixelWidth, Camera.main.pixelHeight);
        d_input_mgr.onViewResize(d_view_rect.width, d_view_rect.height);

        Camera.main.gameObject.SetActive(false);
    }

    void Start()
    {
        register_event();
        PluginInterface.SendMessageToPlugin(unity_event.UNITY_INIT, string.Empty, string.Empty);
    }

    public void OnDestroy()
    {
        unregister_event();
        PluginInterface.SendMessageToPlugin(unity_event.UNITY_QUIT, string.Empty, string.Empty);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void build_default_data_path()
    {
        // Points at the AB_Android folder inside the archive at Application.dataPath, in jar:file
        // URL form; MODEL_LOAD paths are appended to it.
        d_root_data_path = "jar:file://" + Application.dataPath + "!/assets/AB_Android/";
        Debug.LogFormat("[unity] default_data_path: {0}", d_root_data_path);
    }

    void build_event_slot()
    {
        d_event_slot = new AppEventHandler[]
        {
            new AppEventHandler(app_event.APP_CLEAR_CACHE, on_event_APP_CLEAR_CACHE),
            new AppEventHandler(app_event.APP_SET_PROPERTY, on_event_APP_SET_PROPERTY),
            new AppEventHandler(app_event.APP_GET_PROPERTY, on_event_APP_GET_PROPERTY),

            new AppEventHandler(app_event.VIEW_RESIZE, on_event_VIEW_RESIZE),
            new AppEventHandler(app_event.VIEW_ACTIVATE, on_event_VIEW_ACTIVATE),

            new AppEventHandler(app_event.SCENE_LOAD, on_event_SCENE_LOAD),

            new AppEventHandler(app_event.MODEL_LOAD, on_event_MODEL_LOAD),
            new AppEventHandler(app_event.MODEL_LOAD_PKG, on_event_MODEL_LOAD_PACKAGE),

            new AppEventHandler(app_event.INPUT_CLICK, on_event_INPUT_CLICK),
            new AppEventHandler(app_event.INPUT_DBCLICK, on_event_DOUBLE_INPUT_CLICK),
            new AppEventHandler(app_event.INPUT_TOUCH, on_event_INPUT_TOUCH),
            new AppEventHandler(app_event.INPUT_ZOOM, on_event_INPUT_ZOOM),
        };
    }

    void register_event()
    {
        NotificationCenter center = NotificationCenter.GetInstance();
        foreach (AppEventHandler evt in d_event_slot)
        {
            center.AddObsever(evt.mId, evt.mProc);
        }
    }

    void unregister_event()
    {
        // Guards against OnDestroy running on an object whose Awake never built the table.
        if (d_event_slot != null)
        {
            NotificationCenter center = NotificationCenter.GetInstance();
            foreach (AppEventHandler evt in d_event_slot)
            {
                center.RemoveObsever(evt.mId, evt.mProc);
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////

    void on_event_APP_CLEAR_CACHE(int name, string[] param)
    {
        d_model_mgr.d_model_cache.ClearAssetPool();
    }

    void on_event_APP_SET_PROPERTY(int name, string[] param)
    {
        // The key comes in param[1] and the value in param[2]. For "camera.fov" the type is
        // "camera" and pname is ".fov", since only the type text is removed and the dot stays.
        string[] subs = param[1].Split('.');
        string type = subs[0];

        string pname = param[1].Remove(0, type.Length);
        if (type == "camera")
        {
            d_camera_mgr.setProperty(pname, param[2]);
        }
        else if (type == "model")
        {
            d_model_mgr.setProperty(pname, param[2]);
        }
        else if (type == "asset")
        {
            d_model_mgr.d_model_cache.setProperty(pname, param[2]);
        }
        else if (type == "ctrl")
        {
            // A ctrl property goes to every controller of the current model; a type matching no
            // branch is ignored.
            foreach (ModelController ctrl in d_model_mgr.d_ctrl_list)
            {
                ctrl.setProperty(pname, param[2]);
            }
        }
    }

    void on_event_APP_GET_PROPERTY(int name, string[] param)
    {
        // Splits the key as APP_SET_PROPERTY does and replies with an empty value when no receiver
        // holds the name.
        string type = param[1].Split('.')[0];
        string pname = param[1].Remove(0, type.Length);
        string value = null;
        if (type == "camera")
        {
            value = d_camera_mgr.getProperty(pname);
        }
        else if (type == "ctrl")
        {
            foreach (ModelController ctrl in d_model_mgr.d_ctrl_list)
            {
                // The ?? operator short-circuits, so once one controller returns a non-null value
                // the remaining controllers are not asked.
                value = value ?? ctrl.getProperty(pname);
            }
        }
        PluginInterface.SendMessageToPlugin(unity_event.APP_GET_PROPERTY, param[1], value ?? string.Empty);
    }

    void on_event_VIEW_RESIZE(int name, string[] param)
    {
        WB_Rect_I value = new WB_Rect_I();
        // Payload fields start at param[1], as in the other handlers.
        value.read(param, 1);
        d_view_rect = value.value;
        // InputMgr rescales clicks and touches against this size, and ModelMgr drops gesture
        // histories recorded at the old size.
        d_input_mgr.onViewResize(d_view_rect.width, d_view_rect.height);
        d_model_mgr.onViewResize(d_view_rect.width, d_view_rect.height);
        int cameraW = 0, cameraH = 0;
        if (Camera.main)
        {
            cameraW = Camera.main.pixelWidth;
            cameraH = Camera.main.pixelHeight;
        }
        Debug.LogFormat("[unity] view.resize, {0}, {1}, {2}, {3}", d_view_rect.width, d_view_rect.height, cameraW, cameraH);
    }

    void on_event_VIEW_ACTIVATE(int name, string[] param)
    {
        WB_bool value = new WB_bool();
        value.read(param, 1);
        bool b = value.value;
        Debug.LogFormat("[unity] view.activate, {0}", b);
        if (b)
        {
            activeCurrentScene();
        }
        else
        {
            deactiveCurrentScene();
        }
    }

    void on_event_SCENE_LOAD(int name, string[] param)
    {
        string sceneName = param[1];
        if (d_cur_scene_name == sceneName)
        {
            Debug.Log("[unity] scene.load ignore on same, active it");
            activeCurrentScene();
            return;
        }

        // Recycles the current model into the asset cache before the scene is replaced.
        d_model_mgr.changeModel(null, null);

        d_cur_scene_name = sceneName;
        // A single-mode load replaces the open scene; this object survives it through
        // DontDestroyOnLoad.
        SceneManager.LoadScene(sceneName);

        Resources.UnloadUnusedAssets();
    }

    void on_event_MODEL_LOAD(int name, string[] param)
    {
        // param[1] is relative to the root data path and param[2] names the asset in the bundle.
        string path = d_root_data_path + param[1];
        d_model_mgr.changeModel(path, param[2]);
    }

    void on_event_MODEL_LOAD_PACKAGE(int name, string[] param)
    {
        string path = param[1];
        string[] subs = path.Split('/');
        // A path without any '/' is ignored.
        if (subs.Length < 2) { return; }

        string assetName = string.Empty;
        // For "a/pkg/" the split gives ["a","pkg",""], so the asset is "pkg" and the path becomes
        // "a/pkg/pkg"; for "a/pkg" the asset is "pkg" and the path is kept as it is.
        if (path.EndsWith("/"))
        {
            assetName = subs[subs.Length - 2];
            path += assetName;
        }
        else
        {
            assetName = subs[subs.Length - 1];
        }

        d_model_mgr.changeModel(path, assetName);
    }

    void on_event_INPUT_CLICK(int name, string[] param)
    {
        WB_Click value = new WB_Click();
        value.read(param, 1);

        // InputMgr has to run first, because it fills the screen position that the controllers
        // read.
        d_input_mgr.processClick(value);

        d_model_mgr.onClick(value);
    }

    void on_event_DOUBLE_INPUT_CLICK(int name, string[] param)
    {
        WB_Click value = new WB_Click();
        value.read(param, 1);

        d_input_mgr.processClick(value);

        d_model_mgr.onDoubleClick(value);
    }

    void on_event_INPUT_TOUCH(int name, string[] param)
    {
        WB_Touch value = new WB_Touch();
        value.read(param, 1);

        d_input_mgr.processTouch(value);

        d_model_mgr.onTouch(value);
    }

    void on_event_INPUT_ZOOM(int name, string[] param)
    {
        WB_TouchZoom value = new WB_TouchZoom();
        value.read(param, 1);

        d_input_mgr.processTouchZoom(value);

        d_model_mgr.onTouchZoom(value);
    }

    //////////////////////////////////////////////////////////////////////////

    void activeCurrentScene()
    {
        // Every SceneLogic component on the object named SceneLogic is notified; a scene without
        // such an object gets no call.
        GameObject gameLogic = GameObject.Find("SceneLogic");
        if (gameLogic != null)
        {
            SceneLogic[] ls = gameLogic.GetComponents<SceneLogic>();
            for (int i = 0; i < ls.Length; i++)
            {
                ls[i].OnSceneActivate();
            }
        }
    }

    void deactiveCurrentScene()
    {
        GameObject gameLogic = GameObject.Find("SceneLogic");
        if (gameLogic != null)
        {
            SceneLogic[] ls = gameLogic.GetComponents<SceneLogic>();
            for (int i = 0; i < ls.Length; i++)
            {
                ls[i].OnSceneDeactivate();
            }
        }
    }
}
