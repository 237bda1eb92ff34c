public class WB_Rect_I
{
    public UnityEngine.RectInt value;

    public int read(string[] param, int seek_offset)
    {
        string xMin = param[seek_offset++];
        string yMin = param[seek_offset++];
        string width = param[seek_offset++];
        string height = param[seek_offset++];
        value.xMin = int.Parse(xMin);
        value.yMin = int.Parse(yMin);
        value.width = int.Parse(width);
        value.height = int.Parse(height);
        return seek_offset;
    }
}
public class WB_Touch
{
    public int mFingureId;
    public UIGestureRecognizerState mPhase;
    public float mTimeStamp;
    public UnityEngine.Vector2 mRawPosition;
    public UnityEngine.Vector2 mPosition;
    public UnityEngine.Vector2 mDeltaPosition;
    public float mTime;
    public float mDeltaTime;

    /// <summary>
    /// Consumes three strings: the phase as an integer UIGestureRecognizerState, then x and y. It
    /// returns the offset after them. float.Parse uses the current culture, so the decimal
    /// separator must match it.
    /// </summary>
    public int read(string[] param, int seek_offset)
    {
        string phase = param[seek_offset++];
        string x = param[seek_offset++];
        string y = param[seek_offset++];
        // Only one finger is tracked, so the id is always 0. Position starts equal to the raw
        // position, and the delta and time fields start at zero.
        mFingureId = 0;
        mPhase = (UIGestureRecognizerState)int.Parse(phase);
        mRawPosition.x = float.Parse(x);
        mRawPosition.y = float.Parse(y);
        mPosition = mRawPosition;
        mDeltaPosition = UnityEngine.Vector2.zero;
        mTimeStamp = UnityEngine.Time.realtimeSinceStartup;
        mTime = 0f;
        mDeltaTime = 0f;
        return seek_offset;
    }
}
public class WB_TouchZoom
{
    public UIGestureRecognizerState mPhase;
    public float mScale;
    public float mTimeStamp;
    public float mDeltaTime;

    /// <summary>
    /// Consumes two strings: the phase as an integer UIGestureRecognizerState, then the zoom scale.
    /// </summary>
    public int read(string[] param, int seek_offset)
    {
        string phase = param[seek_offset++];
        string scale = param[seek_offset++];
        mPhase = (UIGestureRecognizerState)int.Parse(phase);
        mScale = float.Parse(scale);
        mTimeStamp = UnityEngine.Time.realtimeSinceStartup;
        mDeltaTime = 0f;
        return seek_offset;
    }
}
public class WB_Click
{
    public UnityEngine.Vector2 mRawPosition;
    public UnityEngine.Vector2 mScreenPosition;
    public float mTimeStamp;

    /// <summary>
    /// Consumes two strings, x and y. The screen position starts as an exact copy of the raw
    /// position.
    /// </summary>
    public int read(string[] param, int seek_offset)
    {
        string x = param[seek_offset++];
        string y = param[seek_offset++];
        mRawPosition.x = float.Parse(x);
        mRawPosition.y = float.Parse(y);
        mScreenPosition = mRawPosition;
        mTimeStamp = UnityEngine.Time.realtimeSinceStartup;
        return seek_offset;
    }
}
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
/// <summary>
/// Ids are string hash codes, so an incoming id matches only if it was hashed the same way in the
/// same runtime. Two different names could in principle share a hash.
/// </summary>
public class app_event
{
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
    public static string UNITY_INIT = "unity.init";
    public static string UNITY_QUIT = "unity.quit";
    public static string MODEL_LOAD_STATE = "model.load_state";
    public static string MODEL_LOAD_PROGRESS = "model.load_progress";
    public static string INPUT_HIT_INFO = "input.hit_info";
    public static string APP_GET_PROPERTY = "app.get_property";
}
public class app_property
{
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
public class CameraSwticher : SceneLogic
{
    private UnityEngine.Camera[] mAllCamera;

