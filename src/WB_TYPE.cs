/*
 * Parses string tokens into Unity vectors, rectangles and input events. Each class's read takes a
 * shared token array and a cursor, consumes a fixed number of tokens in order, fills its public
 * fields and returns the advanced cursor, so several reads can be chained over one array.
 * float.Parse and int.Parse use the current culture and throw on a malformed token, and a short
 * array throws an index exception.
 */
using UnityEngine;

public class WB_V3d_F
{
    public Vector3 value;

    public WB_V3d_F()
    {

    }

    /// <summary>
    /// Consumes three tokens as x, y, z; for example, offset 2 reads param[2], param[3] and
    /// param[4] and returns 5.
    /// </summary>
    public int read(string[] param, int seek_offset)
    {
        string str_x = param[seek_offset++];
        string str_y = param[seek_offset++];
        string str_z = param[seek_offset++];

        value.x = float.Parse(str_x);
        value.y = float.Parse(str_y);
        value.z = float.Parse(str_z);


        return seek_offset;
    }
}

public class WB_V4d_F
{
    public Vector4 value;

    public WB_V4d_F()
    {

    }

    /// <summary>
    /// Same scheme as the 3D version with a fourth token for w, so the cursor advances by four.
    /// </summary>
    public int read(string[] param, int seek_offset)
    {
        string str_x = param[seek_offset++];
        string str_y = param[seek_offset++];
        string str_z = param[seek_offset++];
        string str_w = param[seek_offset++];

        value.x = float.Parse(str_x);
        value.y = float.Parse(str_y);
        value.z = float.Parse(str_z);
        value.w = float.Parse(str_w);

        return seek_offset;
    }
}

public class WB_Rect_I
{
    public RectInt value;

    /// <summary>
    /// The tokens give the minimum corner then the size (xMin, yMin, width, height), not two
    /// corners.
    /// </summary>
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
    public Vector2 mRawPosition;
    public Vector2 mPosition;
    public Vector2 mDeltaPosition;
    public float mTime;
    public float mDeltaTime;

    /// <summary>
    /// Consumes phase, x and y; the phase integer is cast directly to the enum. Only the position
    /// comes from the tokens: finger id is always 0, delta and times are zeroed and position copies
    /// the raw value.
    /// </summary>
    public int read(string[] param, int seek_offset)
    {
        string phase = param[seek_offset++];
        string x = param[seek_offset++];
        string y = param[seek_offset++];
        mFingureId = 0;
        mPhase = (UIGestureRecognizerState)int.Parse(phase);
        mRawPosition.x = float.Parse(x);
        mRawPosition.y = float.Parse(y);
        mPosition = mRawPosition;
        mDeltaPosition = Vector2.zero;
        // The timestamp is the local clock at parse time, not a value carried in the tokens.
        mTimeStamp = Time.realtimeSinceStartup;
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
    /// Consumes two tokens, phase then scale.
    /// </summary>
    public int read(string[] param, int seek_offset)
    {
        string phase = param[seek_offset++];
        string scale = param[seek_offset++];
        mPhase = (UIGestureRecognizerState)int.Parse(phase);
        mScale = float.Parse(scale);
        mTimeStamp = Time.realtimeSinceStartup;
        mDeltaTime = 0f;
        return seek_offset;
    }
}

public class WB_Click
{
    public Vector2 mRawPosition;
    public Vector2 mScreenPosition;
    public float mTimeStamp;

    public int read(string[] param, int seek_offset)
    {
        string x = param[seek_offset++];
        string y = param[seek_offset++];
        mRawPosition.x = float.Parse(x);
        mRawPosition.y = float.Parse(y);
        // The screen position starts as a copy of the raw position; nothing here converts it.
        mScreenPosition = mRawPosition;
        mTimeStamp = Time.realtimeSinceStartup;
        return seek_offset;
    }
}
