/*
 * Checks that the app receives an init reply at startup and a quit reply once GameMain is
 * destroyed.
 */
using UnityEngine;
using Xunit;

public class StartTests : Session
{
    [Fact]
    public void StartSendsInitAndDestroyingGameMainSendsQuit()
    {
        Assert.Equal(new[] { "unity.init^^" }, Replies);

        Object.Destroy(GameObject.Find("GameMain"));
        Frames(1);

        Assert.Equal(new[] { "unity.init^^", "unity.quit^^" }, Replies);
    }
}
