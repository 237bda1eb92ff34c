/*
 * Parses string-array payloads into typed values and rescales input coordinates from the host view
 * size to Unity's pixel space. Each read consumes its fields from param starting at seek_offset
 * and returns the next offset, so reads can be chained over one array.
 */
using UnityEngine;

public class WB_bool
{
    public bool value;

    public int read(string[] param, int seek_offset)
    {
        string v = param[seek_offset++].ToLower();
        // Compared after ToLower, so "TRUE" and "Yes" also give true; any other text gives false.
        if (v == "1" || v == "true" || v == "yes") {
            value = true;
        }
        else {
            value = false;
        }

        return seek_offset;
    }
}
public class WB_int
{
    public int value;
    public int read(string[] param, int seek_offset)
    {
        string v = param[seek_offset++];
        // int.Parse throws on text that is not a whole number.
        value = int.Parse(v);
        return seek_offset;
    }
}

public class WB_float
{
    public float value;
    public int read(string[] param, int seek_offset)
    {
        string v = param[seek_offset++];
        // float.Parse follows the current culture's number format.
        value = float.Parse(v);
        return seek_offset;
    }
}

public class WB_V2d_I
{
    public Vector2Int value;

    public int read(string[] param, int seek_offset)
    {
        string str_x = param[seek_offset++];
        string str_y = param[seek_offset++];

        value.x = int.Parse(str_x);
        value.y = int.Parse(str_y);

        return seek_offset;
    }
}

public class WB_V3d_I
{
    public Vector3Int value;

    public int read(string[] param, int seek_offset)
    {
        string str_x = param[seek_offset++];
        string str_y = param[seek_offset++];
        string str_z = param[seek_offset++];

        value.x = int.Parse(str_x);
        value.y = int.Parse(str_y);
        value.z = int.Parse(str_z);

        return seek_offset;
    }
}

public class WB_V2d_F
{
    public Vector2 value;

    public int read(string[] param, int seek_offset)
    {
        string str_x = param[seek_offset++];
        string str_y = param[seek_offset++];

        value.x = float.Parse(str_x);
        value.y = float.Parse(str_y);

        return seek_offset;

    }
}

public class InputMgr
{
    /// <summary>
    /// Reference width for touches: mTouchScale is the view width divided by this.
    /// </summary>
    private const float cViewNormalSize = 1000.0f;
    private Vector2 mViewSize;
    private float mTouchScale = 1.0f;

    public InputMgr()
    {
    }

    public void onViewResize(int x, int y)
    {
        // A view 2000 pixels wide gives a scale of 2.0, so a raw touch at (400, 300) becomes (200,
        // 150) in processTouch.
        mTouchScale = x / cViewNormalSize;

        mViewSize.x = x;
        mViewSize.y = y;
    }

    public void processClick(WB_Click a)
    {
        Vector2 view_size;
        view_size.x = Camera.main.pixelWidth;
        view_size.y = Camera.main.pixelHeight;

        // Maps from the host view to the camera: with a 1080-wide view and a 540-wide camera, raw
        // x 540 becomes 270. Needs onViewResize first, since mViewSize starts at zero.
        a.mScreenPosition.x = a.mRawPosition.x / mViewSize.x * view_size.x;
        a.mScreenPosition.y = a.mRawPosition.y / mViewSize.y * view_size.y;
    }

    public void processTouch(WB_Touch a)
    {
        a.mPosition = a.mRawPosition / mTouchScale;
    }

    public void processTouchZoom(WB_TouchZoom a)
    {

    }
}
