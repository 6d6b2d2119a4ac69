/*
 * Builds every scene and the Resources prefabs in code, standing in for the editor's saved data.
 * Register gives Engine one builder per scene and the prefab builder, once only. Each builder
 * makes objects through Obj, Img and Btn. It fills scripts' public fields directly and private
 * serialized ones through Set by field name. It adds onClick listeners in the order they are to
 * run.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes and the Resources prefabs as the editor holds them: the objects, the Inspector's values
/// (set before Awake) and the buttons' onClick calls. Art and sound are named placeholders.
/// </summary>
public static class Scenes
{
    // Team folders team0..team3 in this order.
    static readonly string[] teams = { "Natherland", "Nigeria", "Argentina", "Brazil" };
    /// <summary>
    /// Set by the first Register call, so later calls add no scene or prefab twice.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("MainGame", MainGame);
        Engine.Build(Prefabs);
    }

    static void Splash()
    {
        MainCamera();
        SplashController splash = Obj("SplashController").AddComponent<SplashController>();
        splash.brandText = Obj("Brand", splash.gameObject, x: -800);
        splash.brandText.AddComponent<Text>().text = "Brand";
        splash.locoText = Img("Logo", splash.gameObject).gameObject;
        splash.locoText.transform.localScale = Vector3.zero;
        splash.brandDelayTiome = 1;
        splash.locoDelayTiome = 1;
        splash.delayTime = 1;
    }

    static void MainMenu()
    {
        CameraAspectRatio aspect = MainCamera().AddComponent<CameraAspectRatio>();
        aspect.targetAspectWidth = 16;
        aspect.targetAspectHeight = 9;
        AudioManager audio = Audio();
        // One delegate for the click sound, added to nearly every menu button; UnityEvent calls
        // listeners in the order they were added.
        UnityAction click = audio.PlayClickedSound;
        AdmobAdManager ads = Obj("AdmobAdManager").AddComponent<AdmobAdManager>();
        ads.bannerID = "banner-placeholder";
        ads.videoID = "interstitial-placeholder";
        Obj("UnityIAPManager").AddComponent<UnityIAPManager>();
        Tournament tournament = Obj("Tournament").AddComponent<Tournament>();
        // Set is used because flags is not public; the sprites are in alphabetical order, not the
        // order of teams.
        Set(tournament, "flags", new[] { "Argentina", "Brazil", "Natherland", "Nigeria" }.Select(n => new Sprite(n)).ToArray());

        MainMenuUI ui = Obj("MainMenuUI").AddComponent<MainMenuUI>();
        string[] names = { "MainMenuPanel", "SettingsPanel", "LeaguePanel", "TeamSelectPanel", "MatchTreePanel" };
        // The panels keep the order of names, which the indexes below depend on.
        ui.panels = names.Select(n => Obj(n, ui.gameObject)).ToArray();
        // Every panel starts hidden: MainMenuUI.Start opens one, and its scripts wake then.
        foreach (GameObject panel in ui.panels) panel.SetActive(false);
        GameObject main = ui.panels[0], settings = ui.panels[1], league = ui.panels[2], teamSelect = ui.panels[3], tree = ui.panels[4];

        Btn("1Player", main, click, () => ui.SetTeam(1));
        Btn("2Player", main, click, () => ui.SetTeam(2));
        Btn("Tournament", main, click, () => ui.OpenPanel("LeaguePanel"));
        // Settings gets only the click sound as a listener; any further effect of a tap comes from
        // its TouchToDeactive.
        Btn("Settings", main, click).gameObject.AddComponent<TouchToDeactive>();
        Btn("RateUs", main, click, ui.RateUs);
        // Script adds the BuyProduct to the button's own object and wires the chosen method of
        // that instance after the click sound.
        Script<BuyProduct>(Btn("NoAds", main, click), s => s.BuyNoAds);
        Script<BuyProduct>(Btn("Restore", main, click), s => s.RestoreNoAds);

        foreach (string key in new[] { "Music", "SoundFX" })
        {
            Button toggle = Btn(key, settings);
            // The toggle's listeners run in this order: OnOff, then MusicCheck for Music only,
            // then the click sound.
            ButtonSprite sprites = Script<ButtonSprite>(toggle, s => s.OnOff);
            sprites.primaryTargetSprite = new Sprite(key + "On");
            sprites.primaryPressedSprite = new Sprite(key + "OnPressed");
            sprites.secondaryTargetSprite = new Sprite(key + "Off");
            sprites.secondaryPressedSprite = new Sprite(key + "OffPressed");
            if (key == "Music") toggle.onClick.AddListener(audio.MusicCheck);
            toggle.onClick.AddListener(click);
        }
        Btn("Back", settings, click, ui.BackToMain);

        // Each cup button plays the click, sets its league in the Tournament and opens
        // TeamSelectPanel. The cup buttons' objects go, in Bronze, Silver, Gold order, into
        // UnlockTournament's private LeagueIDs.
        Set(league.AddComponent<UnlockTournament>(), "LeagueIDs", new[] { "BronzeCup", "SilverCup", "GoldCup" }
            .Select(cup => Btn(cup, league, click, () => tournament.SetLeague(cup), () => ui.OpenPanel("TeamSelectPanel")).gameObject).ToArray());

        TeamSelectionChecker checker = teamSelect.AddComponent<TeamSelectionChecker>();
        checker.teams = teams.Select(team =>
        {
            // A tap on a flag runs the click, then SetPlayerTeam, then CheckTeamSelection.
            Button flag = Btn(team + "Flag", teamSelect, click, () => tournament.SetPlayerTeam(team), checker.CheckTeamSelection);
            Obj("FlagHighlighter", flag.gameObject).SetActive(false);
            // The field is the team in lower case, as natherland or brazil, holding the defender
            // sprite then the striker sprite.
            Set(checker, team.ToLower(), new[] { new Sprite(team + "Defender"), new Sprite(team + "Striker") });
            return flag.gameObject;
        }).ToArray();
        checker.defenderImage = Img("Defender", teamSelect);
        checker.strikerImage = Img("Striker", teamSelect);
        // Fight plays the click, opens MatchTreePanel and only then calls RandomTeamSelect.
        checker.fightButton = Btn("Fight", teamSelect, click, () => ui.OpenPanel("MatchTreePanel"), tournament.RandomTeamSelect).gameObject;
        checker.fightButton.AddComponent<CheckValidation>();

        Set(tournament, "playerTeamFlag", Enumerable.Range(0, 3).Select(i => Img("PlayerFlag" + i, tree)).ToArray());
        Set(tournament, "againstTeamFlag", Enumerable.Range(0, 3).Select(i => Img("AgainstFlag" + i, tree)).ToArray());
        Set(tournament, "panelSelectors", Enumerable.Range(0, 3).Select(i => Img("Selector" + i, tree).gameObject).ToArray());
        Btn("Play", tree, click, tournament.PlayTournament);
    }

    static void MainGame()
    {
        MainCamera().AddComponent<CameraController>();
        Audio();
        // The kick buttons come before the GameController, so that they see gameOver before it
        // clears the flag.
        var kicks = Enum.GetValues<ButtonSetup.PlayerTag>().Select(Kick).ToList();
        // One more lStriker kick button goes in at index 2 and is renamed, so the two lStriker
        // buttons can be told apart by name; the spawner is given kicks 1 and 2.
        kicks.Insert(2, Kick(ButtonSetup.PlayerTag.lStriker));
        kicks[2].name = "lStrikerButton1P";

        Spawner spawner = Obj("Spawner").AddComponent<Spawner>();
        spawner.spawnPointLeftGK = Obj("LeftGK", spawner.gameObject, x: -7, y: -2).transform;
        spawner.spawnPointLeftStriker = Obj("LeftStriker", spawner.gameObject, x: -3, y: -2).transform;
        spawner.spawnPointRightStriker = Obj("RightStriker", spawner.gameObject, x: 3, y: -2).transform;
        spawner.spawnPointRightGK = Obj("RightGK", spawner.gameObject, x: 7, y: -2).transform;
        // Range(-1, 3) yields -1, 0 and 1, so BallPoint0, BallPoint1 and BallPoint2 sit at x -2, 0
        // and 2, all at y 4.
        spawner.spawnPointsBall = Enumerable.Range(-1, 3).Select(i => Obj("BallPoint" + (i + 1), spawner.gameObject, x: i * 2, y: 4).transform).ToArray();
        spawner.lStrikerButtons = new[] { kicks[1], kicks[2] };

        GameObject game = Obj("GameController");
        GameController controller = game.AddComponent<GameController>();
        // ScoreManager shares the object with GameController, since UpdateScore finds
        // GameController through GetComponent on its own object.
        ScoreManager score = game.AddComponent<ScoreManager>();
        controller.gameOverPanel = Obj("GameOverPanel", game);
        // The game-over buttons get no click sound: Btn is given only the controller's own method.
        controller.rematchBtn = Btn("Rematch", controller.gameOverPanel, controller.Rematch).gameObject;
        Btn("Menu", controller.gameOverPanel, controller.BackToMain);
        controller.redWinImage = Img("RedWin", controller.gameOverPanel);
        controller.blueWinImage = Img("BlueWin", controller.gameOverPanel);
        // ScoreManager.Start writes both texts, so both must be set before the scene starts.
        score.leftScoreText = Obj("LeftScore", game).AddComponent<Text>();
        score.rightScoreText = Obj("RightScore", game).AddComponent<Text>();

        Obj("Ground", tag: "Land", y: -4).AddComponent<Collider2D>();
        foreach (GoalDetection.GoalPost post in Enum.GetValues<GoalDetection.GoalPost>())
        {
            // The left goal sits at x -9 and the right at x 9, each told its side through
            // goalPost.
            GameObject goal = Obj(post == GoalDetection.GoalPost.left ? "LeftGoal" : "RightGoal", x: post == GoalDetection.GoalPost.left ? -9 : 9);
            goal.AddComponent<Collider2D>();
            goal.AddComponent<GoalDetection>().goalPost = post;
        }
        GameObject outside = Obj("Outside");
        outside.AddComponent<Collider2D>();
        outside.AddComponent<OutSideCollider>();
        InGameUI inGame = Obj("InGameUI").AddComponent<InGameUI>();
        Btn("Back", inGame.gameObject, inGame.BackToMain);
    }

    static void Prefabs()
    {
        GameObject ball = Img("Ball", null).gameObject;
        ball.tag = "Ball";
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        Resources.Add("BallPrefabs/Ball", ball);
        // One prefab per team and role; team i's folder holds teams[i], so Teams/team3/lStriker is
        // Brazil's.
        for (int i = 0; i < teams.Length; i++)
            foreach (string role in Enum.GetNames<ButtonSetup.PlayerTag>())
                Resources.Add("Teams/team" + i + "/" + role, Player(role, teams[i]));
    }

    static GameObject Player(string role, string team)
    {
        GameObject player = Obj(role, tag: role);
        PlayerController controller = player.AddComponent<PlayerController>();
        // A role whose name starts with l is on the left team; every other role is on the right.
        controller.lTeam = role[0] == 'l';
        controller.rTeam = !controller.lTeam;
        controller.keyBoard = role == "lStriker";
        // The body's sprite names team and role, as "Nigeria lStriker".
        GameObject body = Img("Body", player, team + " " + role).gameObject;
        body.tag = "Player";
        controller.centerOfMass = body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>();
        body.AddComponent<GroundDetection>();
        body.AddComponent<CenterOfMass>().centerOfMassObj = Obj("CenterOfMass", body, y: -0.5f);
        // The leg hangs under the player, not the body, one unit below it, and is tagged Player.
        controller.legL = Obj("Leg", player, "Player", y: -1).AddComponent<Rigidbody2D>();
        return player;
    }

    static GameObject Kick(ButtonSetup.PlayerTag tag)
    {
        // A kick button has no parent and no listener; its ButtonSetup is the only thing tied to
        // its tag.
        Button button = Btn(tag + "Button", null);
        button.gameObject.AddComponent<ButtonSetup>().playerTag = tag;
        return button.gameObject;
    }

    static GameObject MainCamera()
    {
        GameObject camera = Obj("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    static AudioManager Audio()
    {
        GameObject g = Obj("AudioManager");
        g.AddComponent<AudioSource>();
        AudioManager audio = g.AddComponent<AudioManager>();
        audio.buttonClickedSound = new AudioClip("click");
        audio.kickSound = new AudioClip("kick");
        audio.goalSound = new AudioClip("goal");
        return audio;
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // The parent is set before localPosition, so x and y are offsets from the parent, or world
        // coordinates for a root.
        if (parent != null) g.transform.parent = parent.transform;
        if (tag != null) g.tag = tag;
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    static Image Img(string name, GameObject parent, string sprite = null)
    {
        Image image = Obj(name, parent).AddComponent<Image>();
        image.sprite = new Sprite(sprite ?? name);
        return image;
    }

    static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
    {
        Button button = Img(name, parent).gameObject.AddComponent<Button>();
        foreach (UnityAction call in onClick) button.onClick.AddListener(call);
        return button;
    }

    static T Script<T>(Button button, Func<T, UnityAction> onClick) where T : MonoBehaviour, new()
    {
        T script = button.gameObject.AddComponent<T>();
        button.onClick.AddListener(onClick(script));
        return script;
    }

    // A field the Inspector sets, private ones ([SerializeField]) included.
    static void Set(object target, string field, object value)
    {
        // A field name that the target's type lacks gives null from GetField and a
        // NullReferenceException here; a value of the wrong type makes SetValue throw an
        // ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
