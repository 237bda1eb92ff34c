/*
 * Checks model loading through model.load and model.load_pkg: the state and progress replies, the
 * model that is shown, and the pool that keeps models no longer shown. Each test starts with one
 * bundle, rocks, holding a, b and c, and with no replies. States and Progress pick out the
 * load_state replies and the progress values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModelLoadTests : Session
{
    public ModelLoadTests()
    {
        WriteBundle("assets/AB_Android/rocks", Stone("a") + "," + Stone("b") + "," + Stone("c"));
        Replies.Clear();
    }

    string[] States() { return Replies.Where(r => r.StartsWith("model.load_state^")).ToArray(); }

    /// <summary>
    /// The value is the first field after the message name; a later test shows that the last field
    /// names the asset.
    /// </summary>
    float[] Progress() { return Replies.Where(r => r.StartsWith("model.load_progress^")).Select(r => float.Parse(r.Split('^')[1])).ToArray(); }

    [Fact]
    public void ModelLoadReportsEachStateAndShowsTheModelWithItsControllers()
    {
        Send("model.load^rocks^a");

        // A good load reports states 1 to 5, each with 1 for success, and progress that never
        // falls and ends at 1. The model shows as an active clone with its three controllers in
        // this order.
        Assert.Equal(new[] { "model.load_state^1^1", "model.load_state^2^1", "model.load_state^3^1", "model.load_state^4^1", "model.load_state^5^1" }, States());
        float[] progress = Progress();
        Assert.Equal(progress.OrderBy(p => p), progress);
        Assert.Equal(1f, progress.Last());
        Assert.Equal("a(Clone)", Shown.name);
        Assert.True(Shown.activeSelf);
        Assert.Equal(new[] { "ModelClickCtrl", "StoneRotCtrl", "StoneZoomCtrl" }, Models.d_ctrl_list.Select(c => c.GetType().Name));
    }

    [Fact]
    public void ModelLoadPackageTakesTheAssetFromTheLastPartOfThePath()
    {
        WriteBundle("dir/pkg/pkg", Stone("pkg"));
        // A path ending in a slash takes its last named part, pkg, as the asset in dir/pkg/pkg.
        // Without the slash, dir/other is the bundle and other is the asset.
        Send("model.load_pkg^dir/pkg/");
        Assert.Equal("pkg(Clone)", Shown.name);

        WriteBundle("dir/other", Stone("other"));
        Send("model.load_pkg^dir/other");
        Assert.Equal("other(Clone)", Shown.name);

        Replies.Clear();
        // A bare name sends no reply at all, and the shown model stays.
        Send("model.load_pkg^other");
        Assert.Empty(Replies);
        Assert.Equal("other(Clone)", Shown.name);
    }

    [Fact]
    public void AMissingBundleOrAssetFailsAndTheNextLoadGoesThrough()
    {
        Send("model.load^nothing^a");
        // A missing bundle fails at state 2 and a missing asset at state 4, each with 0 and no
        // model shown. Neither failure blocks the next load.
        Assert.Equal("model.load_state^2^0", States().Last());
        Assert.Null(Shown);

        Send("model.load^rocks^nothing");
        Assert.Equal("model.load_state^4^0", States().Last());
        Assert.Null(Shown);

        Send("model.load^rocks^a");
        Assert.Equal("model.load_state^5^1", States().Last());
        Assert.Equal("a(Clone)", Shown.name);
    }

    [Fact]
    public void ASecondLoadWhileOneRunsWaitsAndIsShownOnceDone()
    {
        // Post starts a's load without running it through. Once b is asked for, only b's full run
        // of states and progress is heard, and b is shown.
        Post("model.load^rocks^a");
        Frames(2);
        Replies.Clear();

        Send("model.load^rocks^b");
        Frames(12);

        Assert.Equal(new[] { "model.load_state^1^1", "model.load_state^2^1", "model.load_state^3^1", "model.load_state^4^1", "model.load_state^5^1" }, States());
        Assert.All(Replies.Where(r => r.StartsWith("model.load_progress^")), r => Assert.EndsWith("^b", r));
        Assert.Equal("b(Clone)", Shown.name);
    }

    [Fact]
    public void AModelLoadedAgainComesFromThePoolAtOnce()
    {
        Send("model.load^rocks^a");
        GameObject first = Shown;
        Send("model.load^rocks^b");
        Replies.Clear();

        // a was pooled when b was shown, so even when only posted it is shown at once as the same
        // object, and no state or progress follows within 6 frames.
        Post("model.load^rocks^a");

        Assert.Same(first, Shown);
        Assert.True(first.activeSelf);
        Frames(6);
        Assert.Empty(Replies);
    }

    [Fact]
    public void ClearMemCacheDestroysThePooledModels()
    {
        Send("model.load^rocks^a");
        GameObject first = Shown;
        Send("model.load^rocks^b");

        Send("app.clear_mem_cache");

        Assert.True(first == null);
        Assert.Equal("b(Clone)", Shown.name);
    }

    [Fact]
    public void APooledModelIdleForOver30SecondsIsDestroyed()
    {
        Send("model.load^rocks^a");
        GameObject first = Shown;
        Send("model.load^rocks^b");

        // At 60 frames a second, a pooled model is still there after 29 seconds and gone by 36.
        Frames(60 * 29);
        Assert.False(first == null);
        Frames(60 * 7);
        Assert.True(first == null);
    }

    [Fact]
    public void PastTwoEntriesThePoolDropsTheOldest()
    {
        Send("model.load^rocks^a");
        GameObject a = Shown;
        Send("model.load^rocks^b");
        GameObject b = Shown;
        Send("model.load^rocks^c");
        Replies.Clear();

        // After a, b and c, a has been dropped from the pool. It loads afresh with states and a
        // new object, while b stays pooled.
        Send("model.load^rocks^a");
        Frames(60 * 6);

        Assert.NotEmpty(States());
        Assert.NotSame(a, Shown);
        Assert.True(a == null);
        Assert.False(b == null);
    }
}
