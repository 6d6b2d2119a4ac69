using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
    static string Team(string player) { return Get<Image>(player + "(Clone)/Body").sprite.name.Split(' ')[0]; }

    [Fact]
    public void AOnePlayerMatchSpawnsTwoTeamsAgainstTheAIAndDropsTheBall()
    {
        Load("MainMenu");
        Do("click 1Player", "wait 1.9");
        Assert.Equal("MainGame", Scene);
        Assert.Equal(Team("lGK"), Team("lStriker"));
        Assert.Equal(Team("rGK"), Team("rStriker"));
        Assert.NotEqual(Team("lGK"), Team("rGK"));
        Assert.Null(Find("Ball(Clone)"));
        Do("wait 0.2");
        Vector3 ball = Find("Ball(Clone)").transform.position;
        Assert.Equal(4, ball.y);
        Assert.Contains(ball.x, new[] { -2f, 0f, 2f });
    }

    [Theory]
    [InlineData("1Player", false, true)]
    [InlineData("2Player", false, false)]
    [InlineData("2Player", true, true)]
    public void TheRightSideIsAIForOnePlayerAndInATournament(string button, bool tournament, bool ai)
    {
        Load("MainMenu");
        Do("click " + button);
        PlayerPrefsX.SetBool("Tournament", tournament);
        PlayerPrefs.SetString("PlayerTeam", "Brazil");
        PlayerPrefs.SetString("AgainstTeam", "Nigeria");
        Do("wait 0.1");
        Assert.Equal(ai, Get<PlayerController>("rGK(Clone)").AI);
        Assert.Equal(ai, Get<PlayerController>("rStriker(Clone)").AI);
        Assert.Equal(!ai, Find("rGKButton") != null);
        Assert.Equal(ai, Find("lStrikerButton1P") != null);
        Assert.Equal(!ai, Find("lStrikerButton") != null);
    }

    [Fact]
    public void AKickButtonSwingsTheLegAndAGroundedPlayerJumpsWithTheKickSound()
    {
        StartMatch("1Player");
        Do("click lGKButton");
        Assert.Equal(45, Get<Rigidbody2D>("lGK(Clone)/Leg").angularVelocity);
        Assert.Equal(0, Get<Rigidbody2D>("lGK(Clone)/Body").velocity.y);
        Assert.DoesNotContain("Sound: kick", console.ToString());
        Do("touch lGK(Clone)/Body Ground", "click lGKButton");
        Assert.Equal(90, Get<Rigidbody2D>("lGK(Clone)/Leg").angularVelocity);
        Assert.Equal(8000, Get<Rigidbody2D>("lGK(Clone)/Body").velocity.y);
        Assert.Contains("Sound: kick", console.ToString());
        Do("key Space", "wait 0.02");
        Assert.Equal(50, Get<Rigidbody2D>("lStriker(Clone)/Leg").angularVelocity);
        Vector2 centerOfMass = Get<Rigidbody2D>("lGK(Clone)/Body").centerOfMass;
        Assert.Equal(new[] { 0f, -0.5f }, new[] { centerOfMass.x, centerOfMass.y });
    }

    [Fact]
    public void TheAIKicksEveryOneToThreeSecondsWithAPushTowardTheLeft()
    {
        Load("MainMenu");
        Do("click 1Player", "wait 0.04", "touch rGK(Clone)/Body Ground", "wait 1.9");
        Assert.Equal(0, Get<Rigidbody2D>("rGK(Clone)/Leg").angularVelocity);
        Do("wait 0.2");
        Assert.Equal(-45, Get<Rigidbody2D>("rGK(Clone)/Leg").angularVelocity);
        Vector2 push = Get<Rigidbody2D>("rGK(Clone)/Body").velocity;
        Assert.Equal(new[] { -2000f, 8000f }, new[] { push.x, push.y });
        Do("wait 0.8");
        Assert.Equal(-45, Get<Rigidbody2D>("rGK(Clone)/Leg").angularVelocity);
        Do("wait 2.4");
        Assert.True(Get<Rigidbody2D>("rGK(Clone)/Leg").angularVelocity <= -90);
    }

    [Fact]
    public void APlayerLeavesGroundedOnlyOnLeavingTheLand()
    {
        StartMatch("2Player");
        GroundDetection feet = Get<GroundDetection>("lGK(Clone)/Body");
        Do("touch lGK(Clone)/Body lStriker(Clone)/Body");
        Assert.True(feet.isGrounded);
        Do("untouch lGK(Clone)/Body lStriker(Clone)/Body");
        Assert.True(feet.isGrounded);
        Do("touch lGK(Clone)/Body Ground", "untouch lGK(Clone)/Body Ground");
        Assert.False(feet.isGrounded);
    }

    [Fact]
    public void AGoalScoresForTheOtherSideSlowsTimeAndReloadsWithTheScoreKept()
    {
        StartMatch("1Player");
        GameObject spawner = Find("Spawner");
        Do("enter LeftGoal Ball(Clone)", "wait 0.1");
        Assert.Contains("Sound: goal", console.ToString());
        Assert.Equal("1", Get<Text>("RightScore").text);
        Assert.Equal(0.2f, Time.timeScale);
        Do("wait 7.9");
        Assert.NotSame(spawner, Find("Spawner"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0", Get<Text>("LeftScore").text);
        Assert.Equal("1", Get<Text>("RightScore").text);
        Assert.DoesNotContain("interstitial-placeholder shown", console.ToString());
        Score("LeftGoal");
        Assert.Contains("interstitial-placeholder shown", console.ToString());
    }

    [Fact]
    public void TheWinningGoalShowsTheWinnerZoomsOnTheBallAndRematchStartsAtNil()
    {
        StartMatch("1Player");
        Score("RightGoal");
        Score("RightGoal");
        GameObject spawner = Find("Spawner");
        Do("enter RightGoal Ball(Clone)", "wait 8");
        Assert.Same(spawner, Find("Spawner"));
        Assert.Equal("3", Get<Text>("LeftScore").text);
        Assert.NotNull(Find("GameOverPanel/RedWin"));
        Assert.Null(Find("GameOverPanel/BlueWin"));
        Assert.Equal(2, Camera.main.orthographicSize);
        Assert.Equal(Find("Ball(Clone)").transform.position.x, Camera.main.transform.position.x);
        Assert.Equal("QuarterFinal", PlayerPrefs.GetString("TournamentState"));

        Do("click Rematch", "wait 0.1");
        Assert.Equal("0", Get<Text>("LeftScore").text);
        Assert.Null(Find("GameOverPanel"));
        Do("click InGameUI/Back", "wait 0.02");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void ARightWinInATournamentShowsBlueHidesRematchAndDoesNotAdvance()
    {
        Load("MainMenu");
        PlayerPrefsX.SetBool("Tournament", true);
        PlayerPrefs.SetString("PlayerTeam", "Brazil");
        PlayerPrefs.SetString("AgainstTeam", "Nigeria");
        Load("MainGame");
        Get<GameController>("GameController").GameOver(ScoreManager.Team.right);
        Assert.NotNull(Find("GameOverPanel/BlueWin"));
        Assert.Null(Find("GameOverPanel/RedWin"));
        Assert.Null(Find("Rematch"));
        Assert.Equal("QuarterFinal", PlayerPrefs.GetString("TournamentState"));
        Do("click Menu", "wait 0.02");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void ABallOrPlayerLeavingTheFieldReloadsIt()
    {
        StartMatch("1Player");
        GameObject spawner = Find("Spawner");
        Do("exit Outside Ball(Clone)", "wait 0.02");
        Assert.NotSame(spawner, Find("Spawner"));
        spawner = Find("Spawner");
        Do("wait 0.1", "exit Outside lStriker(Clone)/Body", "wait 0.02");
        Assert.NotSame(spawner, Find("Spawner"));
    }
}
