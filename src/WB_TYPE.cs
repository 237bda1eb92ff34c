using UnityEngine;

public class WB_V3d_F
{
    public Vector3 value;

    public WB_V3d_F()
    {

    }

    public int read(string[] param, int seek_offset)
    {
        // Returns seek_offset + 3, e.g. 5 gives 8; too few fields throws before value changes.
        string str_x = param[seek_offset++];
        string str_y = param[seek_offset++];
        string str_z = param[seek_offset++];

        // float.Parse follows the current culture and throws on bad text; a later failure leaves
        // earlier components already overwritten.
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
