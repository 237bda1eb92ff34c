/*
 * Swaps the model parented under this object: changeModel first recycles whatever is attached,
 * then takes an instance from the AssetMgr recycle pool or starts an asynchronous load. A load
 * that cannot start is kept as a single pending request and retried two frames after the running
 * task fails or completes, while load states and changed progress are sent to the host plugin.
 * Click, touch and zoom input is forwarded to the active controllers of the current model. Touch
 * and zoom samples are collected into per-gesture histories that supply deltas and elapsed times.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelMgr : MonoBehaviour
{
    /// <summary>
    /// Controllers of the attached model, including inactive ones; empty while no model is
    /// attached.
    /// </summary>
    public ModelController[] d_ctrl_list = new ModelController[0];
    public AssetMgr d_model_cache;

    /// <summary>
    /// Id of the async load whose progress is polled each frame; 0 means none.
    /// </summary>
    int d_loading_task_id = 0;
    float d_loading_task_progress = 0.0f;

    /// <summary>
    /// One pending request, kept when a load could not start; a newer request overwrites it.
    /// </summary>
    string d_pending_load_bundle = null;
    string d_pending_load_asset = null;

    /// <summary>
    /// Samples of the current one-finger and zoom gestures, reset on each Began and after each end.
    /// </summary>
    List<WB_Touch> d_touch_list = new List<WB_Touch>();
    List<WB_TouchZoom> d_zoom_list = new List<WB_TouchZoom>();

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        update_asset_load_progress();
    }

    //////////////////////////////////////////////////////////////////////////
    public void onModelLoad(Transform m)
    {
        m.parent = transform;
        // Passing true includes inactive children, so controllers on disabled objects are found
        // too; input is later sent only to active ones.
        d_ctrl_list = m.GetComponentsInChildren<ModelController>(true);
        // Listeners on GlobalEvent receive the model's GameObject as sender.
        GlobalEvent.fire(wbEvent.gameplay_model_loaded, m.gameObject, null);
    }

    public void onModelUnload(Transform m)
    {
        d_ctrl_list = new ModelController[0];
        // remove previous model
        if (transform.childCount > 0)
        {
            // copy the list as it iterate
            System.Collections.ArrayList ol = WB_Util.CopyChildren(transform);

            foreach (Transform t in ol)
            {
                // decouple parent relation
                t.parent = null;
                // Returns the instance to the cache, where getRecycleAsset can hand it back to a
                // later changeModel.
                d_model_cache.recycleAsset(t.gameObject);
            }
        }
    }

    public void changeModel(string bundlePath, string assetName)
    {
        // clear anyway
        onModelUnload(null);

        // Null arguments, as SCENE_LOAD passes, only unload the current model.
        if (bundlePath != null && assetName != null)
        {
            // A recycled instance is attached at once, without any load.
            GameObject go = d_model_cache.getRecycleAsset(bundlePath, assetName);
            if (go != null)
            {
                onModelLoad(go.transform);
            }
            else
            {
                int task_id = d_model_cache.BeginLoadAssetAsync(bundlePath, assetName, asset_load_callback);
                // A nonzero id means the task started and its progress is polled; 0 keeps the
                // request pending until the running task ends.
                if (task_id != 0)
                {
                    d_loading_task_id = task_id;
                    d_loading_task_progress = 0.0f;

                    d_pending_load_bundle = null;
                    d_pending_load_asset = null;
                }
                else
                {
                    d_pending_load_bundle = bundlePath;
                    d_pending_load_asset = assetName;
                }
            }
        }
    }

    System.Collections.IEnumerator load_pending_asset()
    {
        // Waits two frames before retrying.
        yield return null;
        yield return null;

        if (d_pending_load_bundle != null)
        {
            string b = d_pending_load_bundle;
            string a = d_pending_load_asset;
            // Cleared before the call, so a retry that still cannot start stores the request
            // again.
            d_pending_load_bundle = null;
            d_pending_load_asset = null;
            changeModel(b, a);
        }
    }

    void asset_load_callback(AssetLoadState evnt, Object param, bool bCancled)
    {
        int status = 1;

        switch (evnt)
        {
            case AssetLoadState.Bundle_End:
            case AssetLoadState.Asset_End:
                // A failing bundle or asset stage gives status 0.
                status = (param == null) ? 0 : 1;
                break;

            case AssetLoadState.Complete:
                if (param != null)
                {
                    GameObject go = (param as GameObject);
                    // Attaches the model even when the task was canceled; only the host message is
                    // suppressed.
                    onModelLoad(go.transform);
                }
                else
                {
                    status = 0;
                }
                break;
        }

        if (!bCancled)
        {
            int event_type = (int)evnt;
            // The host gets the load state as an int and status 1 for success or 0 for failure.
            PluginInterface.SendMessageToPlugin(unity_event.MODEL_LOAD_STATE, event_type.ToString(), status.ToString());
        }

        // A failure at any stage, or completion, ends the task: progress polling stops and any
        // pending request is retried.
        if (status == 0 || evnt == AssetLoadState.Complete)
        {
            d_loading_task_id = 0;
            StartCoroutine(load_pending_asset());
        }
    }

    void update_asset_load_progress()
    {
        if (d_loading_task_id != 0)
        {
            AssetAsyncLoadTask task = d_model_cache.getLoadTask(d_loading_task_id);
            // Only changed progress is reported, at most once per frame, as progress text followed
            // by the asset name.
            if (task != null && d_loading_task_progress != task.mProgress)
            {
                d_loading_task_progress = task.mProgress;
                if (!task.mCanceled)
                {
                    PluginInterface.SendMessageToPlugin(unity_event.MODEL_LOAD_PROGRESS, d_loading_task_progress.ToString(), task.mAssetName);
                }
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////
    public void setProperty(string name, string value)
    {

    }

    public void onViewResize(int x, int y)
    {
        // A resize drops half-recorded gestures: later Changed or Ended samples find an empty list
        // and are ignored until the next Began.
        d_touch_list.Clear();
        d_zoom_list.Clear();
    }

    public void onClick(WB_Click a)
    {
        foreach (ModelController ctrl in d_ctrl_list)
        {
            if (ctrl.isActiveAndEnabled)
            {
                ctrl.injectClick(a);
            }
        }
    }

    public void onDoubleClick(WB_Click a)
    {
        foreach (ModelController ctrl in d_ctrl_list)
        {
            if (ctrl.isActiveAndEnabled)
            {
                ctrl.injectDoubleClick(a);
            }
        }
    }

    public void onTouch(WB_Touch a)
    {
        UIGestureRecognizerState state = a.mPhase;
        if (state == UIGestureRecognizerState.Began)
        {
            d_touch_list.Clear();
            d_touch_list.Add(a);
            foreach (ModelController ctrl in d_ctrl_list)
            {
                if (ctrl.isActiveAndEnabled)
                {
                    ctrl.injectTouchBegin(a);
                }
            }
        }
        else if (state == UIGestureRecognizerState.Changed)
        {
            // add some filter
            int nc = d_touch_list.Count;
            if (nc <= 0)
            {
                return;
            }
            WB_Touch f = d_touch_list[0];
            // A move is accepted only when the history starts with Began and its last sample is
            // Began or Changed.
            if (f.mPhase != UIGestureRecognizerState.Began)
            {
                return;
            }
            WB_Touch b = d_touch_list[nc - 1];
            if (b.mPhase != UIGestureRecognizerState.Began && b.mPhase != UIGestureRecognizerState.Changed)
            {
                return;
            }

            // A Began at time 0 and (0,0) followed by a move at 0.1 and (5,0) gives delta (5,0),
            // mTime 0.1 and mDeltaTime 0.1.
            a.mDeltaPosition = a.mPosition - b.mPosition;
            a.mTime = a.mTimeStamp - f.mTimeStamp;
            a.mDeltaTime = a.mTimeStamp - b.mTimeStamp;

            d_touch_list.Add(a);

            foreach (ModelController ctrl in d_ctrl_list)
            {
                if (ctrl.isActiveAndEnabled)
                {
                    ctrl.injectTouchMove(a);
                }
            }
        }
        else if (state == UIGestureRecognizerState.Ended || state == UIGestureRecognizerState.Cancelled)
        {
            // add some filter
            int nc = d_touch_list.Count;
            if (nc <= 0)
            {
                return;
            }

            // begin add
            WB_Touch t0 = d_touch_list[0];
            if (t0.mPhase != UIGestureRecognizerState.Began)
            {
                return;
            }

            WB_Touch t1 = d_touch_list[nc - 1];

            a.mDeltaPosition = a.mPosition - t1.mPosition;
            a.mTime = a.mTimeStamp - t0.mTimeStamp;
            a.mDeltaTime = a.mTimeStamp - t1.mTimeStamp;

            d_touch_list.Add(a);

            // end add

            foreach (ModelController ctrl in d_ctrl_list)
            {
                if (ctrl.isActiveAndEnabled)
                {
                    // Controllers get the whole history; it is cleared after the loop, so any kept
                    // reference ends up empty.
                    ctrl.injectTouchEnd(d_touch_list);
                }
            }

            d_touch_list.Clear();
        }
    }

    public void onTouchZoom(WB_TouchZoom a)
    {
        UIGestureRecognizerState state = a.mPhase;
        if (state == UIGestureRecognizerState.Began)
        {
            d_zoom_list.Clear();
            d_zoom_list.Add(a);
            foreach (ModelController ctrl in d_ctrl_list)
            {
                if (ctrl.isActiveAndEnabled)
                {
                    ctrl.injectZoomBegin(a);
                }
            }
        }
        else if (state == UIGestureRecognizerState.Changed)
        {
            // add some filter
            int nc = d_zoom_list.Count;
            if (nc <= 0)
            {
                return;
            }
            WB_TouchZoom b = d_zoom_list[nc - 1];
            // Unlike touches, zoom moves check only the last sample and fill only mDeltaTime.
            if (b.mPhase != UIGestureRecognizerState.Began && b.mPhase != UIGestureRecognizerState.Changed)
            {
                return;
            }

            a.mDeltaTime = a.mTimeStamp - b.mTimeStamp;

            d_zoom_list.Add(a);

            foreach (ModelController ctrl in d_ctrl_list)
            {
                if (ctrl.isActiveAndEnabled)
                {
                    ctrl.injectZoomMove(a);
                }
            }
        }
        else if (state == UIGestureRecognizerState.Ended || state == UIGestureRecognizerState.Cancelled)
        {
            // add some filter
            int nc = d_zoom_list.Count;
            if (nc <= 0)
            {
                return;
            }

            // begin add
            WB_TouchZoom t1 = d_zoom_list[nc - 1];
            a.mDeltaTime = a.mTimeStamp - t1.mTimeStamp;
            d_zoom_list.Add(a);
            // end add

            foreach (ModelController ctrl in d_ctrl_list)
            {
                if (ctrl.isActiveAndEnabled)
                {
                    // A zoom end passes only the final sample, not the history.
                    ctrl.injectZoomEnd(a);
                }
            }
            d_zoom_list.Clear();
        }
    }
}
