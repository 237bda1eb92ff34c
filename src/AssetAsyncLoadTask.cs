/*
 * Carries the state of one asynchronous prefab load: the bundle and asset requests, the spawned
 * instance, a progress figure and a cancel flag. The loader calls the on* methods in stage order,
 * and each passes its stage, the object produced so far and the cancel flag to the stored
 * callback.
 */
using UnityEngine;

public class AssetAsyncLoadTask
{
    public string mBundlePath;
    public string mAssetName;
    private AssetLoadCallBack mLoadCb;
    public AssetBundleCreateRequest mBundleLoadRequest;
    public AssetBundleRequest mAssetLoadRequest;
    public float mSpendTime;
    public int mUId;
    /// <summary>
    /// Shared counter; the pre-increment makes the first id 1, so 0 is never a task id.
    /// </summary>
    private static int msTaskId = 0;
    public bool mCanceled;
    public GameObject mGoInstance;
    public float mProgress;

    public AssetAsyncLoadTask(string bundlePath, string assetName, AssetLoadCallBack loadCb)
    {
        mBundlePath = bundlePath;
        mAssetName = assetName;
        mLoadCb = loadCb;
        mBundleLoadRequest = null;
        mAssetLoadRequest = null;
        // Holds the start time until onComplete turns it into elapsed real seconds.
        mSpendTime = Time.realtimeSinceStartup;
        mUId = ++msTaskId;
        mCanceled = false;
        mGoInstance = null;
        mProgress = 0;
    }

    public void onBundleBegin()
    {
        mProgress = 0;
        mLoadCb.Invoke(AssetLoadState.Bundle_Begin, null, mCanceled);
    }

    public void onBundleEnd()
    {
        mProgress = 0.2f;
        mLoadCb.Invoke(AssetLoadState.Bundle_End, mBundleLoadRequest.assetBundle, mCanceled);
    }

    public void onAssetBegin()
    {
        mProgress = 0.2f;
        mLoadCb.Invoke(AssetLoadState.Asset_Begin, null, mCanceled);
    }

    public void onAssetEnd()
    {
        mProgress = 0.95f;
        mLoadCb.Invoke(AssetLoadState.Asset_End, mAssetLoadRequest.asset, mCanceled);
    }

    public void onComplete()
    {
        mProgress = 1f;
        mSpendTime = Time.realtimeSinceStartup - mSpendTime;
        mLoadCb.Invoke(AssetLoadState.Complete, mGoInstance, mCanceled);
    }

    /// <summary>
    /// Reads the furthest stage reached: an instance gives 1, an asset request 0.25 plus 0.7 of its
    /// progress (0.5 gives 0.6), and a bundle request a quarter of its progress.
    /// </summary>
    public void updateProgress()
    {
        if (mGoInstance != null) { mProgress = 1; return; }

        if (mAssetLoadRequest != null) { mProgress = 0.25f + mAssetLoadRequest.progress * 0.7f; return; }

        if (mBundleLoadRequest != null) { mProgress = mBundleLoadRequest.progress * 0.25f; return; }
    }
}
