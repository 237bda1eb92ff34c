using UnityEngine;

/// <summary>
/// Placeholder that takes properties and ignores them.
/// </summary>
public class CameraMgr
{
    public void setProperty(string name, string value)
    {}
}
