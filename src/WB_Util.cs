/// <summary>
/// Static helpers for the model controllers and scene components. They map a screen drag to a world
/// rotation axis through the main camera and pick the reference touch for a release flick from a
/// recorded touch list. They also destroy a transform's children, bound a model's renderers, join
/// asset paths, make random light colours and log the call stack with arguments.
/// </summary>
public class WB_Util
{
    /// <summary>
    /// The controllers use this both as a minimum drag length and as a minimum time in seconds.
    /// </summary>
    public const float F_ELIPSON = 0.01f;

    public static UnityEngine.Vector3 RotAxisOfScreenDeltaMove(UnityEngine.Vector2 dv)
    {
        // The y of the screen delta is flipped, then the vector is turned in the plane, so a drag
        // (dx, dy) gives the camera-space axis (-dy, -dx, 0), perpendicular to the drag. For
        // example (10, 0) gives (0, -10, 0).
        UnityEngine.Vector3 move = new UnityEngine.Vector3(dv.x, -dv.y, 0f);
        UnityEngine.Vector3 axis = new UnityEngine.Vector3(move.y, -move.x, 0f);
        // MultiplyVector applies only rotation and scale, so the camera position does not matter.
        // Camera.main must exist.
        UnityEngine.Matrix4x4 cameraToWorld = UnityEngine.Camera.main.cameraToWorldMatrix;
        return cameraToWorld.MultiplyVector(axis);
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

    public static void DestroyAllChildren(UnityEngine.Transform p)
    {
        if (p.childCount > 0)
        {
            // The loop walks a snapshot of the children so it does not depend on the live
            // hierarchy. Object.Destroy takes effect later in the frame, so childCount is
            // unchanged until then.
            System.Collections.ArrayList children = CopyChildren(p);
            foreach (UnityEngine.Transform child in children)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Returns the index of the oldest touch less than duration seconds older than the last one; tl
    /// must not be empty. Example with times 0.00, 0.05, 0.12, 0.16, 0.20 and duration 0.1: 0.16
    /// and 0.12 are inside, 0.05 is 0.15 old, so the loop stops at index 1 and 2 is returned. With
    /// one touch, or all touches inside the window, the result is 0.
    /// </summary>
    public static int FindDurationTouchPoint(System.Collections.Generic.List<WB_Touch> tl, float duration)
    {
        int lastIndex = tl.Count - 1;
        WB_Touch last = tl[lastIndex];
        int index = lastIndex - 1;
        for (; index >= 0; index--)
        {
            WB_Touch touch = tl[index];
            if (last.mTime - touch.mTime >= duration)
            {
                break;
            }
        }
        // This steps past the touch that was too old, or from -1 to 0. If the previous touch is
        // already duration old the result is the last touch itself, so callers get a zero time
        // span.
        index++;
        return index;
    }

    /// <summary>
    /// The window start is found as in FindDurationTouchPoint. Then, scanning back from the end, it
    /// returns the latest middle touch that lies behind the window start or beyond the last touch
    /// along the window's overall direction. If none does, it returns the window start.
    /// </summary>
    public static int GetFinalTurningPoint(System.Collections.Generic.List<WB_Touch> tl, float duration)
    {
        int lastIndex = tl.Count - 1;
        WB_Touch last = tl[lastIndex];
        int startIndex = lastIndex - 1;
        for (; startIndex >= 0; startIndex--)
        {
            WB_Touch touch = tl[startIndex];
            if (last.mTime - touch.mTime >= duration)
            {
                break;
            }
        }
        startIndex++;
        // A window holding only the last touch has no middle touches to test.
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
            // A product below zero means one of the two dot products is negative, so the point
            // lies outside the span from start to last. Example with x positions 0, -20, -30, 50,
            // 100: overall is 100; at 50 both dots are positive; at -30 before gives -3000 and
            // after gives 13000, so index 2 is returned. Zero products do not count.
            if (dotBefore * dotAfter < 0f)
            {
                return i;
            }
        }
        return startIndex;
    }

    public static UnityEngine.Bounds CalcModelBounds(UnityEngine.Transform tfm)
    {
        UnityEngine.Vector3 center = UnityEngine.Vector3.zero;
        UnityEngine.Renderer[] renderers = tfm.GetComponentsInChildren<UnityEngine.Renderer>();
        foreach (UnityEngine.Renderer renderer in renderers)
        {
            center += renderer.bounds.center;
        }
        // The average of the centres lies inside the union of the boxes, so after Encapsulate the
        // result is exactly the world-space box enclosing every renderer under tfm.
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
        // The parts are joined with a single "/" and existing separators are not checked; for
        // example "models/a" and "b" give "models/a/b".
        return bunlePath + "/" + assetName;
    }

    public static UnityEngine.Color RandomColor()
    {
        // Each channel is drawn from 0.5 to 1 and alpha is 1, so colours are always light and
        // opaque.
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
            // Each argument is prefixed by its index; for example ("a", "b") gives "0[a], 1[b], ".
            text = text + i.ToString() + "[" + args[i] + "], ";
        }
        // Passing true asks for file and line info. Without debug symbols GetFileName returns null
        // and the line number is 0.
        System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(true);
        System.Diagnostics.StackFrame[] frames = trace.GetFrames();
        for (int i = 0; i < frames.Length; i++)
        {
            text = text + "\r\n FileName=" + frames[i].GetFileName() + ", fullname=" + frames[i].GetMethod().DeclaringType.FullName + ", function=" + frames[i].GetMethod().Name + ", LineNo.=" + frames[i].GetFileLineNumber();
        }
        UnityEngine.Debug.Log(text);
    }
}
