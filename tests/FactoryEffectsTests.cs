/*
 * Drives scenes built in code through simulated taps, mouse drags and elapsed time. It then checks
 * what the game code did: positions, colours, opened links, log lines, saved prefs and scene
 * changes. The code under test is the pause menu, the conveyor and path movers, the effect
 * scripts, the Helper singleton, factory reporting and the mask eraser. Each test builds its
 * objects in a callback handed to Open, advances time with Player.Run and reads results back with
 * Find. Run lengths are picked to land before or after a tween's end, so changing a duration or
 * delay in the game code moves these checkpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FactoryEffectsTests : GameTest
{
    /// <summary>
    /// Builds the pause scene. The pause button sits at (5,5,0) and owns the four menu buttons,
    /// whose colliders start disabled so they are not tappable until the menu opens. The "rate" and
    /// "fb" buttons stand apart with live colliders. The two tk2dButtons under "Things" show
    /// whether other buttons are switched off while the menu is open.
    /// </summary>
    static void PauseScene()
    {
        Add<UIData>("UIData");
        Add<Pause_Menu_New>("PauseMenu");
        Add<Links_Fun>("Links").currentAccount = Links_Fun.SelectAccount.ObleRa;
        var pause = Add<Pause_Menu_Get_Name>("PauseBtn").gameObject;
        pause.AddComponent<BoxCollider>();
        pause.transform.position = new Vector3(5, 5, 0);
        foreach (var name in new[] { "back", "home", "restart", "close" })
            Add<Pause_Menu_Get_Name>(name, pause).gameObject.AddComponent<BoxCollider>().enabled = false;
        foreach (var name in new[] { "rate", "fb" }) Add<Pause_Menu_Get_Name>(name).gameObject.AddComponent<BoxCollider>();
        var things = Make("Things");
        for (int i = 0; i < 2; i++) Add<tk2dButton>("thing" + i, things);
    }

    /// <summary>
    /// Registers empty builders for the main menu and loading scenes so the menu buttons have a
    /// scene to load. It opens the factory scene and taps pause, then runs 0.6 s so the slide-out
    /// has finished before any assert reads positions.
    /// </summary>
    static void OpenPause()
    {
        Player.AddScene("0_mainMenu", () => { });
        Player.AddScene("1_loading", () => { });
        Open("3_GamePlay_Factory_2", PauseScene);
        Player.Tap(Find("PauseBtn"));
        Player.Run(0.6f);
    }

    [Fact]
    public void F14_PauseMenuSlidesOutClosesAndRoutesEachButton()
    {
        OpenPause();
        // Opening the menu must report an ad call with "show", and closing it at the next stage
        // expects "main".
        Assert.Equal("showAdInGame(show)", Player.AndroidCalls.Last());
        // These are the slid-out local positions the menu tween must reach, compared to three
        // decimals.
        Assert.Equal(0.86f, Find("home").transform.localPosition.x, 3);
        Assert.Equal(-3.07f, Find("close").transform.localPosition.y, 3);
        Assert.True(Find("restart").GetComponent<BoxCollider>().enabled);
        // While the menu is open, buttons outside it are disabled, and they come back only after
        // the close tween has run.
        Assert.False(Find("thing1").GetComponent<tk2dButton>().enabled);

        Player.Tap(Find("close"));
        Assert.Equal("showAdInGame(main)", Player.AndroidCalls.Last());
        Assert.False(Find("home").GetComponent<BoxCollider>().enabled);
        Player.Run(0.6f);
        Assert.True(Find("thing1").GetComponent<tk2dButton>().enabled);
        // A world x of 5 means "close" has returned onto the pause button it is parented under.
        Assert.Equal(5f, Find("close").transform.position.x, 3);
        // Home's collider was disabled by the close, so this tap must leave the scene unchanged.
        Player.Tap(Find("home"));
        Player.Run(0.6f);
        Assert.Equal("3_GamePlay_Factory_2", Scene);

        Player.Tap(Find("rate"));
        Player.Tap(Find("fb"));
        Player.Run(0.6f);
        // Rate is tapped before fb, yet the expected list has the publisher page first, so this
        // pins that order.
        Assert.Equal(new[] { "https://www.facebook.com/publisher-two/", "https://play.google.com/store/apps/details?id=com.example.bathroom.cleanup.bathroom.cleaning.kids.game" },
                     Player.OpenedUrls);

        // Restart reloads the same scene. The old pause button must then compare equal to null as
        // a destroyed object, while a fresh one exists.
        var before = Find("PauseBtn");
        Player.Tap(Find("PauseBtn"));
        Player.Run(0.6f);
        Player.Tap(Find("restart"));
        Player.Run(0.6f);
        Assert.Equal("3_GamePlay_Factory_2", Scene);
        Assert.True(before == null);
        Assert.NotNull(Find("PauseBtn"));

        Player.Tap(Find("PauseBtn"));
        Player.Run(0.6f);
        Player.Tap(Find("back"));
        Player.Run(0.6f);
        // Back goes to the loading scene, so the last case must reopen the factory scene from
        // scratch.
        Assert.Equal("1_loading", Scene);

        OpenPause();
        Player.Tap(Find("home"));
        Player.Run(0.6f);
        Assert.Equal("0_mainMenu", Scene);
    }

    /// <summary>
    /// Sets up three packs and a final marker on a belt, and six stops at x = 1..6 for the finder,
    /// each of the five boxes getting a sprite child. It also adds a path named "box1" from (4,0,0)
    /// to (4,4,0) and a mover with a 1 s delay.
    /// </summary>
    [Fact]
    public void F16_PacksBoxesAndPathObjectsTravelTheirRoutesAndLoop()
    {
        Open("conveyor", () =>
        {
            var belt = Make("belt");
            var packs = Add<PackMovement>("packs", belt);
            packs.final = Make("final", belt);
            packs.final.transform.localPosition = new Vector3(10, 0, 0);
            packs.pack1 = Make("pack1", belt);
            packs.pack2 = Make("pack2", belt);
            packs.pack3 = Make("pack3", belt);

            var finder = Add<PathFinder>("finder");
            var stops = Enumerable.Range(1, 6).Select(i => Make("p" + i)).ToArray();
            for (int i = 0; i < 6; i++) stops[i].transform.localPosition = new Vector3(i + 1, 0, 0);
            (finder.p1, finder.p2, finder.p3, finder.p4, finder.p5, finder.p6) = (stops[0], stops[1], stops[2], stops[3], stops[4], stops[5]);
            var boxes = Enumerable.Range(1, 5).Select(i => Make("box" + i)).ToArray();
            foreach (var box in boxes) Add<SpriteRenderer>("sprite", box);
            (finder.box1, finder.box2, finder.box3, finder.box4, finder.box5) = (boxes[0], boxes[1], boxes[2], boxes[3], boxes[4]);

            var path = Add<iTweenPath>("path");
            path.pathName = "box1";
            path.nodes = new List<Vector3> { new Vector3(4, 0, 0), new Vector3(4, 4, 0) };
            Add<MovePathObject>("mover").delay = 1;
        });
        var mover = Find("mover").transform;
        // After 2 s the delay is over and the mover is at the first node (x 4, y near 0). By 2.9 s
        // it nears (4,4). By 3.5 s it is heading elsewhere with x between 1.5 and 2.5.
        Player.Run(2f);
        Assert.Equal(4f, mover.position.x, 1);
        Assert.InRange(mover.position.y, 0f, 0.3f);
        Player.Run(0.9f);
        Assert.InRange(mover.position.y, 3.4f, 4f);
        Player.Run(0.6f);
        Assert.InRange(mover.position.x, 1.5f, 2.5f);

        var box1 = Find("box1");
        var sprite1 = Child(box1, 0).GetComponent<SpriteRenderer>();
        Player.Run(5.75f);
        Assert.InRange(box1.transform.localPosition.x, 2.3f, 2.7f);
        // Box1's sprite is transparent while near x 2.5, opaque 2.8 s later, and transparent again
        // once box1 is back near x 0.
        Assert.Equal(0f, sprite1.color.a);
        Player.Run(2.8f);
        Assert.Equal(1f, sprite1.color.a);
        Assert.InRange(Find("box2").transform.localPosition.x, 2.3f, 2.7f);
        Player.Run(6.2f);
        Assert.Equal(0f, sprite1.color.a);
        Assert.InRange(box1.transform.localPosition.x, 0f, 0.2f);

        var packs = Find("packs").GetComponent<PackMovement>();
        // The counter stays at 1 through the next 3 s while pack2 takes over the far end, and
        // reaches 2 only 1.5 s later.
        Assert.Equal(1, packs.packCounter);
        Assert.InRange(Find("pack1").transform.localPosition.x, 4f, 5f);
        Assert.Equal(0f, Find("pack2").transform.localPosition.x);
        Player.Run(3f);
        Assert.InRange(Find("pack1").transform.localPosition.x, 0.2f, 1f);
        Assert.InRange(Find("pack2").transform.localPosition.x, 4f, 5f);
        Assert.Equal(1, packs.packCounter);
        Player.Run(1.5f);
        Assert.Equal(2, packs.packCounter);
    }

    /// <summary>
    /// Returns a child's GameObject; here it reaches the sprite added under each box.
    /// </summary>
    static GameObject Child(GameObject go, int i) => go.transform.GetChild(i).gameObject;

    /// <summary>
    /// Three named sprite frames let the blink checks read which frame is showing.
    /// </summary>
    [Fact]
    public void F17_EffectScriptsSwingBobPulseAnimateAndRecolour()
    {
        Sprite[] frames = { new Sprite { name = "a" }, new Sprite { name = "b" }, new Sprite { name = "c" } };
        Open("effects", () =>
        {
            Add<Rotstion>("swing").rotationvalue = 15;
            Add<Rotation>("spinner").ze = 90;
            Find("spinner").GetComponent<Rotation>().time = 1;
            Add<LeftArrowEffect>("left");
            Add<RightArrow>("right");
            Add<ScaleBtnEffect>("pulse");
            var blink = Add<BlinkAnimation>("blink");
            blink.gameObject.AddComponent<SpriteRenderer>();
            (blink.animArray, blink.loop) = (frames, true);
            Add<SpriteRenderer>("other");
            var bg = Make("bg");
            for (int i = 0; i < 3; i++) Make("tile" + i, bg);
            var back = Add<SpriteRenderer>("back", Make("Factory_1"));
            for (int i = 0; i < 2; i++) Add<SpriteRenderer>("stripe" + i, back.gameObject);
            Add<BgColorManager>("colours");
        });
        // At 1/6 s the arrows have moved 0.1 in opposite directions.
        Player.Run(1 / 6f);
        Assert.Equal(0.1f, Find("left").transform.position.x, 2);
        Assert.Equal(-0.1f, Find("right").transform.position.x, 2);
        Player.Run(0.3f);
        Assert.Equal(1.1f, Find("pulse").transform.localScale.x, 2);
        Assert.Equal(15f, Find("swing").transform.eulerAngles.z, 0);
        // About 0.47 s into a 1 s turn to 90 degrees, the spinner should be roughly halfway, hence
        // the 40 to 50 range.
        Assert.InRange(Find("spinner").transform.eulerAngles.z, 40f, 50f);
        Player.Run(0.1f);
        Assert.Equal("a", Find("blink").GetComponent<SpriteRenderer>().sprite.name);
        // The stripe's red and green must match one palette entry, and the back sprite must share
        // the stripe's blue.
        Color32[] palette = { new Color32(25, 43, 73, 255), new Color32(255, 154, 116, 255), new Color32(255, 217, 116, 255) };
        var stripe = Find("stripe1").GetComponent<SpriteRenderer>().color;
        Assert.Contains(palette, c => ((Color)c).r == stripe.r && ((Color)c).g == stripe.g);
        Assert.Equal(stripe.b, Find("back").GetComponent<SpriteRenderer>().color.b);
        Player.Run(0.4f);
        Assert.Equal(-15f, Find("swing").transform.eulerAngles.z, 0);
        Player.Run(0.1f);
        Assert.Equal("b", Find("blink").GetComponent<SpriteRenderer>().sprite.name);
        Player.Run(1.1f);
        Assert.Equal("a", Find("blink").GetComponent<SpriteRenderer>().sprite.name);

        // repeatAnimation targets another object by name. Its renderer shows "c" after 0.55 s and
        // "a" again 1 s later.
        Find("blink").GetComponent<BlinkAnimation>().repeatAnimation("other");
        Player.Run(0.55f);
        Assert.Equal("c", Find("other").GetComponent<SpriteRenderer>().sprite.name);
        Player.Run(1f);
        Assert.Equal("a", Find("other").GetComponent<SpriteRenderer>().sprite.name);
    }

    /// <summary>
    /// Every Helper call is made up front, and the asserts split at 0.3 s and 1.1 s: delayed
    /// effects show no change at the first checkpoint, and all have finished by the second.
    /// </summary>
    [Fact]
    public void F17_HelperMovesRotatesRecoloursAndOpensLinks()
    {
        Open("helper", () =>
        {
            Add<Helper>("Helper");
            foreach (var name in new[] { "wheel", "mill", "slider", "jumper", "sign", "button", "fade" }) Add<SpriteRenderer>(name);
            Add<MeshRenderer>("mesh");
            Make("target").transform.position = new Vector3(3, 2, 0);
            Add<ParticleSystem>("spark");
        });
        var helper = Helper.Instance;
        helper.RotateFun("wheel", false, Helper.easeType.linear, Helper.loopType.none, 0, 0, 90, 1f);
        helper.RotateFun("mill", false, Helper.easeType.linear, Helper.loopType.pingPong, "z", 90, 1f, 0f);
        helper.MoveObject("slider", 2, 3, 1, 0);
        helper.MoveObjectY("jumper", 4, 0.5f, 0.5f);
        helper.SetSortingOrder("sign", 5, 0.5f);
        helper.AddScaleBtn("button", 0.2f);
        helper.SetAlphaColor("fade", 0.1f, 0.5f);
        helper.SetParticlePosition("spark", "target");
        helper.SetMeshRenderer("mesh", false);
        helper.IndicationOff("sign");
        Player.Run(0.3f);
        // The sorting order is still 0 at 0.3 s because of the 0.5 s delay passed to
        // SetSortingOrder.
        Assert.Equal(0, Find("sign").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.NotNull(Find("button").GetComponent<ScaleBtnEffect>());
        Assert.Equal(0.5f, Find("fade").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(3f, Find("spark").transform.position.x);
        Assert.False(Find("mesh").GetComponent<MeshRenderer>().enabled);
        Assert.Equal(0f, Find("sign").transform.localScale.x);
        Assert.Equal(0f, Find("jumper").transform.localPosition.y);
        Player.Run(0.8f);
        Assert.Equal(90f, Find("wheel").transform.eulerAngles.z, 1);
        // The ping-pong swing reaches 90 at 1 s and is 0.1 s into its return at 1.1 s: 90 × 0.9 =
        // 81.
        Assert.Equal(81f, Find("mill").transform.eulerAngles.z, 0);
        Assert.Equal(2f, Find("slider").transform.localPosition.x, 2);
        Assert.Equal(3f, Find("slider").transform.localPosition.y, 2);
        Assert.Equal(4f, Find("jumper").transform.localPosition.y, 2);
        Assert.Equal(5, Find("sign").GetComponent<SpriteRenderer>().sortingOrder);
        // IndicationOff shrank the sign to scale 0, and IndicationOn must restore scale 1
        // immediately, without running time.
        helper.IndicationOn("sign");
        Assert.Equal(1f, Find("sign").transform.localScale.x);

        helper.CallBackPolicyLink();
        helper.CallBackMoreLink();
        helper.CallBackRateLink();
        // Each callback opens its own link in call order, and the privacy one also writes a log
        // line.
        Assert.Equal(new[] { helper.PolicyLink, helper.MoreGameLink, helper.RateLink }, Player.OpenedUrls);
        Assert.True(Logged("_JD Privacy Policy Link {" + helper.PolicyLink + "}"));
    }

    [Fact]
    public void F18_FactoriesAreReportedAndTheExitMinuteIsKept()
    {
        // Choosing factory 2 on the selection screen must lead the books scene to log exactly one
        // "is now working" line.
        Open("2_selection", FactoryMenuTests.SelectionScene, "1_loading");
        Find("SelectionManager").SendMessage("factory2");
        Player.Run(0.1f);
        // The minute is read before the scene opens, and the range minute..minute+1 tolerates a
        // clock tick between the two reads.
        int minute = DateTime.Now.Minute;
        Open("books", () =>
        {
            Add<FactoryController>("factories");
            Add<DateTimeFetcher>("clock");
            Add<Notdestroy>("kept");
        }, "next");
        Assert.Contains("{facctory 2 is now working }", Assert.Single(Player.Log, l => l.Contains("is now working")));
        Assert.InRange(PlayerPrefs.GetInt("current_time"), minute, minute + 1);

        // Leaving the scene destroys "clock" but not "kept", and stores the minute under "time".
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("next");
        Player.Run(0.1f);
        Assert.Null(Find("clock"));
        Assert.NotNull(Find("kept"));
        Assert.InRange(PlayerPrefs.GetInt("time"), minute, minute + 1);
    }

    /// <summary>
    /// Places an orthographic camera (size 8) whose eraser texture is 64×64, so each hole spans 32
    /// px either side of the cursor. The flag decides whether a cleaning tool is assigned.
    /// </summary>
    static MaskCamera MaskScene(bool tool)
    {
        var cam = Make("MaskCam");
        cam.transform.position = new Vector3(-3.5f, 4, -10);
        cam.AddComponent<Camera>().orthographicSize = 8;
        var mask = cam.AddComponent<MaskCamera>();
        mask.EraserMaterial = new Material { mainTexture = new RenderTexture(64, 64, 0, RenderTextureFormat.ARGB32) };
        mask.Dust = new[] { new Material(), new Material() };
        mask.CurrentCleaningTools = tool ? Make("sponge") : null;
        return mask;
    }

    [Fact]
    public void F19_EraserCutsHolesIntoTheSharedMaskOnlyInsideTheImage()
    {
        Open("bath", () => MaskScene(true));
        var mask = Find("MaskCam").GetComponent<MaskCamera>();
        // The mask texture is 800 wide, and that one texture is the camera's target and every dust
        // material's "_MaskTex".
        Assert.Equal(800, mask.rnd.width);
        Assert.Same(mask.rnd, Find("MaskCam").GetComponent<Camera>().targetTexture);
        Assert.All(mask.Dust, d => Assert.Same(mask.rnd, d.GetTexture("_MaskTex")));

        // A press at the screen corner falls outside the image, so nothing is drawn.
        Player.Mouse(true, new Vector3(0, 0, 0));
        Player.Run(0.1f);
        Assert.Empty(GL.Quads);

        Player.Mouse(true, new Vector3(400, 240, 0));
        Player.Run(1 / 30f);
        var hole = GL.Quads[0];
        // Quad x comes from screen y over 480 and quad y from screen x over 800. For a press at
        // (400,240), the first corner is (208/480, 432/800) ≈ (0.4333, 0.54).
        Assert.Equal((240 - 32) / 480f, hole[0].x, 4);
        Assert.Equal((400 + 32) / 800f, hole[0].y, 4);
        Assert.Equal((240 + 32) / 480f, hole[2].x, 4);
        Assert.Single(GL.Quads);
        // Dragging 40 px right adds two quads, and the newest keeps the same x because screen y
        // did not change.
        Player.Mouse(true, new Vector3(440, 240, 0));
        Player.Run(1 / 30f);
        Assert.Equal(3, GL.Quads.Count);
        Assert.Equal(hole[0].x, GL.Quads[2][0].x, 4);
        // After release no quads are added, and a fresh press adds exactly one, for a total of 4.
        Player.Mouse(false, Vector3.zero);
        Player.Run(0.1f);
        Assert.Equal(3, GL.Quads.Count);
        Player.Mouse(true, new Vector3(400, 240, 0));
        Player.Run(1 / 30f);
        Player.Mouse(false, Vector3.zero);
        int cut = GL.Quads.Count;
        Assert.Equal(4, cut);

        // With no cleaning tool a press draws nothing and the missing tool is logged instead.
        Open("tub", () => MaskScene(false));
        Player.Mouse(true, new Vector3(400, 240, 0));
        Player.Run(1 / 30f);
        Assert.Equal(cut, GL.Quads.Count);
        Assert.True(Logged("CurrentCleaningTools not assigned"));
    }
}
