/*
 * Drives whole scenes through the GameTest helpers: Load opens a scene, Do runs scripted clicks,
 * waits and trigger entries, and Find and Get look objects up by path. Assertions then read
 * PlayerPrefs, component state and the captured console. Several tests load a scene, change stored
 * preferences and load it again, so the second load shows how startup reacts to what the first run
 * saved. Console text is cleared before a step whenever only that step's output should count.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashSlidesTheBrandInScalesAndRaisesTheLogoThenLoadsTheMenu()
    {
        // The timeline is checked in 1.1-second steps: by 1.1 s the brand has slid to x 0, by 2.2
        // s the logo sits at y 50 with full scale, and by 3.3 s the main menu scene is active.
        Load("Splash");
        Do("wait 1.1");
        Assert.Equal(0, Find("Brand").transform.localPosition.x);
        Do("wait 1.1");
        Assert.Equal(50, Find("Logo").transform.localPosition.y);
        Assert.Equal(1, Find("Logo").transform.localScale.x);
        Do("wait 1.1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void FirstStartStoresTheDefaultsAndOpensTheMainMenu()
    {
        // A load with no stored choices must turn music and sound effects on and start the
        // tournament at the quarter-final, so the plain main menu panel opens rather than the
        // bracket.
        Load("MainMenu");
        Assert.True(PlayerPrefsX.GetBool("Music") && PlayerPrefsX.GetBool("SoundFX"));
        Assert.Equal("QuarterFinal", PlayerPrefs.GetString("TournamentState"));
        Assert.NotNull(Find("MainMenuPanel"));
        Assert.Null(Find("MatchTreePanel"));
        Assert.False(Camera.main.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void ALaterStartKeepsTheStoredChoicesAndMutesTheMusicWhenOff()
    {
        // The first load writes the defaults, and overriding them before the second load checks
        // that the stored values survive the restart rather than being reset, with Music false
        // muting the camera's audio source.
        Load("MainMenu");
        PlayerPrefsX.SetBool("Music", false);
        PlayerPrefs.SetInt("UnlockedLeague", 2);
        Load("MainMenu");
        Assert.False(PlayerPrefsX.GetBool("Music"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLeague"));
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
    }

    [Theory]
    [InlineData("SemiFinal", "AgainstFlag1", "Argentina", "Natherland")]
    [InlineData("Final", "AgainstFlag2", "Natherland")]
    public void MidTournamentTheBracketOpensWithAnOpponentNotMetBefore(string state, string flag, params string[] fresh)
    {
        // Each row lists the opponents still allowed: in the semi-final Nigeria was already met,
        // which leaves two choices, and in the final both Nigeria and Argentina were met, which
        // leaves one. The flag slot index follows the round, 1 for the semi-final and 2 for the
        // final, while slot 0 keeps the quarter-final pairing.
        Load("MainMenu");
        PlayerPrefs.SetString("TournamentState", state);
        PlayerPrefs.SetString("PlayerTeam", "Brazil");
        PlayerPrefs.SetString("AgainstFlagInQuarterFinal", "Nigeria");
        PlayerPrefs.SetString("AgainstFlagInSemiFinal", "Argentina");
        // Reloading with a mid-tournament state must open the bracket panel instead of the main
        // menu.
        Load("MainMenu");
        Assert.NotNull(Find("MatchTreePanel"));
        Assert.Null(Find("MainMenuPanel"));
        string opponent = PlayerPrefs.GetString("AgainstTeam");
        Assert.Contains(opponent, fresh);
        Assert.Equal(opponent, Get<Image>(flag).sprite.name);
        Assert.Equal("Nigeria", Get<Image>("AgainstFlag0").sprite.name);
        Assert.Equal("Brazil", Get<Image>("PlayerFlag0").sprite.name);
    }

    [Fact]
    public void PanelsShowOneAtATimeAndTouchingSettingsOpensThem()
    {
        Load("MainMenu");
        // Only one panel exists at a time: opening Settings removes the main menu panel, and Back
        // restores it.
        Do("click Settings");
        Assert.NotNull(Find("SettingsPanel"));
        Assert.Null(Find("MainMenuPanel"));
        Do("click Back");
        Assert.NotNull(Find("MainMenuPanel"));
        Assert.Null(Find("SettingsPanel"));
    }

    [Fact]
    public void SettingsTogglesSwapSpritesAndAreRememberedAfterARestart()
    {
        Load("MainMenu");
        Do("click Settings", "click Music", "click SoundFX");
        Assert.Equal("MusicOff", Get<Image>("Music").sprite.name);
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Assert.False(PlayerPrefsX.GetBool("SoundFX"));
        // The buffer is cleared so that only Back's output is checked, and with sound effects off
        // that click must play no sound.
        console.GetStringBuilder().Clear();
        Do("click Back");
        Assert.DoesNotContain("Sound: click", console.ToString());

        // After a restart the sprites still show both toggles off, and clicking SoundFX turns
        // effects back on, so that click is heard.
        Load("MainMenu");
        Do("click Settings");
        Assert.Equal("MusicOff", Get<Image>("Music").sprite.name);
        Assert.Equal("SoundFXOff", Get<Image>("SoundFX").sprite.name);
        Do("click SoundFX");
        Assert.Contains("Sound: click", console.ToString());
    }

    [Fact]
    public void ATournamentRunsFromTheLeagueToASemiFinal()
    {
        Load("MainMenu");
        Do("click MainMenuPanel/Tournament", "click BronzeCup");
        // Fight stays disabled until a team is picked.
        Assert.False(Get<Button>("Fight").interactable);
        Do("click BrazilFlag");
        // Only the picked flag carries a highlighter, and the striker preview switches to that
        // team.
        Assert.NotNull(Find("BrazilFlag/FlagHighlighter"));
        Assert.Null(Find("NigeriaFlag/FlagHighlighter"));
        Assert.Equal("BrazilStriker", Get<Image>("Striker").sprite.name);
        // Fight must draw an opponent other than the player's own team and place it in the first
        // bracket slot.
        Do("click Fight");
        string opponent = PlayerPrefs.GetString("AgainstTeam");
        Assert.NotEqual("Brazil", opponent);
        Assert.Equal(opponent, Get<Image>("AgainstFlag0").sprite.name);
        Do("click Play", "wait 2.1");
        Assert.Equal("MainGame", Scene);
        // Goalkeeper sprites are named after the team plus an lGK or rGK suffix, so the right
        // keeper belongs to the drawn opponent and the right striker is AI-controlled.
        Assert.Equal("Brazil lGK", Get<Image>("lGK(Clone)/Body").sprite.name);
        Assert.Equal(opponent + " rGK", Get<Image>("rGK(Clone)/Body").sprite.name);
        Assert.True(Get<PlayerController>("rStriker(Clone)").AI);
        // Three goals in RightGoal, the last one through a trigger entry, end the quarter-final:
        // the state moves on to SemiFinal and no Rematch button appears.
        Score("RightGoal");
        Score("RightGoal");
        Do("enter RightGoal Ball(Clone)", "wait 1");
        Assert.Equal("SemiFinal", PlayerPrefs.GetString("TournamentState"));
        Assert.Null(Find("Rematch"));
    }

    [Theory]
    [InlineData("BronzeCup", false, 1)]
    [InlineData("SilverCup", false, 2)]
    [InlineData("BronzeCup", true, 2)]
    public void AWonFinalUnlocksTheNextLeagueOnce(string league, bool silverOpen, int unlocked)
    {
        Load("MainMenu");
        PlayerPrefs.SetString("CurrentLeague", league);
        PlayerPrefsX.SetBool("SilverCup", silverOpen);
        PlayerPrefs.SetInt("UnlockedLeague", silverOpen ? 2 : 0);
        PlayerPrefsX.SetBool("Tournament", true);
        PlayerPrefs.SetString("PlayerTeam", "Brazil");
        PlayerPrefs.SetString("AgainstTeam", "Nigeria");
        // Three wins in a row step the state through QuarterFinal, SemiFinal and Final and then
        // back to QuarterFinal, as the check after the loop confirms.
        foreach (string state in new[] { "QuarterFinal", "SemiFinal", "Final" })
        {
            Assert.Equal(state, PlayerPrefs.GetString("TournamentState"));
            Load("MainGame");
            Get<GameController>("GameController").GameOver(ScoreManager.Team.left);
        }
        Assert.Equal("QuarterFinal", PlayerPrefs.GetString("TournamentState"));
        // Across the rows, winning Bronze with 0 unlocked gives 1 and winning Silver gives 2.
        // Winning Bronze again when 2 is already unlocked keeps 2 rather than lowering it.
        Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockedLeague"));

        Load("MainMenu");
        // The short wait lets the league panel set up its buttons. Silver is open in every row,
        // while Gold is clickable and white only when 2 leagues are unlocked and is gray
        // otherwise.
        Do("click MainMenuPanel/Tournament", "wait 0.02");
        Assert.True(Get<Button>("SilverCup").interactable);
        Assert.Equal(unlocked == 2, Get<Button>("GoldCup").interactable);
        Assert.Equal(unlocked == 2 ? Color.white.r : Color.gray.r, Get<Image>("GoldCup").color.r);
    }

    [Fact]
    public void AdsShowABannerOnceAndLoadAnInterstitialAtStartAndOnEachLevel()
    {
        StartMatch("1Player");
        string output = console.ToString();
        // One banner is shown per session, but an interstitial is loaded at start and again for
        // the level, two loads in total.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "Ad: banner"));
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output, "interstitial .* loaded").Count);
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndOnlyAProcessedPurchaseRemovesTheAds()
    {
        Load("MainMenu");
        // Clicking the buttons without a completed store purchase only reports a failure and must
        // not set RemoveAds.
        Do("click NoAds", "click Restore");
        Assert.Contains("OnPurchaseFailed", console.ToString());
        Assert.False(PlayerPrefsX.GetBool("RemoveAds"));
        UnityIAPManager.Instance.RestorePurchases();
        Assert.Contains("Not supported on this platform", console.ToString());

        // Only ProcessPurchase with the no-ads product stores RemoveAds. After that the NoAds
        // button is disabled, and a match with two goals writes no ad output at all.
        UnityIAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(new Product(UnityIAPManager.PRODUCT_NO_ADS)));
        Assert.True(PlayerPrefsX.GetBool("RemoveAds"));
        console.GetStringBuilder().Clear();
        Load("MainMenu");
        Assert.False(Get<Button>("NoAds").interactable);
        Do("click 1Player", "wait 2.1");
        Score("RightGoal");
        Score("RightGoal");
        Assert.DoesNotContain("Ad:", console.ToString());
    }

    [Fact]
    public void AWiderScreenWidensTheCamera()
    {
        Load("MainMenu");
        Assert.Equal(5, Camera.main.orthographicSize);
        Screen.SetResolution(2400, 1080, true);
        Load("MainMenu");
        // The expected 6.25 is 5 × 1.25, and 1.25 is how much wider 2400:1080 (about 2.22) is than
        // 16:9 (about 1.78).
        Assert.Equal(6.25f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void RateUsOpensTheStorePageOfTheBundleId()
    {
        Load("MainMenu");
        // Rate us must open the store details page built from the application's bundle identifier.
        Do("click RateUs");
        Assert.Contains("Opening URL: http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, console.ToString());
    }
}
