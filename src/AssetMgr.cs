/*
 * Loads one prefab at a time from an asset bundle file in a coroutine and keeps a pool of spawned
 * GameObjects as inactive children of its own transform. mNameDict maps each spawned instance's id
 * to its combined asset path and the time it was last recycled, whether the instance is pooled or
 * handed out. Each frame Update refreshes the running task's progress and, every few seconds,
 * sweeps the pool. Callers return instances with recycleAsset and reuse them with getRecycleAsset,
 * which matches on the same combined path that a finished load records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetMgr : MonoBehaviour
{
    float mUpdateInterval;
    /// <summary>
    /// Above this many entries, recycleAsset drops the oldest one from mNameDict.
    /// </summary>
    const uint cMaxCount = 2;
    /// <summary>
    /// Seconds between pool sweeps, summed from Time.deltaTime; cMaxLiveTime is the real-time age
    /// after which a sweep destroys a pooled object.
    /// </summary>
    const float cGCInterval = 5;
    const float cMaxLiveTime = 30;

    public void setProperty(string name, string value)
    { }

    public AssetAsyncLoadTask getLoadTask(int uid)
    {
        // Only the one running task can be found; 0, which no task gets, and ids of finished tasks
        // give null.
        if (uid > 0 && mLoadTask != null && uid == mLoadTask.mUId) {
            return mLoadTask;
        }
        return null;
    }

    void Start()
    {
    }

    void Update()
    {
        UpdateLoadAssetAsync();
        UpdateAssetPool();
    }

    void OnDestroy()
    {
        ClearAssetPool();
    }

    void UpdateAssetPool()
    {
        // The interval counts scaled frame time, while entry ages compare against real time.
        mUpdateInterval += Time.deltaTime;
        if (mUpdateInterval > cGCInterval) {
            mUpdateInterval = 0;
            float timeNow = Time.realtimeSinceStartup;
            // At most one child is destroyed per sweep: the first stale one or the first with no
            // entry.
            for (int i = 0; i < transform.childCount; ++i) {
                Transform t = transform.GetChild(i);
                int id = t.gameObject.GetInstanceID();
                if (mNameDict.ContainsKey(id)) {
                    Entity e = mNameDict[id];
                    if (timeNow - e.timeStamp > cMaxLiveTime) {
                        mNameDict.Remove(id);
                        Debug.Log("[unity]: real destroy gameobject: " + t.gameObject.name);
                        GameObject.Destroy(t.gameObject);
                        Resources.UnloadUnusedAssets();
                        break; // 一次只销毁一个，避免频繁调用资源释放卡顿
                    }
                }
                else {
                    // A pooled child with no entry, such as one whose entry recycleAsset evicted,
                    // is destroyed at once.
                    Debug.LogError("[unity]: strange destroy gameobject: " + t.gameObject.name);
                    GameObject.Destroy(t.gameObject);
                    break;
                }
            }
        }
    }

    public void ClearAssetPool()
    {
        Debug.LogWarningFormat("[unity]: clear asset pool:  {0}, {1}", mNameDict.Count, transform.childCount);
        if (transform.childCount > 0) {
            //遍历一个ArrayList
            ArrayList al = WB_Util.CopyChildren(transform);
            foreach (Transform t in al) {
                int id = t.gameObject.GetInstanceID();
                mNameDict.Remove(id);
                GameObject.Destroy(t.gameObject);
            }
        }
    }

    // 仅做回收
    public void recycleAsset(GameObject o)
    {
        // Only ids already in mNameDict come back to the pool; any other object is destroyed.
        int id = o.GetInstanceID();
        if (mNameDict.ContainsKey(id)) {
            o.transform.parent = transform;
            o.SetActive(false);
            string name = mNameDict[id].assetName;
            // A fresh Entity keeps the path and resets the timestamp to now, restarting its pool
            // age.
            mNameDict[id] = new Entity(name);
            Debug.LogFormat("[unity]: recycle gameobject:  {0}, {1}, {2}", o.name, id, mNameDict.Count);
            if (mNameDict.Count > cMaxCount) {
                // Scans every entry for the smallest timestamp, starting from a large value, and
                // removes only that entry from mNameDict, leaving its object where it is.
                int dyingId = 0;
                float dyingStamp = 100000000;
                foreach (KeyValuePair<int, Entity> de in mNameDict) {
                    float stamp = de.Value.timeStamp;
                    if (stamp < dyingStamp) {
                        dyingId = de.Key;
                        dyingStamp = stamp;
                    }
                }
                if (dyingId != 0) {
                    mNameDict.Remove(dyingId);
                }
            }
        }
        else {
            Debug.LogErrorFormat("[unity]: destroy unregisted gameobject: {0}, {1}, {2}, {3}", o.name, o.GetInstanceID(), mNameDict.Count, transform.childCount);
            GameObject.Destroy(o);
        }
    }

    public GameObject getRecycleAsset(string bundlePath, string assetName)
    {
        string assetPath = WB_Util.CombineAssetPath(bundlePath, assetName);
        // Returns the first pooled child whose entry matches the combined path, unparented and
        // active; its entry and timestamp stay as they were.
        for (int i = 0; i < transform.childCount; ++i) {
            Transform t = transform.GetChild(i);
            int id = t.gameObject.GetInstanceID();
            if (mNameDict.ContainsKey(id)) {
                if (mNameDict[id].assetName == assetPath) {
                    t.parent = null;
                    t.gameObject.SetActive(true);
                    Debug.LogFormat("[unity]: get gameobject from pool: {0}, {1}, {2}", t.name, id, mNameDict.Count);
                    return t.gameObject;
                }
            }
        }
        return null;
    }

    //异步加载
    public int BeginLoadAssetAsync(string bundlePath, string assetName, AssetLoadCallBack loadCb)
    {
        // Only one load runs at a time. A call during a load flags the running task as canceled,
        // which its later callbacks report, and returns 0 without starting anything.
        if (mLoadTask == null) {
            mLoadTask = new AssetAsyncLoadTask(bundlePath, assetName, loadCb);
            StartCoroutine(doLoadAssetAsync(mLoadTask));
            return mLoadTask.mUId;
        }
        else {
            mLoadTask.mCanceled = true;
            Debug.LogWarningFormat("[unity]: asset load re-enterance: {0}, {1}", assetName, mLoadTask.mAssetName);
            return 0;
        }
    }

    private void UpdateLoadAssetAsync()
    {
        if (mLoadTask != null) {
            mLoadTask.updateProgress();
        }
    }

    //完成加载
    private void EndLoadAssetAsync()
    {
        if (mLoadTask != null) {
            // combine path
            string assetPath = WB_Util.CombineAssetPath(mLoadTask.mBundlePath, mLoadTask.mAssetName);
            // put into pool
            GameObject go = mLoadTask.mGoInstance;
            // Registers the new instance under its id with the combined path so recycleAsset
            // accepts it later; the task is cleared before onComplete runs.
            int instanceID = go.GetInstanceID();
            Entity e = new Entity(assetPath);
            mNameDict.Add(instanceID, e);

            mLoadTask = null;
        }
    }

    private void onLoadAssetAsyncError()
    {
        // Clears the task without calling onComplete, so the callback last sees Bundle_End or
        // Asset_End with a null object.
        mLoadTask = null;
    }

    private IEnumerator doLoadAssetAsync(AssetAsyncLoadTask lr)
    {
        // Each yield of null defers the next step to a later frame, spreading bundle load, asset
        // load and instantiation over separate frames.
        yield return null;

        lr.onBundleBegin();

        lr.mBundleLoadRequest = AssetBundle.LoadFromFileAsync(lr.mBundlePath);
        yield return lr.mBundleLoadRequest;
        AssetBundle ab = lr.mBundleLoadRequest.assetBundle;

        // Bundle_End fires before the null check, so a failed bundle still reaches the callback,
        // with null.
        lr.onBundleEnd();

        if (ab == null) {
            Debug.Log("[unity]: Failed to load Bundle!");
            onLoadAssetAsyncError();
            yield break;
        }

        yield return null;

        lr.onAssetBegin();
        lr.mAssetLoadRequest = ab.LoadAssetAsync<GameObject>(lr.mAssetName);
        yield return lr.mAssetLoadRequest;
        GameObject prefab = lr.mAssetLoadRequest.asset as GameObject;

        lr.onAssetEnd();

        if (prefab == null) {
            Debug.Log("[unity]: Failed to load Asset !");
            onLoadAssetAsyncError();
            ab.Unload(false);
            yield break;
        }

        yield return null;

        GameObject go = GameObject.Instantiate(prefab);
        lr.mGoInstance = go;
        yield return null;

        // Unload(false) frees the bundle but keeps assets already loaded from it, so the instance
        // stays intact.
        ab.Unload(false);
        EndLoadAssetAsync();

        lr.onComplete();
    }

    // which asset name are belong to this instance.
    // timestamp means used last.
    private struct Entity
    {
        public Entity(string name)
        {
            assetName = name;
            timeStamp = Time.realtimeSinceStartup;
        }

        public string assetName;
        public float timeStamp;
    };


    // record all "serviced" assets.
    private Dictionary<int, Entity> mNameDict = new Dictionary<int, Entity>();

    // load task
    private AssetAsyncLoadTask mLoadTask;
}
