/// <summary>
/// These are the load stages reported through AssetLoadCallBack, together with the loaded object
/// and a cancelled flag.
/// </summary>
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
