/*
 * Turns clicks and double clicks into global model events when a ray from the click point hits the
 * assigned collider.
 */
using UnityEngine;

public class ModelClickCtrl : ModelController
{
    public Collider mCollider;

    void Start()
    {}

    void Update()
    {}

    public override void injectClick(WB_Click t)
    {
        if (null == mCollider) {
            return;
        }

        // Flips y against the camera's pixel height, treating the click's y as measured from the
        // top.
        Vector3 mousePoint = new Vector3(t.mScreenPosition.x, Camera.main.pixelHeight - t.mScreenPosition.y, 0.0f);
        Ray ray = Camera.main.ScreenPointToRay(mousePoint);
        RaycastHit hit = new RaycastHit();
        // Tests only this one collider, up to 1000 units along the ray.
        if (mCollider.Raycast(ray, out hit, 1000.0f)) {
            GlobalEvent.fire(wbEvent.gameplay_model_onclick, mCollider.gameObject, null);
        }        
    }

    public override void injectDoubleClick(WB_Click t)
    {
        if (null == mCollider) {
            return;
        }

        Vector3 mousePoint = new Vector3(t.mScreenPosition.x, Camera.main.pixelHeight - t.mScreenPosition.y, 0.0f);
        Ray ray = Camera.main.ScreenPointToRay(mousePoint);
        RaycastHit hit = new RaycastHit();
        if (mCollider.Raycast(ray, out hit, 1000.0f)) {
            GlobalEvent.fire(wbEvent.gameplay_model_onDBclick, mCollider.gameObject, null);
        }
    }
}
