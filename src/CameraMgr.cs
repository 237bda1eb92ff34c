using UnityEngine;

/// <summary>
/// Sets and reads the camera.* properties on the main camera: ".fov" is its field of view and
/// ".view_size" its orthographic size. Other names are ignored.
/// </summary>
public class CameraMgr
{
    public void setProperty(string name, string value)
    {
        if (name == ".fov") {
            Camera.main.fieldOfView = float.Parse(value);
        }
        else if (name == ".view_size") {
            Camera.main.orthographicSize = float.Parse(value);
        }
    }

    /// <summary>
    /// Returns null for a name this manager does not hold.
    /// </summary>
    public string getProperty(string name)
    {
        if (name == ".fov") {
            return Camera.main.fieldOfView.ToString();
        }
        if (name == ".view_size") {
            return Camera.main.orthographicSize.ToString();
        }
        return null;
    }
}