    private void Start()
    {
        mAllCamera = UnityEngine.Object.FindObjectsOfType<UnityEngine.Camera>();
    }

    private void Update()
    {
    }

    public override void OnSceneActivate()
    {
        for (int i = 0; i < mAllCamera.Length; i++)
        {
            mAllCamera[i].gameObject.SetActive(true);
        }
    }

    public override void OnSceneDeactivate()
    {
        for (int i = 0; i < mAllCamera.Length; i++)
        {
            mAllCamera[i].gameObject.SetActive(false);
        }
    }
}
public class EntranceMusic : SceneLogic
{
    private UnityEngine.AudioSource mAS;

    private void Start()
    {
        mAS = transform.GetComponent<UnityEngine.AudioSource>();
        PlayMusic();
    }

    private void Update()
    {
    }

    public override void OnSceneActivate()
    {
        PlayMusic();
    }

    public override void OnSceneDeactivate()
    {
        StopMusic();
    }

    private void PlayMusic()
    {
        if (mAS != null)
        {
            mAS.Play();
        }
    }

    private void StopMusic()
    {
        if (mAS != null)
        {
            mAS.Stop();
        }
    }
}
public class SceneLogic : UnityEngine.MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public virtual void OnSceneActivate()
    {
    }

    public virtual void OnSceneDeactivate()
    {
    }
}
public class ActiveToggle : ToggleObject
{
    public UnityEngine.GameObject[] mTargets;

    /// <summary>
    /// Acts only at the exact endpoints 0 and 1, and ignores every value in between. With no
    /// targets set, it switches its own GameObject.
    /// </summary>
    protected override void applyLerp(float v)
    {
        bool active = false;
        if (v == 0f)
        {
            active = false;
        }
        else if (v == 1f)
        {
            active = true;
        }
        else
        {
            return;
        }
        if (mTargets == null || mTargets.Length == 0)
        {
            gameObject.SetActive(active);
        }
        else
        {
            foreach (UnityEngine.GameObject target in mTargets)
            {
                target.SetActive(active);
            }
        }
    }
}
[UnityEngine.RequireComponent(typeof(UnityEngine.Renderer))]
public class AlphaFadeToggle : ToggleObject
{
    private UnityEngine.Renderer mRenderer;
    private UnityEngine.Color mColor;
    public bool mbDeactivateAfterFadeOut;

    private void Start()
    {
        mRenderer = GetComponent<UnityEngine.Renderer>();
        if (mRenderer != null)
        {
            // Accessing material gives this renderer its own material instance, so the fade does
            // not affect other objects sharing it.
            mColor = mRenderer.material.color;
        }
        // Start here hides the base Start rather than overriding it, so Unity calls only this one.
        // The explicit call is what sets isAlive, isOn and isFinished.
        base.Start();
    }

    protected override void applyLerp(float v)
    {
        mColor.a = v;
        if (mRenderer != null)
        {
            mRenderer.material.color = mColor;
        }
    }

    /// <summary>
    /// The object is activated before fading, so a fade in can start from an inactive object.
    /// </summary>
    protected override void onStart()
    {
        gameObject.SetActive(true);
    }

