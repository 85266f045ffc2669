/*
 * Tests for the house-decoration scenes, driven through Player: each test registers scenes with
 * builder actions, loads them, advances simulated time with Player.Run, and then checks scene
 * names, object states, PlayerPrefs and the Android calls recorded in Player.AndroidCalls. The
 * builders SelectionScene and RoomScene use reflection to fill every public field of a component
 * with fresh objects, so the scene code finds what it expects. Many tests reopen the same scene
 * with Open to show that choices, locks and purchases survive in PlayerPrefs. The GameTest
 * constructor resets Player and seeds the random generator before each test, and H6 calls
 * Player.Reset itself between its two rooms.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HouseTests : GameTest
{
    /// <summary>
    /// Scene names registered for H2; the loading scene is itself in the list and gets a real
    /// loader instead of an empty builder.
    /// </summary>
    static readonly string[] Rooms = { "selection", "drawingroom", "Lunge", "Bedroom", "Kitchen", "StudyRoom", "FrontDesign", "KidsRoom", "main_loading 1" };

    /// <summary>
    /// Adds loader T and sets its public field Bar to a new "Bar" object; GetField returns null if
    /// T has no such field, and SetValue then throws.
    /// </summary>
    static void LoadingScene<T>() where T : MonoBehaviour, new()
    {
        var loader = Add<T>("loader");
        typeof(T).GetField("Bar").SetValue(loader, Make("Bar"));
    }

    [Fact]
    public void H1_BootGrowsTheBarOpensTheMenuAndPlayGoesToTheSelection()
    {
        Player.AddScene("main_loading", () => { Add<UIData>("UIData"); LoadingScene<main_loading>(); });
        Player.AddScene("MainMenu", () => Add<home_MaineMenu>("home"));
        Player.AddScene("main_loading 1", () => { });
        // Build index 0 opens main_loading, the first scene registered, which the assertion on
        // Scene below confirms.
        SceneManager.LoadSceneAsync(0);
        // The bar is expected at x scale 1.5 after 1.8 s and at 2 after 3.3 s while still in
        // main_loading, with MainMenu open by 3.6 s.
        Player.Run(1.8f);
        Assert.Equal(1.5f, Find("Bar").transform.localScale.x, 3);
        Player.Run(1.5f);
        Assert.Equal(2f, Find("Bar").transform.localScale.x, 3);
        Assert.Equal("main_loading", Scene);
        Player.Run(0.3f);
        Assert.Equal("MainMenu", Scene);

        // play is expected to request a main ad, set Scene_Name to selection, store Toggle = 1 and
        // reach the second loading scene within 0.6 s.
        Find("home").SendMessage("play");
        Assert.Equal("showAdInGame(main)", Player.AndroidCalls.Last());
        Assert.Equal("selection", GameManager.Instance.Scene_Name);
        Assert.Equal(1, PlayerPrefs.GetInt("Toggle"));
        Player.Run(0.6f);
        Assert.Equal("main_loading 1", Scene);
    }

    [Fact]
    public void H2_RoomLoadingOpensTheRoomOfEachKey()
    {
        foreach (var room in Rooms) Player.AddScene(room, room == "main_loading 1" ? LoadingScene<main_loading1> : () => { });
        // Each pair is the key written to Scene_Name and the scene it must open; spellings differ
        // (DrawingRoom → drawingroom, Launge → Lunge), and Garage leads back to main_loading 1
        // itself.
        var keys = new[] { ("selection", "selection"), ("DrawingRoom", "drawingroom"), ("Launge", "Lunge"), ("BedRoom", "Bedroom"), ("kitchen", "Kitchen"),
                           ("StudyRoom", "StudyRoom"), ("HouseFront", "FrontDesign"), ("KidsRoom", "KidsRoom"), ("Garage", "main_loading 1") };
        foreach (var (key, scene) in keys)
        {
            GameManager.Instance.Scene_Name = key;
            SceneManager.LoadSceneAsync("main_loading 1");
            // The loader must still be showing after 3.2 s and must have moved on by 3.7 s.
            Player.Run(3.2f);
            Assert.Equal("main_loading 1", Scene);
            Player.Run(0.5f);
            Assert.Equal(scene, Scene);
        }
    }

    /// <summary>
    /// Order matters: each button sits at x equal to its index, so Launge is at x 1, which H3
    /// checks through the btn particle.
    /// </summary>
    static readonly string[] RoomButtons = { "DrawingRoom", "Launge", "BedRoom", "kitchen", "StudyRoom", "HouseFront", "KidsRoom" };

    static void SelectionScene()
    {
        Add<UIData>("UIData");
        Add<Helper>("Helper");
        // bg_sound is created only when absent and survives loads, so reopening selection does not
        // add a second one.
        if (Find("bg_sound") == null) DontDestroyOnLoad(Add<AudioSource>("bg_sound"));
        for (int i = 0; i < RoomButtons.Length; i++) Add<tk2dButton>(RoomButtons[i]).transform.position = new Vector3(i, 1, 0);
        Add<ParticleSystem>("btn");
        var selection = Add<selection>("selection");
        // Every public field of selection gets a new object named after it; fields ending in
        // "text" are parented under selection.pop.
        foreach (var f in typeof(selection).GetFields())
        {
            var go = Make(f.Name, f.Name.EndsWith("text") ? selection.pop : null);
            // Only girl starts active; the seats, pop and texts start hidden.
            go.SetActive(f.Name == "girl");
            f.SetValue(selection, go);
        }
    }

    static void DontDestroyOnLoad(Component c) => UnityEngine.Object.DontDestroyOnLoad(c);

    [Fact]
    public void H3_SelectionPicksARoomOnceWalksTheGirlAndConfirms()
    {
        Open("selection", SelectionScene, "main_loading 1", "MainMenu");
        var selection = Find("selection").GetComponent<selection>();
        Assert.False(selection.seat1.activeSelf);
        Player.Run(0.8f);
        // Both seats must appear within 0.8 s.
        Assert.True(selection.seat1.activeSelf && selection.seat2.activeSelf);
        // ok before any room is chosen must not leave the selection scene.
        Find("selection").SendMessage("ok");
        Player.Run(1f);
        Assert.Equal("selection", Scene);

        // Choosing Launge requests an ad, disables every room button, moves the btn particle onto
        // that button (x 1) and records Launge as Scene_Name.
        Find("selection").SendMessage("Launge");
        Assert.Equal("showAdInGame(main)", Player.AndroidCalls.Last());
        Assert.All(RoomButtons, b => Assert.False(Find(b).GetComponent<tk2dButton>().enabled));
        Assert.Equal(1f, Find("btn").transform.position.x);
        Assert.True(Find("btn").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("Launge", GameManager.Instance.Scene_Name);
        Player.Run(0.8f);
        // Within 0.8 s the girl walks to x −3.08, and pop shows only the Launge text.
        Assert.Equal(-3.08f, selection.girl.transform.localPosition.x, 2);
        Assert.True(selection.pop.activeSelf && selection.laungtext.activeSelf);
        Assert.False(selection.bedtext.activeSelf);

        Find("selection").SendMessage("ok");
        // The confirmed room leaves for the loader between 0.8 s and 1.0 s after ok.
        Player.Run(0.8f);
        Assert.Equal("selection", Scene);
        Player.Run(0.2f);
        Assert.Equal("main_loading 1", Scene);

        Open("selection", SelectionScene);
        // Escape is held for 0.1 s and then released; it must return to MainMenu, and bg_sound
        // must be gone.
        Player.Key(KeyCode.Escape, true);
        Player.Run(0.1f);
        Player.Key(KeyCode.Escape, false);
        Assert.Equal("MainMenu", Scene);
        Assert.Null(Find("bg_sound"));
    }

    // A room with every public field filled: lists of three sprites; furniture, panels, pop-ups and
    // signs (after the first) not yet shown; signs whose child 2 is a lock named prefix + index.
    static T RoomScene<T>(string name, string lockPrefix) where T : MonoBehaviour, new()
    {
        Add<UIData>("UIData");
        Add<Helper>("Helper");
        // Unlike SelectionScene, this always creates bg_sound.
        DontDestroyOnLoad(Add<AudioSource>("bg_sound"));
        foreach (var s in new[] { "amazing (1)", "cool (1)", "perfect_02 (1)", "done" }) Add<AudioSource>(s);
        // One sparkle per furniture kind; H4 checks floor_sparkle after a floor change, and H5
        // checks sofa_sparkle after a chair change.
        foreach (var s in new[] { "floor", "wall", "sofa", "table", "tv", "vase", "painting", "plant" }) Add<ParticleSystem>(s + "_sparkle");
        var room = Add<T>(name);
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(Sprite[]))
                f.SetValue(room, Enumerable.Range(0, 3).Select(i => new Sprite { name = f.Name + i }).ToArray());
            // Fields that are neither sprite lists nor GameObjects keep their defaults; Sign is
            // filled separately below.
            if (f.FieldType != typeof(GameObject)) continue;
            var go = Make(f.Name);
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<BoxCollider>();
            go.AddComponent<tk2dButton>();
            go.AddComponent<tk2dTextMesh>();
            // && binds tighter than ||: a name is closed if it contains _panel, or contains _sign
            // and is not floor_sign, or is one of the four listed names.
            bool closed = f.Name.Contains("_panel") || f.Name.Contains("_sign") && f.Name != "floor_sign"
                       || new[] { "Purchaze_Pannel", "Not_Purched", "pop", "text" }.Contains(f.Name);
            // Names without an underscore (Floor, wall, sofa2) start inactive, except girl; so
            // floor_sign starts shown while wall_sign and floor_panel start hidden.
            go.SetActive(!closed && (f.Name.Contains('_') || f.Name == "girl"));
            f.SetValue(room, go);
        }
        // Four signs style0 to style3, each with its button disabled; child 2 is the padlock
        // prefix+i carrying GetName, a button, a renderer and a collider.
        typeof(T).GetField("Sign").SetValue(room, Enumerable.Range(0, 4).Select(i =>
        {
            var sign = Make("style" + i);
            sign.AddComponent<tk2dButton>().enabled = false;
            Make("icon", sign);
            Make("frame", sign);
            var padlock = Make(lockPrefix + i, sign);
            padlock.AddComponent<GetName>();
            padlock.AddComponent<tk2dButton>();
            padlock.AddComponent<SpriteRenderer>();
            padlock.AddComponent<BoxCollider>();
            return sign;
        }).ToArray());
        return room;
    }

    /// <summary>
    /// Reads a GameObject field by name, for helpers that only know the room type as a generic
    /// parameter.
    /// </summary>
    static GameObject Field(object room, string name) => (GameObject)room.GetType().GetField(name).GetValue(room);

    [Fact]
    public void H4_LoungePlacesSavesRestoresPraisesAndResets()
    {
        Open("Lunge", () => RoomScene<lunge>("lunge", "lockIcon_lu"));
        var room = Find("lunge");
        var lunge = room.GetComponent<lunge>();
        Assert.False(lunge.floor_sign.GetComponent<tk2dButton>().enabled);

        // panel_open(1) toggles floor_panel and disables the painting collider while the panel is
        // open; a second call closes it.
        lunge.panel_open(1);
        Assert.True(lunge.floor_panel.activeSelf);
        Assert.False(lunge.painting.GetComponent<BoxCollider>().enabled);
        lunge.panel_open(1);
        Assert.False(lunge.floor_panel.activeSelf);

        // Choosing floor 2 shows Floor, hides its sign, plays the sparkle and saves the sprite
        // name under floor_change6; by 0.6 s Floor sits at y −2.51, and wall_sign appears between
        // 0.6 s and 1.6 s.
        lunge.Floor_change(2);
        Assert.True(lunge.Floor.activeSelf);
        Assert.False(lunge.floor_sign.activeSelf);
        Assert.True(Find("floor_sparkle").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("floor_list2", PlayerPrefs.GetString("floor_change6"));
        Player.Run(0.6f);
        Assert.Equal(-2.51f, lunge.Floor.transform.localPosition.y, 3);
        Assert.False(lunge.wall_sign.activeSelf);
        Player.Run(1f);
        Assert.True(lunge.wall_sign.activeSelf);
        lunge.Sofa_change(1);
        lunge.Wall_change(0);
        // One sofa choice writes two keys: sofa1_list1 under sofa_change6 and sofa_list1 under
        // sofa_change7.
        Assert.Equal("sofa1_list1", PlayerPrefs.GetString("sofa_change6"));
        Assert.Equal("sofa_list1", PlayerPrefs.GetString("sofa_change7"));

        // Praise cycles: the first OK plays amazing (1) but not cool (1), the third plays
        // perfect_02 (1), and the painting collider is back on after 0.8 s.
        room.SendMessage("OK");
        Player.Run(0.8f);
        Assert.True(Find("amazing (1)").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("cool (1)").GetComponent<AudioSource>().isPlaying);
        Assert.True(lunge.painting.GetComponent<BoxCollider>().enabled);
        room.SendMessage("OK");
        room.SendMessage("OK");
        Assert.True(Find("perfect_02 (1)").GetComponent<AudioSource>().isPlaying);

        // Reopening restores the sprites from PlayerPrefs; within 0.1 s floor_sign is hidden and
        // table_sign is shown.
        Open("Lunge", () => RoomScene<lunge>("lunge", "lockIcon_lu"));
        lunge = Find("lunge").GetComponent<lunge>();
        Assert.Equal("floor_list2", lunge.Floor.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("sofa_list1", lunge.sofa2.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("wall_list0", lunge.wall.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(lunge.Floor.activeSelf);
        Player.Run(0.1f);
        Assert.False(lunge.floor_sign.activeSelf);
        Assert.True(lunge.table_sign.activeSelf);

        // After restat, a fresh scene starts with Floor hidden again.
        Find("lunge").SendMessage("restat");
        Open("Lunge", () => RoomScene<lunge>("lunge", "lockIcon_lu"));
        Assert.False(Find("lunge").GetComponent<lunge>().Floor.activeSelf);
    }

    [Fact]
    public void H5_StudyPlacesSavesRestoresPraisesAndResets()
    {
        Open("StudyRoom", () => RoomScene<Studyroom>("StudyRoom", "lockIcon_st"));
        var room = Find("StudyRoom");
        var study = room.GetComponent<Studyroom>();
        // panel_open(10) leaves the painting collider on; 8 opens plant_panel, and 3 closes it
        // without opening chair_panel.
        study.panel_open(10);
        Assert.True(study.painting.GetComponent<BoxCollider>().enabled);
        study.panel_open(8);
        Assert.True(study.plant_panel.activeSelf);
        study.panel_open(3);
        Assert.False(study.plant_panel.activeSelf);
        Assert.False(study.chair_panel.activeSelf);

        study.Wall_change(1);
        study.Floor_change(0);
        // Chair choice 2 is saved under chair_change8 and plays the sofa sparkle; the chair
        // reaches x −1.44 by 0.6 s.
        study.Chair_change(2);
        Assert.True(Find("sofa_sparkle").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("chair_list2", PlayerPrefs.GetString("chair_change8"));
        Player.Run(0.6f);
        Assert.Equal(-1.44f, study.chair.transform.localPosition.x, 3);
        Player.Run(1f);
        Assert.True(study.table_sign.activeSelf);
        room.SendMessage("OK");
        Assert.True(Find("amazing (1)").GetComponent<AudioSource>().isPlaying);

        Open("StudyRoom", () => RoomScene<Studyroom>("StudyRoom", "lockIcon_st"));
        study = Find("StudyRoom").GetComponent<Studyroom>();
        Assert.Equal("wall_list1", study.wall.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("chair_list2", study.chair.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("floor_list0", study.Floor.GetComponent<SpriteRenderer>().sprite.name);
        // After the reopen, lockIcon_st0 is stored as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("lockIcon_st0"));

        Find("StudyRoom").SendMessage("restat");
        // restat is expected to reset chair_icon8 to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("chair_icon8"));

        Player.AddScene("selection", SelectionScene);
        Player.AddScene("MainMenu", () => { });
        // Escape from the study must lead to selection, registered just above.
        Player.Key(KeyCode.Escape, true);
        Player.Run(0.2f);
        Assert.Equal("selection", Scene);
    }

    static void BuyLocks<T>(string scene, string name, string prefix) where T : MonoBehaviour, new()
    {
        // 100 coins is below the 200 price of lock 1, so the first attempt must fail.
        PlayerPrefs.SetInt("revenue", 100);
        Open(scene, () => RoomScene<T>(name, prefix));
        var room = Find(name);
        var padlock = Find(prefix + "1");
        // The tap stores the padlock's name in GetName._currentObj, which LockIcon uses to choose
        // the price.
        Player.Tap(padlock);
        Assert.Equal(prefix + "1", GetName._currentObj);
        room.SendMessage("LockIcon");
        Player.Run(0.4f);
        Assert.Equal("200", Field(room.GetComponent<T>(), "Coin_purchazed").GetComponent<tk2dTextMesh>().text);
        Assert.True(Field(room.GetComponent<T>(), "Purchaze_Pannel").activeSelf);
        Assert.False(padlock.GetComponent<BoxCollider>().enabled);

        // Failing to pay shows Not_Purched and leaves revenue at 100; ok1 hides it and re-enables
        // the padlock collider.
        room.SendMessage("Coin");
        Player.Run(0.4f);
        Assert.True(Field(room.GetComponent<T>(), "Not_Purched").activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("revenue"));
        room.SendMessage("ok1");
        Player.Run(1f);
        Assert.False(Field(room.GetComponent<T>(), "Not_Purched").activeSelf);
        Assert.True(padlock.GetComponent<BoxCollider>().enabled);

        // Lock 2 costs 1000, so paying from 1250 leaves 250, shown in Coin_text; the padlock is
        // destroyed and style2 becomes usable.
        PlayerPrefs.SetInt("revenue", 1250);
        Player.Tap(Find(prefix + "2"));
        room.SendMessage("LockIcon");
        Player.Run(0.4f);
        Assert.Equal("1000", Field(room.GetComponent<T>(), "Coin_purchazed").GetComponent<tk2dTextMesh>().text);
        room.SendMessage("Coin");
        Assert.Equal(250, PlayerPrefs.GetInt("revenue"));
        Assert.Equal("250", Field(room.GetComponent<T>(), "Coin_text").GetComponent<tk2dTextMesh>().text);
        Assert.Null(Find(prefix + "2"));
        Assert.True(Find("style2").GetComponent<tk2dButton>().enabled);
        Player.Run(0.4f);
        Assert.True(Find("done").GetComponent<AudioSource>().isPlaying);
        Assert.False(Field(room.GetComponent<T>(), "Purchaze_Pannel").activeSelf);

        // After reopening, style2 stays enabled and its new padlock's collider is off, while
        // unbought lock 1 stays tappable.
        Open(scene, () => RoomScene<T>(name, prefix));
        Player.Run(0.3f);
        Assert.True(Find("style2").GetComponent<tk2dButton>().enabled);
        Assert.False(Find(prefix + "2").GetComponent<BoxCollider>().enabled);
        Assert.True(Find(prefix + "1").GetComponent<BoxCollider>().enabled);
        Assert.True(Find("style0").GetComponent<tk2dButton>().enabled);
    }

    [Fact]
    public void H6_StyleLocksAreBoughtWithCoinsAndStayOpenInBothRooms()
    {
        BuyLocks<lunge>("Lunge", "lunge", "lockIcon_lu");
        // Player.Reset between runs, as the GameTest constructor does before each test.
        Player.Reset();
        BuyLocks<Studyroom>("StudyRoom", "StudyRoom", "lockIcon_st");
    }

    [Fact]
    public void H7_RewardedVideoPaysTheRoomThatAsked()
    {
        // Order matters: state s is handled by rooms[(s − 1) / 2], two states per room.
        var rooms = new (string name, Type type)[] { ("Bedroom", typeof(bedroom)), ("Drawing_room", typeof(drawingroom)), ("FrontDesign", typeof(Frontdesign)),
                                                     ("KidsRoom", typeof(kidsRoom)), ("Kitchen", typeof(kitchenDec)), ("lunge", typeof(lunge)), ("StudyRoom", typeof(Studyroom)) };
        Open("house", () =>
        {
            Add<UIData>("UIData");
            Add<AudioSource>("done");
            foreach (var (name, type) in rooms)
            {
                // The type is known only at run time, so the generic AddComponent is called by
                // reflection; the component is disabled so Unity runs none of its Update.
                var room = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Make(name), null);
                room.enabled = false;
                Make("label", room.gameObject).AddComponent<tk2dTextMesh>();
                Make("panel", room.gameObject);
                Add<GetName>("lock_" + name, Add<tk2dButton>("style_" + name).gameObject);
                // Coin_text becomes the room's child 0 (label) and Purchaze_Pannel its child 1
                // (panel).
                type.GetField("Coin_text").SetValue(room, Child(room.gameObject, 0));
                type.GetField("Purchaze_Pannel").SetValue(room, Child(room.gameObject, 1));
            }
        });
        // viewstate 0 must pay nothing; lunge's getcoin then sets state 11 and requests a video.
        UIData.viewstate = 0;
        Find("UIData").SendMessage("viewsuccess");
        Assert.Equal(0, PlayerPrefs.GetInt("revenue"));
        Find("lunge").SendMessage("getcoin");
        Assert.Equal(11, UIData.viewstate);
        Assert.Equal("showVideoInGame()", Player.AndroidCalls.Last());

        // E.g. states 5 and 6 belong to rooms[2], FrontDesign.
        for (int state = 1; state <= 14; state++)
        {
            var room = Find(rooms[(state - 1) / 2].name);
            UIData.viewstate = state;
            GetName._currentObj = "lock_" + room.name;
            Find("UIData").SendMessage("viewsuccess");
            if (state % 2 == 1)
            {
                // Each odd state adds 1000: state 1 gives 1000, state 3 gives 2000, and the room
                // label shows the running total.
                Assert.Equal(500 * (state + 1), PlayerPrefs.GetInt("revenue"));
                Assert.Equal((500 * (state + 1)).ToString(), Child(room, 0).GetComponent<tk2dTextMesh>().text);
            }
            else
            {
                // Even states open the lock: the pref is set to 1, the padlock is destroyed, its
                // style button is enabled and the panel is hidden.
                Assert.Equal(1, PlayerPrefs.GetInt("lock_" + room.name));
                Assert.Null(Find("lock_" + room.name));
                Assert.True(Find("style_" + room.name).GetComponent<tk2dButton>().enabled);
                Assert.False(Child(room, 1).activeSelf);
            }
        }
        // Study's Video sets state 14, just as lunge's getcoin set 11.
        Find("StudyRoom").SendMessage("Video");
        Assert.Equal(14, UIData.viewstate);
    }

    static GameObject Child(GameObject go, int i) => go.transform.GetChild(i).gameObject;

    [Fact]
    public void H8_AdBridgeIsOneInstanceAndReachesTheHostForEveryCall()
    {
        // The second UIData, built in a later scene, is expected to be gone while the first
        // remains.
        Open("a", () => Add<UIData>("first"), "b");
        SceneManager.LoadSceneAsync("b");
        Player.Run(0.1f);
        Open("c", () => Add<UIData>("second"));
        Assert.NotNull(Find("first"));
        Assert.Null(Find("second"));

        var ads = UIData._Instance;
        // Each call records exactly one Android call, in the same order as the expected list
        // below.
        ads.showyinsi();
        ads.ShowAd("pause");
        ads.ShowAdXX();
        ads.ShowAdZS();
        ads.ShowAdBN();
        ads.hideAdBN();
        ads.showAdicon();
        ads.hideAdicon();
        ads.UnityStar();
        ads.QuitGame();
        Assert.Equal(new[] { "showXiYi()", "showAdInGame(pause)", "showVideoInGame()", "exitGame(2)", "showBannerInGame()", "hideBannerInGame()",
                             "showAdiconInGame()", "hideAdiconInGame()", "JavaStar()", "QuitGame()" }, Player.AndroidCalls);

        // SwitchPay parses its string: "1" sets Switch, while "off" leaves it at 1 and logs a
        // FormatException.
        ads.gameObject.SendMessage("SwitchPay", "1");
        Assert.Equal(1, ads.Switch);
        ads.gameObject.SendMessage("SwitchPay", "off");
        Assert.Equal(1, ads.Switch);
        Assert.True(Logged("FormatException"));

        // With the seed 7 set by the GameTest constructor, Probability(101) is true and
        // Probability(1) is false.
        Assert.True(ads.Probability(101));
        Assert.False(ads.Probability(1));
        // The first check on a day reports a new day, and the second does not.
        Assert.True(UIData.isNewDay());
        Assert.False(UIData.isNewDay());
    }

    [Fact]
    public void H9_RoomMiniGameRecordsTheRoomMutesTheMusicAndLoadsMain()
    {
        Open("Lunge", () => RoomScene<lunge>("lunge", "lockIcon_lu"), "main");
        Assert.False(Find("bg_sound").GetComponent<AudioSource>().mute);
        // Miniegame loads main within 0.4 s, records the room in Scene_mini and mutes bg_sound,
        // which survived the load.
        Find("lunge").SendMessage("Miniegame");
        Player.Run(0.4f);
        Assert.Equal("main", Scene);
        Assert.Equal("Lunge", GameManager.Instance.Scene_mini);
        Assert.True(Find("bg_sound").GetComponent<AudioSource>().mute);

        Open("StudyRoom", () => RoomScene<Studyroom>("StudyRoom", "lockIcon_st"));
        Find("StudyRoom").SendMessage("Miniegame");
        Player.Run(0.4f);
        Assert.Equal("StudyRoom", GameManager.Instance.Scene_mini);
    }

    [Fact]
    public void H10_RateCallOutAppearsAndBackGoesToTheSceneBefore()
    {
        Player.AddScene("Bedroom", () => Add<SceneThree>("back"));
        Player.AddScene("kids", () => Add<SceneFour>("back"));
        Player.AddScene("front", () => Add<SceneFive>("back"));
        Player.AddScene("ending", () =>
        {
            Add<LastScene>("last");
            Make("rate_us").AddComponent<RateUSDailouge>().transform.localScale = Vector3.zero;
        });
        SceneManager.LoadSceneAsync("ending");
        Player.Run(0.1f);
        // Entering ending sets b_isRateCall within 0.1 s; rate_us stays at zero scale at 2.9 s and
        // is shown by 3.6 s.
        Assert.True(GameManager.Instance.b_isRateCall);
        Player.Run(2.8f);
        Assert.Equal(0f, Find("rate_us").transform.localScale.x);
        Player.Run(0.7f);
        Assert.True(Shown("rate_us"));

        // Each Escape press goes one scene back: front, kids, Bedroom; the last press in Bedroom
        // stays there, and the log holds exactly one line about build index −1.
        Player.Key(KeyCode.Escape, true);
        Player.Run(0.2f);
        Assert.Equal("front", Scene);
        foreach (var before in new[] { "kids", "Bedroom", "Bedroom" })
        {
            Player.Key(KeyCode.Escape, false);
            Player.Key(KeyCode.Escape, true);
            Player.Run(0.1f);
            Assert.Equal(before, Scene);
        }
        Assert.Single(Player.Log, l => l.Contains("build index -1 couldn't be loaded"));
    }

    [Fact]
    public void LockIconsPriceTheirStyleAndUnknownNamesOpenNoPanel()
    {
        Open("Lunge", () => RoomScene<lunge>("lunge", "lockIcon_lu"));
        var lunge = Find("lunge").GetComponent<lunge>();
        // Lock 3 costs 1000; Close hides the panel after 0.4 s and re-enables the padlock
        // collider.
        GetName._currentObj = "lockIcon_lu3";
        Find("lunge").SendMessage("LockIcon");
        Player.Run(0.4f);
        Assert.Equal("1000", lunge.Coin_purchazed.GetComponent<tk2dTextMesh>().text);
        Assert.True(lunge.Purchaze_Pannel.activeSelf);
        Find("lunge").SendMessage("Close");
        Player.Run(0.4f);
        Assert.False(lunge.Purchaze_Pannel.activeSelf);
        Assert.True(Find("lockIcon_lu3").GetComponent<BoxCollider>().enabled);

        // style1 is not a padlock name: no panel opens, and Floor's collider is expected to be
        // off.
        GetName._currentObj = "style1";
        Find("lunge").SendMessage("LockIcon");
        Player.Run(0.4f);
        Assert.False(lunge.Purchaze_Pannel.activeSelf);
        Assert.False(lunge.Floor.GetComponent<BoxCollider>().enabled);
    }
}
