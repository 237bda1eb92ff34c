/*
 * Checks app.set_property and app.get_property against the loaded model's controllers and the main
 * camera, in the same garden scene and 1080 by 1920 view that the input tests use. A get replies
 * with the name and the value, or with nothing after the last ^ when nothing holds the name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PropertyTests : Session
{
    const int cRotUpdate = 12; // wbEvent.gameplay_rotctrl_update

    public PropertyTests()
    {
        Send("scene.load^garden");
        Send("view.resize^0^0^1080^1920");
        WriteBundle("assets/AB_Android/input", Stone("stone") + "," + Orbit);
    }

    [Fact]
    public void ASetThenAGetRepliesWithTheValueAndAnUnknownNameWithNothing()
    {
        // No model yet: no controller holds the name.
        Send("app.get_property^ctrl.rotate_scale");
        Assert.Equal("app.get_property^ctrl.rotate_scale^", Replies.Last());
        GameObject orbit = Load("orbit");

        Send("app.set_property^camera.fov^45");
        // camera.fov sets the main camera's field of view, and a get echoes the value.
        Send("app.get_property^camera.fov");
        Assert.Equal(45f, Camera.main.fieldOfView);
        Assert.Equal("app.get_property^camera.fov^45", Replies.Last());

        Send("app.set_property^ctrl.camera_lookat_offset^0,1,0");
        // The look-at offset is given as x,y,z. The camera then faces the point one unit above the
        // orbit model, so the unit vector to that point lies along its forward.
        Send("app.get_property^ctrl.camera_lookat_offset");
        Assert.Equal("app.get_property^ctrl.camera_lookat_offset^0,1,0", Replies.Last());
        Vector3 toOffset = (orbit.transform.position + Vector3.up - Camera.main.transform.position).normalized;
        Assert.Equal(1f, Vector3.Dot(toOffset, Camera.main.transform.forward), 4);

        // With only the orbit loaded, ctrl.rotate_scale still replies empty, as does a camera name
        // that nothing holds.
        Send("app.get_property^ctrl.rotate_scale");
        Assert.Equal("app.get_property^ctrl.rotate_scale^", Replies.Last());
        Send("app.get_property^camera.nothing");
        Assert.Equal("app.get_property^camera.nothing^", Replies.Last());
    }

    [Fact]
    public void RotateScaleScalesTheDragAndTorqueScaleTheSpin()
    {
        GameObject stone = Load("stone");
        Rigidbody body = stone.GetComponent<Rigidbody>();
        Listen(cRotUpdate);

        // Torque scale 2 doubles the release spin but leaves the turn angle at 0.15.
        Send("app.set_property^ctrl.torque_scale^2");
        Drag(300, 900, 108, 0);
        Assert.Equal(0.15f, ((Vector4)Events.Last().Value).w, 4);
        // Twice the 4.5 radians a second that this drag gives at torque scale 1.
        Assert.Equal(-9f, body.angularVelocity.y, 2);

        // Rotate scale 0.003 is twice the 0.0015 that gives 0.15 for 100 units, so the same drag
        // now turns 0.3.
        Send("app.set_property^ctrl.rotate_scale^0.003");
        Drag(300, 900, 108, 0);
        Assert.Equal(0.3f, ((Vector4)Events.Last().Value).w, 4);
    }

    [Fact]
    public void CameraMaxDistanceBoundsTheZoom()
    {
        GameObject orbit = Load("orbit");
        Send("app.set_property^ctrl.camera_max_distance^5");

        Send("input.zoom^1^1");
        // A zoom factor of 0.01 pushes the camera out, and it stops at the set distance of 5.
        Send("input.zoom^2^0.01");

        Assert.Equal(5f, Distance(Camera.main.transform.position, orbit.transform.position), 3);
    }

    [Fact]
    public void PitchLimitAngleHoldsTheOrbitsPitch()
    {
        Load("orbit");
        Send("app.set_property^ctrl.camera_pitch_limit_angle^30");

        // With the limit at 30, the full-height drag that reaches 60 by default stops at 30
        // degrees.
        Drag(300, 300, 0, 1080);

        Assert.Equal(30f, Camera.main.transform.eulerAngles.x, 1);
    }

    [Fact]
    public void YawLimitAngleHoldsTheOrbitsYawOnlyWhileTheYawLimitIsOn()
    {
        Load("orbit");
        Send("app.set_property^ctrl.camera_yaw_limit_angle^20");
        Send("app.set_property^ctrl.camera_limit_yaw^1");

        // A move of 200 units: 30 degrees.
        Drag(300, 900, 216, 0);
        // With the yaw limit on, the 30 degree turn is held at 20. With it off, the same drag
        // turns the camera from 20 to 50.
        Assert.Equal(20f, Camera.main.transform.eulerAngles.y, 1);

        Send("app.set_property^ctrl.camera_limit_yaw^0");
        Drag(300, 900, 216, 0);
        Assert.Equal(50f, Camera.main.transform.eulerAngles.y, 1);
    }
}
