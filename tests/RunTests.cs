/*
 * Checks the runner's moves and the world that scrolls toward it. Swipe sends a direction through
 * Host and steps one frame. The tests read the runner's Rigidbody velocity and Animator flags for
 * jumps and its x for lanes. They also read the positions of Ground, Obstacle, Dragon, Treat, Mom
 * and effect clones after steps and waits.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    static void Swipe(string direction)
    {
        Host.Swipe(direction);
        Engine.Step();
    }

    [Fact]
    public void SwipeUpJumpsTwiceAtMostUntilTheRunnerLandsOnTheGround()
    {
        var runner = StartRun();
        var body = runner.GetComponent<Rigidbody>();
        var animator = runner.GetComponent<Animator>();
        // Each frame the body moves by its velocity, then gravity pulls it down a step.
        float fallOneFrame = 9.81f * Engine.FrameTime;
        Swipe("up");
        Assert.True(animator.GetBool("IsJumping1"));
        // The first jump sets the vertical speed to 3.5, and one frame of gravity has been taken
        // off by the time it is read.
        Assert.Equal(3.5f - fallOneFrame, body.velocity.y, 4);
        AssertPlays(Game.AudioMgr._subAudioS_p, "Player_Jump", 0.5f);
        Swipe("up");
        Assert.True(animator.GetBool("IsJumping2"));
        // The second jump sets 4, again less one frame of gravity.
        Assert.Equal(4f - fallOneFrame, body.velocity.y, 4);
        Swipe("up");
        // A third swipe does not jump, so the speed only loses one more frame: 4 - g·dt becomes 4
        // - 2·g·dt.
        Assert.Equal(4f - 2 * fallOneFrame, body.velocity.y, 4);

        Engine.Wait(1.5f);
        // After 1.5 seconds the runner is on the ground at height 0 and both flags are cleared, so
        // the next swipe jumps at 3.5 again.
        Assert.Equal(0f, runner.transform.position.y, 3);
        Assert.False(animator.GetBool("IsJumping1") || animator.GetBool("IsJumping2"));
        Swipe("up");
        Assert.Equal(3.5f - fallOneFrame, body.velocity.y, 4);
    }

    [Fact]
    public void SideSwipesChangeLaneUpToTheEdges()
    {
        var runner = StartRun();
        // Left stops at x 0.4, right steps by 0.4 down to -0.4 and stops there, and down leaves x
        // alone, which gives three lanes at -0.4, 0 and 0.4.
        foreach (var (swipe, x) in new[] { ("left", 0.4f), ("left", 0.4f), ("right", 0f), ("right", -0.4f), ("right", -0.4f), ("down", -0.4f) })
        {
            Swipe(swipe);
            Assert.Equal(x, runner.transform.position.x);
        }
    }

    [Fact]
    public void TheWorldMovesBackWhileTimeRunsAndComesRoundAhead()
    {
        StartRun();
        var ground = Named("Ground");
        var obstacle = Named("Obstacle");
        var dragon = Named("Dragon");
        var treat = Named("Treat");
        float z = obstacle.transform.position.z;
        Engine.Step();
        // The world moves back 2 units per second of scaled time, so one frame moves the obstacle
        // by 2·FrameTime.
        Assert.Equal(z - 2 * Engine.FrameTime, obstacle.transform.position.z, 4);
        Time.timeScale = 0;
        Engine.Step();
        // With timeScale 0 the frame moves nothing, so z is unchanged.
        Assert.Equal(z - 2 * Engine.FrameTime, obstacle.transform.position.z, 4);
        Time.timeScale = 1;

        // Each object is placed just short of the point where it comes round, so a single step
        // carries it past.
        ground.transform.position = new Vector3(0, 0, -34.99f);
        obstacle.transform.position = new Vector3(0.4f, 1, -14.99f);
        dragon.transform.position = new Vector3(0, 1, -14.99f);
        treat.transform.position = new Vector3(0, 0.3f, -9.99f);
        Engine.Step();
        // -34.99 - 2·FrameTime passes -35 and the ground is moved 70 ahead. The positions are
        // compared as strings, rounded to two decimals, which hides float noise.
        Assert.Equal(new Vector3(0, 0, -34.99f - 2 * Engine.FrameTime + 70).ToString(), ground.transform.position.ToString());
        // The obstacle comes back at x 0 with z from 7 to 15. The dragon comes back at an x within
        // -0.4 to 0.4 with z from 15 to 30, and the treat on one of the three lanes with z from 20
        // to 30.
        Assert.Equal(0, obstacle.transform.position.x);
        Assert.InRange(obstacle.transform.position.z, 7, 15);
        Assert.InRange(dragon.transform.position.x, -0.4f, 0.4f);
        Assert.InRange(dragon.transform.position.z, 15, 30);
        Assert.Contains(treat.transform.position.x, new[] { 0f, 0.4f, -0.4f });
        Assert.InRange(treat.transform.position.z, 20, 30);
    }

    [Fact]
    public void TheWindGustsEveryTenSecondsAndEffectsRemoveThemselves()
    {
        StartRun();
        // Both are switched off so that no question stops time during the waits.
        Named("Obstacle").SetActive(false);
        Named("Dragon").SetActive(false);
        Engine.Wait(1.1f);
        // At 1.1 seconds a WindEff stands at (0, 1, 5), by 3.1 seconds it has removed itself, and
        // by 11.1 seconds another has appeared.
        Assert.Equal(new Vector3(0, 1, 5).ToString(), Named("WindEff(Clone)").transform.position.ToString());
        Engine.Wait(2);
        Assert.Null(Named("WindEff(Clone)"));
        Engine.Wait(8);
        Assert.NotNull(Named("WindEff(Clone)"));
    }

    [Fact]
    public void ATreatAddsOneToTheScoreAndMovesAhead()
    {
        var runner = StartRun();
        Engine.Wait(1.5f);
        // Within 1.5 seconds the runner reaches the treat: the score goes from 0 to 1, a DountEff
        // appears at the runner and the treat is sent past z 15.
        Assert.Equal(1, Game.ScoreMgr._Score);
        Assert.Equal(new[] { "1" }, Texts("ScoreUI"));
        Assert.Equal(runner.transform.position.ToString(), Named("DountEff(Clone)").transform.position.ToString());
        AssertPlays(Game.AudioMgr._subAudioS_p, "Score", 1);
        Assert.True(Named("Treat").transform.position.z > 15);
    }

    [Fact]
    public void MomJumpsWhenAnObstacleIsWithinSixTenthsAhead()
    {
        StartRun();
        var mom = Named("Mom").transform;
        var animator = mom.Find("Ai_pajama").GetComponent<Animator>();
        var obstacle = Named("Obstacle").transform;
        // The obstacle's near face is a quarter in front of its centre.
        obstacle.position = new Vector3(0, 1, mom.position.z + 1.25f);
        // At 1.25 ahead the near face is 1.0 away, beyond 0.6, so there is no jump. At 0.75 it is
        // 0.5 away, inside 0.6, so Mom jumps.
        Engine.Step();
        Assert.False(animator.GetBool("isJump"));
        obstacle.position = new Vector3(0, 1, mom.position.z + 0.75f);
        Engine.Step();
        Assert.True(animator.GetBool("isJump"));
    }
}
