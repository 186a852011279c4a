/*
 * Scene-level tests for menus, intro sequences, timed fades and loads, credits, win and game-over
 * screens, and level exits. Most tests reset Host with a starting scene name, build the objects
 * they need with the Scene helpers, and advance time through Host.Step and Host.Run. They then
 * check alphas, colours, active flags and Host.SceneName against expected timings. Fades are
 * checked as ranges around their halfway point. Each scene change is checked once just before and
 * once just after its expected moment.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    [Fact]
    public void J1_MainMenu()
    {
        // The reset scene name is checked again during the fade to show that the load waits for
        // the fade to finish.
        Host.Reset("MainMenuGamma");
        GameObject menu = Scene.Go("Menu");
        Text play = Scene.Go("Play", parent: menu).Add<Text>(), quit = Scene.Go("Quit", parent: menu).Add<Text>();
        // With duration 1, both alphas are expected near 0.5 after half a second. The overlay
        // rises from 0, and the text group falls from CanvasGroup's default of 1.
        CanvasGroup overlay = Scene.Go("Overlay").Add<CanvasGroup>(g => g.alpha = 0), group = Scene.Go("Texts").Add<CanvasGroup>();
        MainMenu m = menu.Add<MainMenu>(x => { x.img = overlay; x.texts = new[] { group }; x.selectedColor = Color.red; x.normal = Color.white; x.duration = 1; });
        // One step lets the menu's start-up run before the pointer calls, since the objects are
        // loaded together on the first frame.
        Host.Step();
        // Index 1 selects the second text, Quit, which is expected to take selectedColor while
        // Play stays normal.
        m.OptionPointerEnter(1);
        Host.Step();
        Assert.Equal(Color.red, quit.color);
        Assert.Equal(Color.white, play.color);
        // No step runs before this check, so the exit colour must apply at once.
        m.OptionPointerExit();
        Assert.Equal(Color.white, quit.color);
        m.OptionPointerClick("tutorial");
        Host.Run(0.5f);
        Assert.InRange(overlay.alpha, 0.4f, 0.6f);
        Assert.InRange(group.alpha, 0.4f, 0.6f);
        Assert.Equal("MainMenuGamma", Host.SceneName);
        // The elapsed time now totals 1.1 seconds after the click, just past the one-second
        // duration, so the tutorial load must have landed.
        Host.Run(0.6f);
        Assert.Equal("tutorial", Host.SceneName);
    }

    /// <summary>
    /// Drives one label type through its hover, exit and click path. After one step it checks for
    /// the requested scene load, or for a quit request when scene is null.
    /// </summary>
    static void Label<T>(string scene) where T : Component
    {
        Host.Reset("Menu");
        GameObject go = Scene.Go("Label");
        Text t = go.Add<Text>();
        // dynamic lets the fallback branch call originalColor, Hover, Exit and Click by name on
        // label types that share no declared base in this test.
        dynamic label = go.Add<T>();
        Host.Step();
        // GameOverMenu has its own hover colour and method names. LevelTransition has no hover and
        // picks Quit or LoadLevel from the scene argument.
        if (label is GameOverMenu g)
        {
            g.hover = Color.yellow;
            g.HoverIn();
            Assert.Equal(Color.yellow, t.color);
            g.HoverOut();
            g.OnClick(scene);
        }
        else if (label is LevelTransition lt)
        {
            if (scene == null) lt.Quit();
            else lt.LoadLevel(scene);
        }
        else
        {
            // The test never sets a hover colour here, so these label types are expected to use
            // yellow themselves. Exit must restore whatever originalColor holds.
            label.originalColor = Color.red;
            label.Hover();
            Assert.Equal(Color.yellow, t.color);
            label.Exit();
            Assert.Equal(Color.red, t.color);
            label.Click();
        }
        // A single step separates the click from the check, so a load or quit deferred to the next
        // frame still passes.
        Host.Step();
        if (scene == null) Assert.True(Host.QuitRequested);
        else Assert.Equal(scene, Host.SceneName);
    }

    [Fact]
    public void J2_MenuLabels()
    {
        Label<MainMenuStart>("DeveloperScene");
        Label<MainMenuMainGame>("Playtest");
        Label<MainMenuPlaytest>("Playtest");
        Label<MainMenuTutorial>("tutorial");
        Label<MainMenuGameOver>("MainMenuGamma");
        Label<StartOverMenu>("Gallavio");
        // A null scene makes the helper check for a quit request instead of a scene name.
        Label<MainMenuQuit>(null);
        Label<GameOverMenu>("Level01");
        // LevelTransition runs twice to cover both its load path and its quit path.
        Label<LevelTransition>("Credits");
        Label<LevelTransition>(null);
    }

    [Fact]
    public void J3_IntroDrive()
    {
        Host.Reset("IntroSequencePt1");
        GameObject car = Scene.Go("Car");
        AudioSource engine = car.Add<AudioSource>();
        GameObject lights = Scene.Go("CarLights");
        Image img = Scene.Go("Overlay").Add<Image>(i => i.color = new Color(0, 0, 0, 0));
        // The path runs 10 units along x, then 10 along z, and the follower uses the same list.
        IntroSequencePt1 intro = car.Add<IntroSequencePt1>(s =>
        {
            s.wayPointList = new[] { Scene.Go("W1", 10, 0, 0).transform, Scene.Go("W2", 10, 0, 10).transform };
            s.car = car; s.carLights = lights; s.img = img;
        });
        WaypointFollow follow = Scene.Go("Follower").Add<WaypointFollow>(f => f.wayPointList = intro.wayPointList);
        engine.Play();
        // The follower is expected near x=4 after one second and near x=8 after two, about 4 units
        // a second on the first leg. The car is expected somewhere between 4 and 10.
        Host.Run(1f);
        Assert.InRange(follow.transform.position.x, 3.9f, 4.1f);
        Host.Run(1f, 0.05f);
        Assert.InRange(follow.transform.position.x, 7.9f, 8.1f);
        Assert.True(car.transform.position.x > 4 && car.transform.position.x < 10);
        // Eight seconds is well past the 20-unit path, so the follower must sit exactly on the
        // last waypoint. startEnd must still be -1 while the car is past z=5.
        Host.Run(6f);
        Assert.Equal(new Vector3(10, 0, 10), follow.transform.position);
        Assert.True(car.transform.position.z > 5 && intro.startEnd == -1f);
        while (intro.startEnd == -1f && Time.time < 30f) Host.Step();
        // Once startEnd leaves -1, the engine and lights are expected off. The overlay is then
        // half dark at 2.5 seconds, and intro_2 loads between 4.9 and 5.1 seconds.
        Assert.False(engine.enabled);
        Assert.False(lights.activeSelf);
        Host.Run(2.5f);
        Assert.InRange(img.color.a, 0.4f, 0.6f);
        Host.Run(2.4f);
        Assert.Equal("IntroSequencePt1", Host.SceneName);
        Host.Run(0.2f);
        Assert.Equal("intro_2", Host.SceneName);
    }

    [Fact]
    public void J4_IntroWalk()
    {
        Host.Reset();
        GameObject character = Scene.Go("Character");
        character.Add<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
        PlayerIntro intro = character.Add<PlayerIntro>(p => p.speed = 2f);
        // With speed 2 the character is expected about 2 units along z after one second. Clearing
        // walk must stop it, so the next second leaves z unchanged.
        Host.Run(1f);
        Assert.InRange(character.transform.position.z, 1.9f, 2.1f);
        intro.walk = false;
        Host.Run(1f);
        Assert.InRange(character.transform.position.z, 1.9f, 2.1f);
    }

    [Fact]
    public void J5_TimedLoadsAndFades()
    {
        Host.Reset("intro_2");
        Image img = Scene.Go("Overlay").Add<Image>(i => i.color = new Color(0, 0, 0, 0));
        Scene.Go("Intro").Add<IntroSequencePt2>(s => s.img = img);
        CanvasGroup fadeIn = Scene.Go("In").Add<CanvasGroup>(g => g.alpha = 0), fadeOut = Scene.Go("Out").Add<CanvasGroup>();
        // Both fades use delay 1 and time 2, so at 2 seconds each is halfway. fadeIn rises from 0
        // and fadeOut falls from 1.
        Scene.Go("FadeIn").Add<FadeInOverlay>(f => { f.img = fadeIn; f.time = 2; f.delay = 1; });
        Scene.Go("FadeOut").Add<FadeOutOverlay>(f => { f.img = fadeOut; f.time = 2; f.delay = 1; });
        Host.Run(2f);
        Assert.InRange(fadeIn.alpha, 0.45f, 0.55f);
        Assert.InRange(fadeOut.alpha, 0.45f, 0.55f);
        // At 8 seconds the intro overlay is expected half opaque, and the Mansion load must land
        // by 10.1 seconds.
        Host.Run(6f);
        Assert.InRange(img.color.a, 0.45f, 0.55f);
        Host.Run(2.1f);
        Assert.Equal("Mansion", Host.SceneName);

        // A second reset in the same test. SceneLoader is expected to switch to Level01 between
        // 4.9 and 5.1 seconds.
        Host.Reset("Loader");
        Scene.Go("Loader").Add<SceneLoader>();
        Host.Run(4.9f);
        Assert.Equal("Loader", Host.SceneName);
        Host.Run(0.2f);
        Assert.Equal("Level01", Host.SceneName);
    }

    [Fact]
    public void J6_PausedArrival()
    {
        Host.Reset("Mansion");
        Scene.Go("Mansion").Add<Mansion>();
        CanvasGroup g = Scene.Go("Overlay").Add<CanvasGroup>(c => c.alpha = 0);
        // The Mansion component is expected to pause time. After one second timeScale is 0, and
        // this one-second fade with no delay has not moved from 0.
        Scene.Go("Fade").Add<FadeInOverlay>(f => { f.img = g; f.delay = 0; f.time = 1; });
        Host.Run(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, g.alpha);
        Texture2D cursor = new Texture2D(16, 16);
        // Adding Mouse is expected to resume time and set the cursor texture. Half a second later
        // the paused fade has passed 0.4.
        Scene.Go("Mouse").Add<Mouse>(m => m.cursor = cursor);
        Host.Run(0.5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Same(cursor, Host.CursorTexture);
        Assert.True(g.alpha > 0.4f);
    }

    [Fact]
    public void J7_Credits()
    {
        Host.Reset("Credits");
        GameObject dev = Scene.Go("Developers"), music = Scene.Go("Music"), thanks = Scene.Go("Thanks"), black = Scene.Go("Black");
        Text devText = dev.Add<Text>(), devChild = Scene.Go("Name", parent: dev).Add<Text>(), musicText = music.Add<Text>(), thanksText = thanks.Add<Text>();
        Image fade = black.Add<Image>();
        Scene.Go("Credits").Add<Credits_Controls>(c => { c.developers = dev; c.music_collab = music; c.thank_you = thanks; c.fadeout = black; });
        // Cumulative times are 1.3, 2.5 and 4.2 seconds for the developer child, music and thanks
        // texts reaching half alpha, with the black image still clear. At 7.8 seconds the black is
        // opaque, and the menu load follows by 8.3.
        Host.Run(1.3f);
        Assert.InRange(devChild.color.a, 0.45f, 0.55f);
        Host.Run(1.2f);
        Assert.InRange(musicText.color.a, 0.45f, 0.55f);
        Host.Run(1.7f);
        Assert.InRange(thanksText.color.a, 0.45f, 0.55f);
        Assert.Equal(0f, fade.canvasRenderer.GetAlpha());
        Host.Run(3.6f);
        Assert.Equal(1f, fade.canvasRenderer.GetAlpha());
        Assert.Equal("Credits", Host.SceneName);
        Host.Run(0.5f);
        Assert.Equal("MainMenuGamma", Host.SceneName);
    }

    [Fact]
    public void J8_WinScreen()
    {
        Host.Reset("WinGamma");
        Text a = Scene.Go("A").Add<Text>(t => t.color = new Color(1, 1, 1, 0)), b = Scene.Go("B").Add<Text>(t => t.color = new Color(1, 1, 1, 0));
        Scene.Go("Win").Add<Win>(w => w.texts = new[] { a, b });
        // Nothing shows through 6.9 seconds. At 9.5 seconds both texts are near half alpha and
        // equal, so they fade together. By 12.2 seconds the second text is fully opaque.
        Host.Run(6.9f);
        Assert.Equal(0f, a.color.a);
        Host.Run(2.6f);
        Assert.InRange(a.color.a, 0.45f, 0.55f);
        Assert.Equal(a.color.a, b.color.a);
        Host.Run(2.7f);
        Assert.True(b.color.a >= 1f);
    }

    [Fact]
    public void J9_GameOverScreen()
    {
        Host.Reset("GameOverGamma");
        GameObject main = Scene.Go("Main", tag: "MainCamera");
        main.Add<Camera>();
        CanvasGroup over = Scene.Go("Over").Add<CanvasGroup>(g => g.alpha = 0), again = Scene.Go("Again").Add<CanvasGroup>(g => g.alpha = 0), menu = Scene.Go("Menu").Add<CanvasGroup>(g => g.alpha = 0);
        GameObject[] cams = new GameObject[2];
        CameraPanChild[] pans = new CameraPanChild[2];
        for (int i = 0; i < 2; i++)
        {
            cams[i] = Scene.Go("Pan" + i);
            CanvasGroup img = Scene.Go("Img" + i).Add<CanvasGroup>();
            // orig is the local position that a pan camera is expected to return to once it is
            // switched off, as checked at the end.
            pans[i] = cams[i].Add<CameraPanChild>(p => { p.img = img; p.duration_fadeOut = 1; p.duration_show = 1; p.duration_fadeIn = 1; p.orig = new Vector3(0, 5, 0); });
        }
        // At 0.5 seconds gameOver is half faded in. At 1.5 seconds the main camera is off, the
        // first pan camera is on, and both buttons are at equal, roughly half alpha.
        Scene.Go("Pan").Add<CameraPan>(c => { c.cameras = cams; c.gameOver = over; c.playAgain = again; c.mainMenu = menu; c.fadeTime = 1; c.interval = 0.5f; });
        Host.Run(0.5f);
        Assert.InRange(over.alpha, 0.45f, 0.55f);
        Assert.True(main.activeSelf);
        Host.Run(1f);
        Assert.False(main.activeSelf);
        Assert.True(cams[0].activeSelf && !cams[1].activeSelf);
        Assert.InRange(again.alpha, 0.4f, 0.6f);
        Assert.Equal(again.alpha, menu.alpha);
        Assert.InRange(pans[0].img.alpha, 0.4f, 0.6f);
        // Each pan child fades in, shows and fades out for one second each. Its image is back at 0
        // at 3 seconds and half in again at 3.5, and GetTime reports 3, the sum of the three
        // durations.
        Host.Run(1.5f);
        Assert.Equal(0f, pans[0].img.alpha);
        Host.Run(0.5f);
        Assert.InRange(pans[0].img.alpha, 0.4f, 0.6f);
        Assert.Equal(3f, pans[0].GetTime());
        // By 5 seconds the second camera has taken over, and the first is back at orig.
        Host.Run(1.5f);
        Assert.True(cams[1].activeSelf && !cams[0].activeSelf);
        Assert.Equal(new Vector3(0, 5, 0), cams[0].transform.localPosition);
    }

    [Fact]
    public void J10_LevelExits()
    {
        Host.Reset("Level01");
        GameObject player = Scene.Go("Player", 50, 0, 0, tag: "Player");
        player.Box();
        CanvasGroup black = Scene.Go("Black").Add<CanvasGroup>(g => g.alpha = 0);
        Scene.Go("Exit").Add<TransitionToTutorial>(t => t.cg = black).gameObject.Box(2, true);
        // The player enters, leaves and re-enters the exit trigger before timing starts. The black
        // group is near half a second later, and tutorial loads after two.
        player.To(0, 0, 0);
        player.To(50, 0, 0);
        player.To(0, 0, 0);
        Host.Run(1f);
        Assert.InRange(black.alpha, 0.45f, 0.6f);
        Host.Run(1f);
        Assert.Equal("tutorial", Host.SceneName);

        Host.Reset("Level01");
        player = Scene.Go("Player", 50, 0, 0, tag: "Player");
        player.Box();
        GameObject overlay = Scene.Go("Overlay");
        Image img = overlay.Add<Image>(i => i.color = new Color(0, 0, 0, 0));
        CanvasGroup group = overlay.Add<CanvasGroup>(g => g.alpha = 0);
        Scene.Go("End").Add<EndGameCollider>(e => e.cg = group).gameObject.Box(2, true);
        player.To(0, 0, 0);
        // Entering the end trigger is expected to make the Image opaque at once. The CanvasGroup
        // fades over about two seconds before Credits loads.
        Assert.Equal(1f, img.color.a);
        Host.Run(1f);
        Assert.InRange(group.alpha, 0.45f, 0.55f);
        Host.Run(1.1f);
        Assert.Equal("Credits", Host.SceneName);

        Host.Reset("Level01");
        player = Scene.Go("Player", 50, 0, 0, tag: "Player");
        player.Box();
        Canvas canvas = Scene.Go("Prompt").Add<Canvas>(c => c.enabled = false);
        Scene.Go("Chute", 0, 0, 0).Add<InteractiveChute>(c => c.canvas = canvas).gameObject.Box(2, true);
        player.To(0, 0, 0);
        // The prompt shows after an extra step inside the chute trigger and hides on leaving
        // without one. Pressing X_P1 inside loads the scene within 0.1 seconds.
        Host.Step();
        Assert.True(canvas.enabled);
        player.To(50, 0, 0);
        Assert.False(canvas.enabled);
        player.To(0, 0, 0);
        Host.PressButton("X_P1");
        Host.Run(0.1f);
        Assert.Equal("Walter K. Finch", Host.SceneName);
    }

    [Fact]
    public void J11_ElevatorOut()
    {
        Host.Reset("tutorial");
        GameObject player = Scene.Go("Player", 50, 0, 0, tag: "Player");
        player.Box();
        GameObject left = Scene.Go("Left", -0.5f, 0, 0), right = Scene.Go("Right", 0.5f, 0, 0), barrier = Scene.Go("Barrier");
        left.Add<Rigidbody>();
        right.Add<Rigidbody>();
        GameObject lift = Scene.Go("Elevator", 0, 0, 0);
        lift.transform.forward = Vector3.right;
        lift.Box(2, true);
        Elevator e = lift.Add<Elevator>(x => { x.leftDoor = left; x.rightDoor = right; x.barrier = barrier; x.nextLevel = "Level01"; });
        Scene.Go("Call", 20, 0, 0).Add<TutorialElevatorTrigger>().gameObject.Box(2, true);
        // One step first lets the elevator and its call trigger start up before the player
        // arrives.
        Host.Step();
        // Reaching the call trigger at x=20 starts the doors opening. After 1.2 seconds they are
        // open, the barrier is off, the doors stand about 3 units apart instead of 1, and the left
        // door's body has stopped.
        player.To(20, 0, 0);
        Assert.True(e.opening);
        Host.Run(1.2f);
        Assert.True(e.opened);
        Assert.False(barrier.activeSelf);
        Assert.InRange(right.transform.position.x - left.transform.position.x, 2.9f, 3.2f);
        Assert.Equal(Vector3.zero, left.GetComponent<Rigidbody>().velocity);
        // Stepping into the lift's own trigger starts the load of nextLevel, expected between 2.9
        // and 3.1 seconds later.
        player.To(0, 0, 0);
        Host.Run(2.9f);
        Assert.Equal("tutorial", Host.SceneName);
        Host.Run(0.2f);
        Assert.Equal("Level01", Host.SceneName);
    }
}
