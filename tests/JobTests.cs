/*
 * Drives each of the three scripts through Host.Build and Host.Play, one input line per frame, and
 * checks the body and Animator values it leaves. An empty line plays a frame with no key event,
 * "space" is a press and "-space" a release. Time.deltaTime is static and some tests change it, so
 * the constructor, which xUnit runs before each test, sets it back to 1/60. The stub has no
 * gravity and Frame never slows the body, so the velocity from one jump carries into the next, and
 * later asserts measure the sum.
 */
using UnityEngine;
using Xunit;

public class JobTests
{
    public JobTests() => Time.deltaTime = 1f / 60;

    static GameObject Play(string script, params string[] lines) => Play(Host.Build(script), lines);

    static GameObject Play(GameObject go, params string[] lines)
    {
        foreach (var line in lines) Host.Play(go, line);
        return go;
    }

    /// <summary>
    /// Throws KeyNotFoundException if the script never set that parameter; values come back boxed,
    /// hence the casts and object arrays below.
    /// </summary>
    static object Value(GameObject go, string name) => go.GetComponent<Animator>().values[name];

    [Fact]
    public void HoldJumpLaunchesWithTheCharge()
    {
        var go = Play("HoldJump", "space", "", "-space");
        var rb = go.GetComponent<Rigidbody2D>();
        // After a press, a held frame and a release, 13/60 upward is expected; a second identical
        // jump must reach 26/60, and with 1/30 s frames the same three lines must give 16/30.
        Assert.Equal(13f / 60, rb.velocity.y, 5);
        Play(go, "space", "", "-space");
        Assert.Equal(26f / 60, rb.velocity.y, 5);
        Time.deltaTime = 1f / 30;
        rb = Play("HoldJump", "space", "", "-space").GetComponent<Rigidbody2D>();
        Assert.Equal(16f / 30, rb.velocity.y, 5);
    }

    [Fact]
    public void HoldJumpChargeStopsAt50()
    {
        var go = Play("HoldJump", "space");
        for (int i = 0; i < 600; i++) Host.Play(go, "");
        Host.Play(go, "-space");
        // 601 held frames and then a release; the expected 500/60 is checked only to one decimal.
        Assert.Equal(500f / 60, go.GetComponent<Rigidbody2D>().velocity.y, 1);
    }

    [Theory]
    [InlineData("left", -0.5f)]
    [InlineData("right", 0.5f)]
    public void HoldJumpSpinLeansTheJumpUpTo30(string key, float vx)
    {
        var go = Play("HoldJump", key);
        var rb = go.GetComponent<Rigidbody2D>();
        // After one frame of "left" (vx -0.5) the rotation must be 0.5 × 200/60 ≈ 1.67 degrees,
        // the opposite sign of the sideways velocity expected at launch.
        Assert.Equal(-vx * 200 / 60, rb.rotation, 4);
        for (int i = 0; i < 30; i++) Host.Play(go, "");
        Host.Play(go, "space -space");
        Assert.Equal(vx, rb.velocity.x, 4);
    }

    [Fact]
    public void HoldJumpBlendFollowsTheCharge()
    {
        var go = Play("HoldJump", "space");
        Assert.Equal(0.05f, (float)Value(go, "Blend"), 5);
        Host.Play(go, "-space");
        Host.Play(go, "");
        Assert.Equal(0.05f, (float)Value(go, "Blend"), 5);
    }

    [Fact]
    public void PlayerInputHopsAndFalls()
    {
        var go = Play("PlayerInput", "-space");
        // Frame adds velocity × Time.deltaTime to the position once, so after one frame the
        // position is the expected velocity (0.05, 0.01 − 0.1/60) scaled by 1/60.
        Assert.Equal(new Vector3(0.05f, 0.01f - 0.1f / 60, 0) * (1f / 60), go.transform.position);
    }

    [Fact]
    public void PlayerInputMakesNoHopOnAFrameOfOneSecond()
    {
        Time.deltaTime = 1;
        var go = Play("PlayerInput", "-space");
        Assert.Equal(-0.1f, go.transform.position.y, 5);
    }

    [Fact]
    public void AnimateFlagsFollowSpaceAndReleaseJumps()
    {
        var go = Play("animate", "space");
        Assert.Equal(new object[] { true, false }, new[] { Value(go, "isPressed"), Value(go, "isReleased") });
        Host.Play(go, "-space");
        Assert.Equal(new object[] { false, true }, new[] { Value(go, "isPressed"), Value(go, "isReleased") });
        var rb = go.GetComponent<Rigidbody2D>();
        Assert.Equal(0.5f, rb.velocity.x, 5);
        Assert.Equal(1f, rb.velocity.y, 5);
        Play(go, "space", "-space");
        Assert.Equal(2f, rb.velocity.y, 5);
        Time.deltaTime = 1f / 30;
        Play(go, "space", "-space");
        // At 1/30 s frames the third jump must add 70/30 ≈ 2.33 rather than 1.
        Assert.Equal(2f + 70f / 30, rb.velocity.y, 5);
    }

    [Fact]
    public void AnimateSetsTheClipSpeed()
    {
        var go = Host.Build("animate");
        var clip = go.GetComponent<Animation>()["elan-jump"];
        // Set to 0 first, so the next assert shows that a frame with no keys writes 1 back.
        clip.speed = 0;
        Host.Play(go, "");
        Assert.Equal(1, clip.speed);
        Host.Play(go, "space");
        Assert.Equal(1, clip.speed);
        Host.Play(go, "-space");
        Assert.Equal(-2, clip.speed);
        Host.Play(go, "space");
        Assert.Equal(1, clip.speed);
    }
}