    protected override void onEnd()
    {
        // Deactivates only when alpha ended at exactly 0, meaning after a fade out.
        if (mbDeactivateAfterFadeOut && mColor.a == 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
public class AnimationToggle : UnityEngine.MonoBehaviour
{
    public string mOnAnim;
    public string mOffAnim;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
public class AudioFadeToggle : ToggleObject
{
    private UnityEngine.AudioSource mAudio;
    public bool mbDeactivateAfterFadeOut;

    private void Start()
    {
        mAudio = GetComponent<UnityEngine.AudioSource>();
        // Start hides the base Start, so this call is required to initialise the toggle state.
        base.Start();
    }

    protected override void applyLerp(float v)
    {
        if (mAudio != null)
        {
            mAudio.volume = v;
        }
    }

    protected override void onEnd()
    {
        if (mbDeactivateAfterFadeOut && mAudio != null && mAudio.volume == 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
public class BlendShapeToggle : ToggleObject
{
    private UnityEngine.SkinnedMeshRenderer mSkin;

    private void Start()
    {
        mSkin = GetComponent<UnityEngine.SkinnedMeshRenderer>();
        // Start hides the base Start, so this call is required to initialise the toggle state.
        base.Start();
    }

    protected override void applyLerp(float v)
    {
        if (mSkin != null)
        {
            // Sets blend shape index 0 only. The lerp range must be given in the units the blend
            // shape weight uses.
            mSkin.SetBlendShapeWeight(0, v);
        }
    }
}
public class ToggleArg
{
    public UnityEngine.Vector3 v3d;
}
/// <summary>
/// Drives a 0..1 style lerp and pushes each value into applyLerp. isOn is the target state,
/// isFinished means no lerp is running, and isAlive goes false once a shutdown flag matches the
/// finished state. Subclasses that declare their own Start must call base.Start, or these flags are
/// never initialised.
/// </summary>
public class ToggleObject : UnityEngine.MonoBehaviour
{
    public bool bInitOn;
    public bool bShutdownAfterToggleOn;
    public bool bShutdownAfterToggleOff;
    protected Lerp0To1 mLerp = new Lerp0To1();

    public bool isOn { get; protected set; }

    public bool isFinished { get; protected set; }

    public bool isAlive { get; protected set; }

    protected void Start()
    {
        isAlive = true;
        isOn = bInitOn;
        isFinished = true;
    }

    /// <summary>
    /// The final value is applied once more when the lerp arrives, so the last frame lands exactly
    /// on the end value before onEnd runs.
    /// </summary>
    protected virtual void Update()
    {
        bool arrived = mLerp.Update();
        if (mLerp.InProgress)
        {
            isFinished = false;
            float current = mLerp.CurrentValue.x;
            applyLerp(current);
        }
        else if (arrived)
        {
            isFinished = true;
            float final = mLerp.CurrentValue.x;
            applyLerp(final);
            if (bShutdownAfterToggleOn && isOn)
            {
                isAlive = false;
            }
            if (bShutdownAfterToggleOff && !isOn)
            {
                isAlive = false;
            }
            onEnd();
        }
    }

    /// <summary>
    /// v3d.x is the start value, v3d.y the end value, and v3d.z is passed as the third lerp
    /// argument. The start value is applied immediately, so there is no frame showing the old
    /// state. If the lerp reports it has already arrived, the end handling runs here instead of in
    /// Update.
    /// </summary>
    public virtual void toggleOn(UnityEngine.GameObject sender, ToggleArg v)
    {
        UnityEngine.Vector3 range = v.v3d;
        mLerp.StartLerp(range.x, range.y, range.z);
        onStart();
        applyLerp(range.x);
        isOn = true;
        isFinished = mLerp.LastArriveEnd;
        if (isFinished)
        {
            if (bShutdownAfterToggleOn)
            {
                isAlive = false;
            }
            onEnd();
        }
    }

    /// <summary>
    /// Runs the same range backwards, from y to x.
    /// </summary>
    public virtual void toggleOff(UnityEngine.GameObject sender, ToggleArg v)
    {
        UnityEngine.Vector3 range = v.v3d;
        mLerp.StartLerp(range.y, range.x, range.z);
        onStart();
        applyLerp(range.y);
        isOn = false;
        isFinished = mLerp.LastArriveEnd;
        if (isFinished)
        {
            if (bShutdownAfterToggleOff)
            {
                isAlive = false;
            }
            onEnd();
        }
    }

    public virtual void toggleInv(UnityEngine.GameObject sender, ToggleArg v)
    {
        if (isOn)
        {
            toggleOff(sender, v);
        }
        else
        {
            toggleOn(sender, v);
        }
    }

    /// <summary>
    /// Only marks the toggle finished. It does not stop the lerp itself, so Update can still apply
    /// values.
    /// </summary>
    public virtual void stop()
    {
        isFinished = true;
    }

    protected virtual void applyLerp(float v)
    {
    }

    protected virtual void onStart()
    {
    }

    protected virtual void onEnd()
    {
    }
}
public class ZoomToggle : ToggleObject
{
    /// <summary>
    /// When set, the current x scale replaces the start value on toggle on and the end value on
    /// toggle off. This modifies the passed ToggleArg.
    /// </summary>
    public bool mbUseCurrent;

    public override void toggleOn(UnityEngine.GameObject sender, ToggleArg v)
    {
        if (mbUseCurrent)
        {
            v.v3d.x = transform.localScale.x;
        }
        base.toggleOn(sender, v);
    }

    public override void toggleOff(UnityEngine.GameObject sender, ToggleArg v)
    {
        if (mbUseCurrent)
        {
            v.v3d.y = transform.localScale.x;
        }
        base.toggleOff(sender, v);
    }

    /// <summary>
    /// Scale is applied uniformly, and only the x axis is read back.
    /// </summary>
    protected override void applyLerp(float v)
    {
        UnityEngine.Vector3 scale = new UnityEngine.Vector3(v, v, v);
        gameObject.transform.localScale = scale;
    }
}
public class WB_Util
{
    public const float F_ELIPSON = 0.01f;

    /// <summary>
    /// Builds the rotation axis for a drag. The screen y is flipped, and the axis is the move
    /// rotated a quarter turn in the view plane, so it lies perpendicular to the drag. It is then
    /// mapped into world space by the main camera. For example, a rightward drag (1,0) gives the
    /// axis (0,-1,0) in camera space. This throws if no camera is tagged main.
    /// </summary>
    public static UnityEngine.Vector3 RotAxisOfScreenDeltaMove(UnityEngine.Vector2 dv)
    {
        UnityEngine.Vector3 move = new UnityEngine.Vector3(dv.x, -dv.y, 0f);
        UnityEngine.Vector3 axis = new UnityEngine.Vector3(move.y, -move.x, 0f);
        UnityEngine.Matrix4x4 cameraToWorld = UnityEngine.Camera.main.cameraToWorldMatrix;
        UnityEngine.Vector3 worldAxis = cameraToWorld.MultiplyVector(axis);
        return worldAxis;
    }

    public static System.Collections.ArrayList CopyChildren(UnityEngine.Transform p)
    {
        System.Collections.ArrayList children = new System.Collections.ArrayList();
        for (int i = 0; i < p.childCount; i++)
        {
            UnityEngine.Transform child = p.GetChild(i);
            children.Add(child);
        }
        return children;
    }

    /// <summary>
    /// Destroys the children from a snapshot list, so the loop never depends on the live child list
    /// changing underneath it.
    /// </summary>
    public static void DestroyAllChildren(UnityEngine.Transform p)
    {
        if (p.childCount > 0)
        {
            System.Collections.ArrayList children = CopyChildren(p);
            foreach (UnityEngine.Transform child in children)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Returns the oldest index whose time still lies within duration of the last touch. With times
    /// 0, 0.1, 0.2, 0.3 and duration 0.15, the scan stops at 0.1 (0.3-0.1 &gt;= 0.15) and returns
    /// index 2. A single-element list returns 0, and an empty list throws.
    /// </summary>
    public static int FindDurationTouchPoint(System.Collections.Generic.List<WB_Touch> tl, float duration)
    {
        int lastIndex = tl.Count - 1;
        WB_Touch last = tl[lastIndex];
        int index = lastIndex;
        index--;
        for (; index >= 0; index--)
        {
            WB_Touch touch = tl[index];
            if (last.mTime - touch.mTime >= duration)
            {
                break;
            }
        }
        index++;
        return index;
    }

    /// <summary>
    /// Within the same time window, searches back from the newest touch for a point where the path
    /// reverses. Such a point is one where the movement before it and the movement after it point
    /// opposite ways along the overall start-to-last direction. If no reversal is found, it returns
    /// the window start.
    /// </summary>
    public static int GetFinalTurningPoint(System.Collections.Generic.List<WB_Touch> tl, float duration)
    {
        int lastIndex = tl.Count - 1;
        WB_Touch last = tl[lastIndex];
        int startIndex = lastIndex;
        startIndex--;
        for (; startIndex >= 0; startIndex--)
        {
            WB_Touch touch = tl[startIndex];
            if (last.mTime - touch.mTime >= duration)
            {
                break;
            }
        }
        startIndex++;
        // With only the last touch in the window there are no middle points to test.
        if (startIndex == lastIndex)
        {
            return startIndex;
        }
        WB_Touch start = tl[startIndex];
        UnityEngine.Vector2 overall = last.mPosition - start.mPosition;
        for (int i = lastIndex - 1; i > startIndex; i--)
        {
            WB_Touch middle = tl[i];
            UnityEngine.Vector2 before = middle.mPosition - start.mPosition;
            UnityEngine.Vector2 after = last.mPosition - middle.mPosition;
            float dotBefore = UnityEngine.Vector2.Dot(before, overall);
            float dotAfter = UnityEngine.Vector2.Dot(after, overall);
            if (dotBefore * dotAfter < 0f)
            {
                return i;
            }
        }
        return startIndex;
    }

    /// <summary>
    /// The box is seeded at the mean of all renderer centres with zero size and then grown to cover
    /// every renderer. With no renderers the division is 0/0, so the centre becomes NaN.
    /// </summary>
    public static UnityEngine.Bounds CalcModelBounds(UnityEngine.Transform tfm)
    {
        UnityEngine.Vector3 center = UnityEngine.Vector3.zero;
        UnityEngine.Renderer[] renderers = tfm.GetComponentsInChildren<UnityEngine.Renderer>();
        foreach (UnityEngine.Renderer renderer in renderers)
        {
            center += renderer.bounds.center;
        }
        center /= renderers.Length;
        UnityEngine.Bounds bounds = new UnityEngine.Bounds(center, UnityEngine.Vector3.zero);
        foreach (UnityEngine.Renderer renderer in renderers)
        {
            bounds.Encapsulate(renderer.bounds);
        }
        return bounds;
    }

    public static string CombineAssetPath(string bunlePath, string assetName)
    {
        return bunlePath + "/" + assetName;
    }

    public static UnityEngine.Color RandomColor()
    {
        // Each channel stays within 0.5 to 1, so the colours are always light. Alpha is always 1.
        float r = UnityEngine.Random.Range(0.5f, 1f);
        float g = UnityEngine.Random.Range(0.5f, 1f);
        float b = UnityEngine.Random.Range(0.5f, 1f);
        return new UnityEngine.Color(r, g, b, 1f);
    }

    public static void PrintTraceBack(params string[] args)
    {
        string text = "[unity]traceback: ";
        for (int i = 0; i < args.Length; i++)
        {
            text = text + i.ToString() + "[" + args[i] + "], ";
        }
        System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(true);
        System.Diagnostics.StackFrame[] frames = trace.GetFrames();
        for (int i = 0; i < frames.Length; i++)
        {
            text = text + "\r\n FileName=" + frames[i].GetFileName() + ", fullname=" + frames[i].GetMethod().DeclaringType.FullName + ", function=" + frames[i].GetMethod().Name + ", LineNo.=" + frames[i].GetFileLineNumber();
        }
        UnityEngine.Debug.Log(text);
    }
}
public class BillBoard2D : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject mIndicator;
    private UnityEngine.RectTransform mTransform;
    public string mTargetCanvas = "UICanvas";

    /// <summary>
    /// The object is reparented under the named canvas. If no such canvas exists, Find returns null
    /// and this line throws.
    /// </summary>
    private void Start()
    {
        mTransform = GetComponent<UnityEngine.RectTransform>();
        UnityEngine.GameObject canvas = UnityEngine.GameObject.Find(mTargetCanvas);
        transform.SetParent(canvas.transform);
        AnchorTo();
    }

    private void Update()
    {
        AnchorTo();
    }

    private void AnchorTo()
    {
        UnityEngine.Vector3 worldPos = mIndicator.transform.position;
        UnityEngine.Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(worldPos);
        // Depth is dropped, so only the screen x and y position the label. Points behind the
        // camera still map to a screen position.
        screenPos.z = 0f;
        mTransform.position = screenPos;
    }
}
public class DetatchFromParent : UnityEngine.MonoBehaviour
{
    public string mTargetParent;

    private void Start()
    {
        if (string.IsNullOrEmpty(mTargetParent))
        {
            transform.SetParent(null);
        }
        else
        {
            UnityEngine.GameObject parent = UnityEngine.GameObject.Find(mTargetParent);
            // If the named parent is not found, the object becomes a scene root.
            transform.SetParent(parent != null ? parent.transform : null);
        }
        // Disabled after running once, since the work is needed only at start.
        enabled = false;
    }

    private void Update()
    {
    }
}
public class LineIndicator : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject mPointFrom;
    public UnityEngine.GameObject mPointTo;
    public UnityEngine.LineRenderer mLine;

    private void Start()
    {
    }

    private void Update()
    {
        mLine.SetPosition(0, mPointFrom.transform.position);
        mLine.SetPosition(1, mPointTo.transform.position);
    }
}
public class RandomColor : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        UnityEngine.Color color = WB_Util.RandomColor();
        gameObject.GetComponent<UnityEngine.Renderer>().material.color = color;
        // Applied once at start and then disabled. Setting material.color gives this renderer its
        // own material instance.
        enabled = false;
    }

    private void Update()
    {
    }
}
public class RotateXAxis : UnityEngine.MonoBehaviour
{
    public float mRotateSpeed = 300f;

    private void Start()
    {
    }

    private void Update()
    {
        // Speed is in degrees per second about the local axis, so the rotation rate does not
        // depend on the frame rate.
        transform.Rotate(UnityEngine.Vector3.right, UnityEngine.Time.deltaTime * mRotateSpeed, UnityEngine.Space.Self);
    }
}
public class RotateYAxis : UnityEngine.MonoBehaviour
{
    public float mRotateSpeed = 300f;

    private void Start()
    {
    }

    private void Update()
    {
        transform.Rotate(UnityEngine.Vector3.up, UnityEngine.Time.deltaTime * mRotateSpeed, UnityEngine.Space.Self);
    }
}
public class RotateZAxis : UnityEngine.MonoBehaviour
{
    public float mRotateSpeed = 300f;

    private void Start()
    {
    }

    private void Update()
    {
        transform.Rotate(UnityEngine.Vector3.forward, UnityEngine.Time.deltaTime * mRotateSpeed, UnityEngine.Space.Self);
    }
}
public delegate void AssetLoadCallBack(AssetLoadState evnt, UnityEngine.Object param, bool bCancled);
public enum AssetLoadState
{
    Ready = 0,
    Bundle_Begin = 1,
    Bundle_End = 2,
    Asset_Begin = 3,
    Asset_End = 4,
    Complete = 5,
}
public delegate void OnAppEventDelegate(int name, string[] param);
public enum UIGestureRecognizerState
{
    Possible = 0,
    Began = 1,
    Changed = 2,
    Ended = 3,
    Cancelled = 4,
    Failed = 5,
    /// <summary>
    /// Recognized is an alias of Ended, so both parse from 3.
    /// </summary>
    Recognized = Ended,
}
