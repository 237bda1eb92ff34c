/*
 * Drives the input path end to end: each test sends touch, click, zoom and resize messages through
 * Send, then checks the loaded model's transform, its Rigidbody, the main camera or the events
 * that Listen collects. The view is 1080 by 1920 unless a test resizes it. A full view width
 * counts as 1000 input units, so 108 pixels make 100 units, which at the default rate is 0.15
 * radians. Frames advance animations and spins, and the tests' arithmetic takes 60 frames to a
 * second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InputTests : Session
{
    // The GlobalEvent ids that ModelClickCtrl and the rotation controllers fire (wbEvent's values).
    const int cClick = 1;
    const int cDoubleClick = 2;
    const int cRotUpdate = 12;

    public InputTests()
    {
        Send("scene.load^garden");
        Send("view.resize^0^0^1080^1920");
        // Every test starts in the garden scene with one bundle of six assets. In "toggles",
        // mCollider names the Collider on the same object, and the four mInvArgs pair by index
        // with the four mInvObjects, all fired by event 1. BuildPrefab sets fields only after
        // every component exists, so these references resolve, and array fields left out of the
        // JSON become empty arrays.
        WriteBundle("assets/AB_Android/input", Stone("stone") + "," + Orbit + "," +
            "\"x\": {\"Rigidbody\": {}, \"StoneXRotCtrl\": {}}," +
            "\"y\": {\"Rigidbody\": {}, \"StoneYRotCtrl\": {}}," +
            "\"grow\": {\"Scale0To1\": {}, \"StoneZoomCtrl\": {}}," +
            "\"toggles\": {\"Collider\": {}, \"ModelClickCtrl\": {\"mCollider\": \"Collider\"}, \"SkinnedMeshRenderer\": {}, \"AudioSource\": {}," +
            " \"AlphaFadeToggle\": {}, \"AudioFadeToggle\": {}, \"BlendShapeToggle\": {}, \"ZoomToggle\": {\"bShutdownAfterToggleOn\": true}," +
            " \"EventToggleCtrl\": {\"mInvEvents\": [1], \"mInvObjects\": [\"AlphaFadeToggle\", \"AudioFadeToggle\", \"BlendShapeToggle\", \"ZoomToggle\"]," +
            " \"mInvArgs\": [{\"x\": 0, \"y\": 1, \"z\": 0.5}, {\"x\": 1, \"y\": 0, \"z\": 0.5}, {\"x\": 0, \"y\": 100, \"z\": 0.5}, {\"x\": 1, \"y\": 2, \"z\": 0.5}]}}");
    }

    [Fact]
    public void ViewResizeScalesTouchesAndClicksAndDropsAGestureInProgress()
    {
        Load("stone");
        Listen(cClick, cRotUpdate);
        // Halving the view moves its centre to 270,480. The click at the old centre now misses the
        // stone, and only the second click is heard.
        Send("view.resize^0^0^540^960");

        Send("input.click^540^960");
        Assert.Empty(Events);
        Send("input.click^270^480");
        Assert.Single(Events);

        // 54 pixels of a 540 wide view are 100 units: 100 * 0.0015 radians.
        Send("input.touch^1^100^100");
        Send("input.touch^2^154^100");
        // The last event is the rotation update, and its w holds the turn angle.
        Assert.Equal(0.15f, ((Vector4)Events.Last().Value).w, 4);

        // A resize during a touch drops the gesture, so the later move fires nothing. That leaves
        // the click and the one rotation update.
        Send("view.resize^0^0^540^960");
        Send("input.touch^2^200^100");
        Assert.Equal(2, Events.Count);
    }

    [Fact]
    public void AClickOnTheModelFiresEvent1AndTogglesItsToggleObject()
    {
        // No model yet: the click reaches no controller.
        Send("input.click^540^960");
        GameObject stone = Load("stone");
        Listen(cClick);

        // 100,100 misses the model at the view's centre, so no event fires and the ZoomToggle
        // stays off.
        Send("input.click^100^100");
        Assert.Empty(Events);
        Assert.False(stone.GetComponent<ZoomToggle>().isOn);

        Send("input.click^540^960");
        Assert.Single(Events);
        Assert.True(stone.GetComponent<ZoomToggle>().isOn);
        // After 30 frames the zoom toggle has reached its on scale of 2.
        Frames(30);
        Assert.Equal(2f, stone.transform.localScale.x, 4);

        // Two listeners that return false on one fire are both gone at the next.
        int heard = 0;
        GlobalEvent.subscribe(cClick, (evnt, sender, arg) => { heard++; return false; });
        GlobalEvent.subscribe(cClick, (evnt, sender, arg) => { heard++; return false; });
        Send("input.click^540^960");
        Send("input.click^540^960");
        // Each listener hears only the first of the two clicks, so the count is 2, not 4.
        Assert.Equal(2, heard);
    }

    [Fact]
    public void ADoubleClickAnimatesTheScaleTo3AndBack()
    {
        GameObject stone = Load("stone");
        Listen(cDoubleClick);

        // The scale eases toward 3 over 36 frames: it is still short of 3 after 30 and exactly 3
        // after 6 more. A second double click takes it back to 1 in the same time, and both double
        // clicks are heard.
        Send("input.double_click^540^960");
        Frames(30);
        Assert.InRange(stone.transform.localScale.x, 2.5f, 2.99f);
        Frames(6);
        Assert.Equal(3f, stone.transform.localScale.x, 4);

        Send("input.double_click^540^960");
        Frames(36);
        Assert.Equal(1f, stone.transform.localScale.x, 4);
        Assert.Equal(2, Events.Count);
    }

    [Fact]
    public void ADragTurnsTheStoneAndTheReleaseSpinsIt()
    {
        GameObject stone = Load("stone");
        Listen(cRotUpdate);

        // 108 pixels of a 1080 wide view are 100 units, to the right: a turn about -y.
        Drag(300, 900, 108, 0);

        Assert.Equal(0.15f, ((Vector4)Events.Single().Value).w, 4);
        Vector3 spin = stone.GetComponent<Rigidbody>().angularVelocity;
        // On release the Rigidbody is no longer kinematic, so the stone keeps the spin that the
        // drag left it.
        Assert.False(stone.GetComponent<Rigidbody>().isKinematic);
        // 200 units in 4 frames: 200 * 0.0015 / (4 / 60) radians a second.
        Assert.Equal(-4.5f, spin.y, 2);
        Assert.Equal(0f, spin.x, 4);
        float turned = stone.transform.eulerAngles.y;
        // Six frames are a tenth of a second, so 4.5 radians a second turn the stone about 25.8
        // degrees further, in the negative y direction of the spin.
        Frames(6);
        Assert.Equal(turned - 4.5f * Mathf.Rad2Deg / 10, stone.transform.eulerAngles.y, 1);

        // A move with no touch begun before it.
        Send("input.touch^2^500^900");
        // Still only the single event from the drag.
        Assert.Single(Events);
    }

    [Fact]
    public void StoneXRotCtrlAndStoneYRotCtrlTurnOnlyAboutTheirAxis()
    {
        GameObject x = Load("x");
        // A diagonal drag of 100 units each way turns x only about its x axis; the y and z parts
        // of its quaternion stay zero.
        Drag(300, 900, 108, 108);
        Quaternion q = x.transform.rotation;
        Assert.NotEqual(0f, q.x, 3);
        Assert.Equal(0f, q.y, 5);
        Assert.Equal(0f, q.z, 5);

        GameObject y = Load("y");
        // The same drag turns y only about its y axis.
        Drag(300, 900, 108, 108);
        q = y.transform.rotation;
        Assert.Equal(0f, q.x, 5);
        Assert.NotEqual(0f, q.y, 3);
        Assert.Equal(0f, q.z, 5);
    }

    [Fact]
    public void CameraRotCtrlOrbitsTheCameraAndHoldsItsPitch()
    {
        GameObject orbit = Load("orbit");
        Transform camera = Camera.main.transform;
        float distance = Distance(camera.position, orbit.transform.position);

        // The orbit keeps the camera's distance to the model. A sideways drag moves the camera off
        // x = 0 at the same distance, and a full-height downward drag of 1000 units stops the
        // pitch at its 60 degree limit.
        Drag(300, 900, 108, 0);
        Assert.NotEqual(0f, camera.position.x, 2);
        Assert.Equal(distance, Distance(camera.position, orbit.transform.position), 4);

        Drag(300, 300, 0, 1080);
        Assert.Equal(60f, camera.eulerAngles.x, 1);
        Assert.Equal(distance, Distance(camera.position, orbit.transform.position), 4);

        // Back near level, then one upward step of 80 degrees stops at the limit, 60 degrees up.
        Drag(300, 1800, 0, -600);
        Drag(300, 1800, 0, -800);
        // eulerAngles reports a pitch of -60 degrees as 300.
        Assert.Equal(300f, camera.eulerAngles.x, 1);
    }

    [Fact]
    public void APinchCompoundsTheScaleWithinAThirdAndThree()
    {
        GameObject stone = Load("stone");

        // Phase 1 begins a pinch, and each phase 2 factor multiplies the model's scale: 1.5 twice
        // gives 2.25. A factor of 2 would give 4.5 and stops at 3, and the closing factor 0.01
        // stops at a third.
        Send("input.zoom^1^1");
        Send("input.zoom^2^1.5");
        Send("input.zoom^2^1.5");
        Assert.Equal(2.25f, stone.transform.localScale.x, 4);
        Send("input.zoom^2^2");
        Assert.Equal(3f, stone.transform.localScale.x, 4);
        Send("input.zoom^3^0.01");
        Assert.Equal(0.333333f, stone.transform.localScale.x, 4);
    }

    [Fact]
    public void APinchMovesTheOrbitCameraWithinItsDistances()
    {
        GameObject orbit = Load("orbit");
        Transform camera = Camera.main.transform;
        // The unit cube's half diagonal and its diagonal.
        float min = System.MathF.Sqrt(3) / 2, max = System.MathF.Sqrt(3);

        Send("input.zoom^1^1");
        // On the orbit, a pinch factor below 1 moves the camera out to the diagonal, and a factor
        // above 1 moves it in to the half diagonal.
        Send("input.zoom^2^0.01");
        Assert.Equal(max, Distance(camera.position, orbit.transform.position), 4);
        Send("input.zoom^2^5");
        Assert.Equal(min, Distance(camera.position, orbit.transform.position), 4);
    }

    [Fact]
    public void ScaleGrowsTheModelUnlessAPinchStopsIt()
    {
        GameObject grow = Load("grow");
        Assert.InRange(grow.transform.localScale.x, 0.1f, 0.99f);
        // The grow model starts part way up, reaches scale 1 within 40 frames, and its Scale0To1
        // is then disabled.
        Frames(40);
        Assert.Equal(1f, grow.transform.localScale.x, 4);
        Assert.False(grow.GetComponent<Scale0To1>().enabled);

        // Loading stone pools the grow model, and clearing the cache destroys it. The next Load
        // therefore builds a fresh instance that grows again, until the start of the pinch freezes
        // its scale.
        Send("model.load^input^stone");
        Send("app.clear_mem_cache");
        grow = Load("grow");
        Send("input.zoom^1^1");
        float stopped = grow.transform.localScale.x;
        Frames(40);
        Assert.Equal(stopped, grow.transform.localScale.x);
    }

    [Fact]
    public void TheTogglesReachTheirEndValuesAndAShutdownToggleTakesNoMoreEvents()
    {
        GameObject model = Load("toggles");
        GameObject target = new GameObject("target");
        GameObject lamp = new GameObject("lamp");
        // Player.Wake skips inactive objects, so the lamp stays inactive while its toggle fields
        // are filled. Once it is activated, one frame runs its pending Start.
        lamp.SetActive(false);
        ActiveToggle active = lamp.AddComponent<ActiveToggle>();
        active.mTargets = new[] { target };
        EventToggleCtrl events = lamp.AddComponent<EventToggleCtrl>();
        events.mOnEvents = events.mOffEvents = new int[0];
        events.mInvEvents = new[] { cClick };
        events.mInvArgs = new[] { new Vector3(0, 1, 0.5f) };
        events.mInvObjects = new ToggleObject[] { active };
        lamp.SetActive(true);
        Frames(1);

        // On the click, the ActiveToggle's target goes inactive at once and is active again after
        // 30 frames. The model's toggles end at each mInvArgs y: alpha 1, volume 0, blend weight
        // 100 and scale 2.
        Send("input.click^540^960");
        Assert.False(target.activeSelf);
        Frames(30);
        Assert.True(target.activeSelf);
        Assert.Equal(1f, model.GetComponent<Renderer>().material.color.a);
        Assert.Equal(0f, model.GetComponent<AudioSource>().volume);
        Assert.Equal(100f, model.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
        Assert.Equal(2f, model.transform.localScale.x);

        // The second click takes each toggle to its x value. The exception is the ZoomToggle,
        // which shut down after turning on and keeps scale 2.
        Send("input.click^540^960");
        Frames(30);
        Assert.False(target.activeSelf);
        Assert.Equal(0f, model.GetComponent<Renderer>().material.color.a);
        Assert.Equal(1f, model.GetComponent<AudioSource>().volume);
        Assert.Equal(0f, model.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
        Assert.Equal(2f, model.transform.localScale.x);
    }
}
