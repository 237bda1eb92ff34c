/// <summary>
/// Defines the event vocabulary shared with the host. app_event turns event names into int ids by
/// hashing, while unity_event and app_property keep their names as plain strings. AppEventHandler
/// pairs one id with an OnAppEventDelegate callback.
/// </summary>
public struct AppEventHandler
{
    public int mId;
    public OnAppEventDelegate mProc;

    public AppEventHandler(int id_, OnAppEventDelegate proc_)
    {
        mId = id_;
        mProc = proc_;
    }
}

public class app_event
{
    /// <summary>
    /// Each id is the name's string.GetHashCode, which .NET may randomize per process, so compare
    /// these ids only with ids computed in the same run and never store them.
    /// </summary>
    public static int APP_DATA_PATH = "app.set_data_path".GetHashCode();
    public static int APP_CLEAR_CACHE = "app.clear_mem_cache".GetHashCode();
    public static int APP_SET_PROPERTY = "app.set_property".GetHashCode();
    public static int APP_GET_PROPERTY = "app.get_property".GetHashCode();
    public static int VIEW_RESIZE = "view.resize".GetHashCode();
    public static int VIEW_ACTIVATE = "view.activate".GetHashCode();
    public static int SCENE_LOAD = "scene.load".GetHashCode();
    public static int SCENE_UNLOAD = "scene.unload".GetHashCode();
    public static int MODEL_LOAD = "model.load".GetHashCode();
    public static int MODEL_LOAD_PKG = "model.load_pkg".GetHashCode();
    public static int INPUT_CLICK = "input.click".GetHashCode();
    public static int INPUT_DBCLICK = "input.double_click".GetHashCode();
    public static int INPUT_TOUCH = "input.touch".GetHashCode();
    public static int INPUT_ZOOM = "input.zoom".GetHashCode();
}

public class unity_event
{
    /// <summary>
    /// These names stay strings rather than ids; APP_GET_PROPERTY has the same text as app_event's
    /// hashed APP_GET_PROPERTY.
    /// </summary>
    public static string UNITY_INIT = "unity.init";
    public static string UNITY_QUIT = "unity.quit";
    public static string MODEL_LOAD_STATE = "model.load_state";
    public static string MODEL_LOAD_PROGRESS = "model.load_progress";
    public static string INPUT_HIT_INFO = "input.hit_info";
    public static string APP_GET_PROPERTY = "app.get_property";
}

public class app_property
{
    /// <summary>
    /// Property names are dotted. The model controllers' setProperty and getProperty compare
    /// against ".rotate_scale" and ".torque_scale", the same text that follows "ctrl" in
    /// ctrl_rotate_scale and ctrl_torque_scale.
    /// </summary>
    public static string camera_view_size = "camera.view_size";
    public static string camera_fov = "camera.fov";
    public static string ctrl_camera_limit_pitch = "ctrl.camera_limit_pitch";
    public static string ctrl_camera_limit_yaw = "ctrl.camera_limit_yaw";
    public static string ctrl_camera_position = "ctrl.camera_position";
    public static string ctrl_camera_lookat_offset = "ctrl.camera_lookat_offset";
    public static string ctrl_camera_pitch_limit_angle = "ctrl.camera_pitch_limit_angle";
    public static string ctrl_camera_yaw_limit_angle = "ctrl.camera_yaw_limit_angle";
    public static string ctrl_camera_min_distance = "ctrl.camera_min_distance";
    public static string ctrl_camera_max_distance = "ctrl.camera_max_distance";
    public static string ctrl_camera_cur_distance = "ctrl.camera_cur_distance";
    public static string ctrl_rotate_scale = "ctrl.rotate_scale";
    public static string ctrl_torque_scale = "ctrl.torque_scale";
}

/// <summary>
/// name is an int id such as those in app_event, and param holds the string arguments.
/// </summary>
public delegate void OnAppEventDelegate(int name, string[] param);
