/*
 * Drives the garden scene and several small scene components, either through messages from the app
 * or by creating objects directly, then runs frames and reads the resulting state back. Each test
 * inherits a freshly built start scene from Session, so a test only calls Send or Frames and then
 * inspects Shown, Camera.main or the components it made.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : Session
{
    /// <summary>
    /// Looked up on every read, so after a scene load it finds whichever SceneLogic object exists
    /// then; if there is none, the call throws.
    /// </summary>
    static AudioSource Music { get { return GameObject.Find("SceneLogic").GetComponent<AudioSource>(); } }

    [Fact]
    public void SceneLoadPoolsTheModelAndReplacesTheSceneButKeepsGameMain()
    {
        WriteBundle("assets/AB_Android/stone", Stone("stone"));
        Send("model.load^stone^stone");
        GameObject stone = Shown;
        // Taken before the scene change so that the check below can show the start scene's camera
        // was destroyed rather than kept; that check uses Unity's == because a destroyed object is
        // not a null reference.
        GameObject startCamera = Player.Objects.First(go => go.name == "Main Camera");

        Send("scene.load^garden");

        Assert.True(startCamera == null);
        Assert.Equal("Main Camera", Camera.main.name);
        // The loaded model survives the scene change by being moved under AssetMgr and
        // deactivated, and loading the same asset again returns that same object.
        Assert.Equal("AssetMgr", stone.transform.parent.name);
        Assert.False(stone.activeSelf);
        Assert.Null(Shown);
        Send("model.load^stone^stone");
        Assert.Same(stone, Shown);
    }

    [Fact]
    public void ViewActivateTurnsTheCamerasAndTheMusicOffAndOn()
    {
        Send("scene.load^garden");
        Camera camera = Camera.main;
        Assert.True(Music.isPlaying);

        // An argument of 0 deactivates the camera's GameObject, so Camera.main finds none, and
        // stops the music; an argument of 1 restores the same camera and the music.
        Send("view.activate^0");
        Assert.Null(Camera.main);
        Assert.False(camera.gameObject.activeSelf);
        Assert.False(Music.isPlaying);

        Send("view.activate^1");
        Assert.Same(camera, Camera.main);
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void SceneLoadOfTheCurrentSceneOnlyActivatesIt()
    {
        Send("scene.load^garden");
        Camera camera = Camera.main;
        // The view is switched off first, so the second load of the same name can only pass by
        // reactivating the existing scene and its camera.
        Send("view.activate^0");

        Send("scene.load^garden");

        Assert.Same(camera, Camera.main);
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void BillBoard2DFollowsItsIndicatorOnTheCanvas()
    {
        Send("scene.load^garden");
        // The assertion after one frame expects the label to have been moved under this object,
        // found by the name UICanvas.
        GameObject canvas = new GameObject("UICanvas");
        GameObject indicator = new GameObject("indicator");
        GameObject label = new GameObject("label");
        label.AddComponent<RectTransform>();
        label.AddComponent<BillBoard2D>().mIndicator = indicator;
        Frames(1);

        Assert.Same(canvas.transform, label.transform.parent);
        // With the indicator at the origin, the expected position (540, 960) is the middle of a
        // 1080 by 1920 screen.
        Assert.Equal(new Vector3(540, 960, 0), label.GetComponent<RectTransform>().position);

        // The top edge of the 60 degree view, 10 in front of the camera.
        indicator.transform.position = new Vector3(0, 10 * System.MathF.Tan(System.MathF.PI / 6), 0);
        Frames(1);
        // Since 10 × tan 30° ≈ 5.77, the indicator sits on the view's top edge, so y reaches the
        // full height of 1920, checked to 2 places.
        Assert.Equal(1920f, label.GetComponent<RectTransform>().position.y, 2);
    }

    [Fact]
    public void DetatchFromParentMovesItsObjectAndDisablesItself()
    {
        GameObject holder = new GameObject("Holder");
        GameObject parent = new GameObject("parent");
        DetatchFromParent[] parts = new DetatchFromParent[3];
        // An existing name, the empty name and an unknown name: the last two both leave their part
        // with no parent.
        string[] targets = { "Holder", "", "Missing" };
        for (int i = 0; i < 3; i++)
        {
            GameObject part = new GameObject("part" + i);
            part.transform.parent = parent.transform;
            parts[i] = part.AddComponent<DetatchFromParent>();
            parts[i].mTargetParent = targets[i];
        }
        Frames(1);

        Assert.Same(holder.transform, parts[0].transform.parent);
        Assert.Null(parts[1].transform.parent);
        Assert.Null(parts[2].transform.parent);
        Assert.All(parts, p => Assert.False(p.enabled));
    }

    [Fact]
    public void LineIndicatorFollowsItsTwoPoints()
    {
        GameObject from = new GameObject("from");
        GameObject to = new GameObject("to");
        GameObject line = new GameObject("line");
        LineIndicator indicator = line.AddComponent<LineIndicator>();
        indicator.mPointFrom = from;
        indicator.mPointTo = to;
        indicator.mLine = line.AddComponent<LineRenderer>();
        from.transform.position = new Vector3(1, 2, 3);
        to.transform.position = new Vector3(-4, 5, 6);
        Frames(1);

        Assert.Equal(from.transform.position, indicator.mLine.GetPosition(0));
        Assert.Equal(to.transform.position, indicator.mLine.GetPosition(1));
    }

    [Fact]
    public void RandomColorGivesALightOpaqueColourOnce()
    {
        GameObject go = new GameObject("tinted");
        go.AddComponent<Renderer>();
        RandomColor random = go.AddComponent<RandomColor>();
        Frames(1);

        Color c = go.GetComponent<Renderer>().material.color;
        Assert.All(new[] { c.r, c.g, c.b }, v => Assert.InRange(v, 0.5f, 1f));
        Assert.Equal(1f, c.a);
        Assert.False(random.enabled);
    }

    [Fact]
    public void TheAxisRotatorsTurnTheirSpeedEachSecondAboutTheirOwnAxis()
    {
        // Starting at 90° about world z makes the local axes differ from the world axes, so the
        // checks can tell a turn about the object's own axis from a turn about the world axis.
        Quaternion start = Quaternion.AngleAxis(90, Vector3.forward);
        GameObject x = new GameObject("x"), y = new GameObject("y"), z = new GameObject("z");
        x.AddComponent<RotateXAxis>().mRotateSpeed = 90;
        y.AddComponent<RotateYAxis>().mRotateSpeed = 90;
        z.AddComponent<RotateZAxis>().mRotateSpeed = 90;
        foreach (GameObject go in new[] { x, y, z }) { go.transform.rotation = start; }

        // At 90 per second, the expected 90° after 60 frames implies that each frame advances time
        // by 1/60 s.
        Frames(60);

        // Multiplying on the right applies the turn in local space, so x turns about its own right
        // axis.
        AssertRotation(start * Quaternion.AngleAxis(90, Vector3.right), x.transform.rotation);
        AssertRotation(start * Quaternion.AngleAxis(90, Vector3.up), y.transform.rotation);
        AssertRotation(start * Quaternion.AngleAxis(90, Vector3.forward), z.transform.rotation);
    }

    static void AssertRotation(Quaternion expected, Quaternion actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
        Assert.Equal(expected.w, actual.w, 3);
    }
}
