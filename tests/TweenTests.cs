/*
 * Builds bare GameObjects that carry tween and player components, advances simulated time with Do,
 * and checks the resulting transforms and rigidbody velocities at fixed points.
 */
using UnityEngine;
using Xunit;

public class TweenTests : GameTest
{
    /// <summary>
    /// Creates a new named GameObject and returns the component added to it, so each test can wire
    /// its fields directly.
    /// </summary>
    static T Make<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    [Fact]
    public void TheTweenScriptsAnimateTheirTargets()
    {
        Basics basics = Make<Basics>("Basics");
        basics.cubeA = new GameObject("CubeA").transform;
        basics.cubeB = new GameObject("CubeB").transform;
        basics.cubeB.position = new Vector3(1, 1, 0);
        Sequences sequences = Make<Sequences>("Sequences");
        sequences.target = new GameObject("Target").transform;
        RectTransform goalText = Make<RectTransform>("GoalText");
        goalText.anchoredPosition = new Vector2(0, 300);
        // The short wait lets the new components start before the goal text tween is added.
        Do("wait 0.02");
        goalText.gameObject.AddComponent<TweenObject>().InOutGoalText();

        // At 1 s the cubes, the sequence target and the goal text are at their first checkpoints.
        // At 2 s cube B is back near x 1, and the sequence has scaled and moved on.
        Do("wait 1");
        Assert.Equal(new Vector3(-2, 2, 0).ToString(), basics.cubeA.position.ToString());
        Assert.Equal(new Vector3(-1, 3, 0).ToString(), basics.cubeB.position.ToString());
        Assert.Equal(2, sequences.target.position.y, 2);
        Assert.Equal(135, sequences.target.eulerAngles.y, 2);
        Assert.Equal(0, goalText.anchoredPosition.y, 2);
        Do("wait 1");
        Assert.InRange(basics.cubeB.position.x, 0.9f, 1.1f);
        Assert.Equal(0.2f, sequences.target.localScale.y, 2);
        Assert.Equal(4, sequences.target.position.x, 2);
    }

    [Fact]
    public void BehaviorKicksLikeThePlayerController()
    {
        Behavior player = Make<Behavior>("Player");
        player.legL = Make<Rigidbody2D>("Leg");
        player.centerOfMass = Make<Rigidbody2D>("Body");
        GroundDetection feet = player.centerOfMass.gameObject.AddComponent<GroundDetection>();
        player.rTeam = true;
        Do("wait 0.02");
        // In the air, a kick only spins the leg at -15. Once the body's ground detector reports
        // grounded, the kick also sets a vertical velocity of 8000.
        player.Kick();
        Assert.Equal(-15, player.legL.angularVelocity);
        Assert.Equal(0, player.centerOfMass.velocity.y);
        feet.isGrounded = true;
        player.Kick();
        Assert.Equal(8000, player.centerOfMass.velocity.y);
    }
}
