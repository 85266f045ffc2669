/*
 * Drives the factory scene through a scripted player and checks the HUD end to end: trucks loading
 * packets and paying into coin piles, banking coins from a pile, the top bar and milestones, skin
 * pickers, the store, unit and power-up purchases, sound, the mini-game round trip and camera
 * gestures. Each test seeds PlayerPrefs, opens the scene, then alternates Player.Run time steps
 * with messages sent to UIManager or other objects, because most effects only show once enough
 * simulated time has passed. Stored keys such as coin, sound and the per-factory unit keys survive
 * reopening a scene within a test, and several tests depend on that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FactoryHudTests : FactoryTest
{
    /// <summary>
    /// Delivers one packet to a truck sensor by raising OnTriggerEnter with the packet's collider.
    /// It then advances 1.05 s, so F6's label and bar assertions read the state after each hit has
    /// been handled.
    /// </summary>
    static void Packet(GameObject sensor)
    {
        var packet = Make("pack");
        // The tag is what makes the sensor count the object; the untagged stray collider in F6
        // leaves the label unchanged.
        packet.tag = "packet";
        sensor.SendMessage("OnTriggerEnter", packet.AddComponent<BoxCollider>());
        Player.Run(1.05f);
    }

    [Fact]
    public void F6_TruckFillsWithPacketsThenLeavesAndPaysItsUnitsPile()
    {
        // Seeding the stored skin for truck slot 0 makes the scene open with truck_2 instead of
        // the default truck_1 that TruckSkinsAndUnitsAreKeptPerFactory sees.
        PlayerPrefs.SetString("unit_0Factory_1", "truck/truck_2");
        OpenFactory();
        var truck = Find("truck0");
        Assert.Equal("truck_2", truck.GetComponent<SpriteRenderer>().sprite.name);
        Player.Run(1.1f);
        var label = Find("left0").GetComponent<tk2dTextMesh>();
        // The label reads remaining capacity, then payout: truck_2 holds 15, and the payout is
        // 15*50 + 15 + 300 = 1065, the formula TruckCapacityFollowsEachSkin checks for every skin.
        Assert.Equal("15 |1065", label.text);

        var stray = Make("stray").AddComponent<BoxCollider>();
        Find("sensor0").SendMessage("OnTriggerEnter", stray);
        Assert.Equal("15 |1065", label.text);
        // Fourteen packets leave one free slot, so the label drops to 1 and the fill bar's x scale
        // is the loaded fraction 14/15, about 0.933.
        for (int i = 0; i < 14; i++) Packet(Find("sensor0"));
        Assert.Equal("1 |1065", label.text);
        Assert.Equal(14f / 15f, Find("bar0").transform.localScale.x, 3);
        var pile = Find("pile0").GetComponent<coinController>();
        Assert.Equal(0, pile.count);

        // The fifteenth packet fills the truck, and the pile gets exactly one coin worth the full
        // payout.
        Packet(Find("sensor0"));
        Assert.Equal(1, pile.count);
        Assert.Equal(new[] { 1065 }, pile.coinArray);
        // The truck is at x 40.43 after 0.6 s and at (13.87, -3.9) one second later, and the bar
        // is back to empty once it has left.
        Player.Run(0.6f);
        Assert.Equal(40.43f, truck.transform.localPosition.x, 2);
        Assert.Equal(0f, Find("bar0").transform.localScale.x);
        Player.Run(1f);
        Assert.Equal(13.87f, truck.transform.localPosition.x, 2);
        Assert.Equal(-3.9f, truck.transform.localPosition.y, 2);
    }

    /// <summary>
    /// Builds only the objects a coinController needs, with the pile's children in the order heap,
    /// label, flying, sparks. Child indices 0 and 3 in F7 depend on that order.
    /// </summary>
    static void PileScene()
    {
        Add<AudioSource>("s_coin");
        Add<AudioSource>("s_coinbell");
        Add<Text>("coin_text");
        Make("coin_reciever").transform.position = new Vector3(5, 5, 0);
        var pile = Add<coinController>("pile");
        pile.gameObject.AddComponent<BoxCollider>();
        foreach (var part in new[] { "heap", "label", "flying" }) Make(part, pile.gameObject);
        Add<ParticleSystem>("sparks", pile.gameObject);
    }

    [Fact]
    public void F7_CoinPileShowsWhileItHoldsCoinsAndATapBanksTheLast()
    {
        PlayerPrefs.SetInt("coin", 100);
        Open("pile", PileScene);
        var pile = Find("pile").GetComponent<coinController>();
        // With an empty coin list the heap (child 0) is scaled to 0, and a tap banks nothing, so
        // the bell stays silent.
        Player.Run(0.4f);
        Assert.Equal(0f, Child("pile", 0).transform.localScale.x);
        Player.Press(pile.gameObject, pile.gameObject, "CashYourCoin");
        Assert.False(Find("s_coinbell").GetComponent<AudioSource>().isPlaying);

        // Coins are pushed straight into the list, and count is set by hand to match.
        pile.coinArray.Add(810);
        pile.coinArray.Add(1065);
        pile.count = 2;
        Player.Run(0.4f);
        Assert.Equal(1f, Child("pile", 0).transform.localScale.x);
        // A tap banks the last entry first: 100 + 1065 = 1165. It plays the bell and sparks, and
        // the collider stays enabled while 810 is still left.
        Player.Press(pile.gameObject, pile.gameObject, "CashYourCoin");
        Assert.Equal(1165, PlayerPrefs.GetInt("coin"));
        Assert.Equal("1165", Find("coin_text").GetComponent<Text>().text);
        Assert.True(Find("s_coinbell").GetComponent<AudioSource>().isPlaying);
        Assert.True(Child("pile", 3).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(pile.GetComponent<BoxCollider>().enabled);

        // The second tap banks 810 (1165 + 810 = 1975), empties the list and disables the
        // collider. The heap is hidden again after the next update.
        Player.Press(pile.gameObject, pile.gameObject, "CashYourCoin");
        Assert.Equal(1975, PlayerPrefs.GetInt("coin"));
        Assert.Empty(pile.coinArray);
        Assert.False(pile.GetComponent<BoxCollider>().enabled);
        Player.Run(0.4f);
        Assert.Equal(0f, Child("pile", 0).transform.localScale.x);
    }

    [Fact]
    public void F8_HudLabelsPricesBanksRevenueZoomsAndShowsMilestones()
    {
        // Opening the factory folds stored revenue into coins, 9000 + 3500 = 12500, and resets
        // revenue to 0.
        PlayerPrefs.SetInt("coin", 9000);
        PlayerPrefs.SetInt("revenue", 3500);
        OpenFactory("2_selection");
        var ui = Find("UIManager");
        Assert.Equal(12500, PlayerPrefs.GetInt("coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("revenue"));
        Assert.Equal("12500", Find("coin_text").GetComponent<Text>().text);
        // Store price labels sit under child 0 of each content entry. Entry 13 of the truck list
        // costs 45000.
        Assert.Equal("45000", Child("truck_content", 13, 0).GetComponent<Text>().text);
        Assert.Equal("1000", Child("start_machine_content", 0, 0).GetComponent<Text>().text);
        Assert.Equal("6000", Child("packing_machine_content", 5, 0).GetComponent<Text>().text);
        Assert.Equal("6000", Child("filling_machine_content", 5, 0).GetComponent<Text>().text);

        // The world-space canvas scale follows the camera size band: the default size gives 0.008
        // and size 16 gives 0.011. ZoomBandsKeepTheLastScaleAtTheirEdges covers the band edges.
        Player.Run(1.1f);
        Assert.Equal(0.008f, Find("InGameCanvas").transform.localScale.x);
        Find("Camera").GetComponent<Camera>().orthographicSize = 16;
        Player.Run(1f);
        Assert.Equal(0.011f, Find("InGameCanvas").transform.localScale.x);

        // At 4.1 s into the scene the milestone counter is still 1. By 5.1 s the milestone panel
        // has popped, the counter is 2 and the text shows the current 12500 coins.
        Player.Run(2f);
        Assert.Equal(1, PlayerPrefs.GetInt("check"));
        Assert.False(Shown("ind_mile_panel"));
        Player.Run(1f);
        Assert.True(Shown("ind_mile_panel"));
        Assert.Equal(2, PlayerPrefs.GetInt("check"));
        Assert.Equal("12500", Find("milestone_text").GetComponent<Text>().text);
        // Closing the milestone indicator brings the top bar back within 1.1 s.
        ui.SendMessage("CloseIndicator");
        Player.Run(1.1f);
        Assert.False(Shown("ind_mile_panel"));
        Assert.True(Shown("top_bar"));
        ui.SendMessage("OpenIndicator");
        Assert.True(Shown("ind_panel"));

        // The three messages are sent back to back; the settings panel shows, and the two links
        // are recorded in call order.
        ui.SendMessage("TopSetting");
        ui.SendMessage("more");
        ui.SendMessage("rate");
        Player.Run(0.1f);
        Assert.True(Shown("setting"));
        var helper = Find("Helper").GetComponent<Helper>();
        Assert.Equal(new[] { helper.MoreGameLink, helper.RateLink }, Player.OpenedUrls);
        ui.SendMessage("TopHome");
        Player.Run(0.1f);
        Assert.Equal("2_selection", Scene);
    }

    [Fact]
    public void F9_PickersOpenBesideTheTappedThingApplyAndStoreSkinsAndClose()
    {
        // Marks the truck_3 and start_machine_2 skins as owned before the scene opens.
        PlayerPrefs.SetInt("truck_3", 1);
        PlayerPrefs.SetInt("start_machine_2", 1);
        OpenFactory();
        var ui = Find("UIManager");
        var truck = Find("truck0");
        Player.Tap(truck);
        Player.Press(truck, ui, "TruckManager");
        Player.Run(0.1f);
        Assert.True(Shown("truck_scroll"));
        // The truck picker opens 5 units left of and 2 units above the tapped truck.
        Assert.Equal(truck.transform.position.x - 5, Find("truck_scroll").transform.position.x, 3);
        Assert.Equal(truck.transform.position.y + 2, Find("truck_scroll").transform.position.y, 3);
        // The factory's scroll view is disabled while a picker is open, and CloseScroller
        // re-enables it further down.
        Assert.False(Find("Panel_").GetComponent<ScrollRect>().enabled);

        // Two entries are pressed; the final state is truck_3, which is also stored as the slot's
        // skin path. Its picker button is then disabled.
        Player.Press(Child("t_content", 1), ui, "ChangeTruckMachine");
        Player.Press(Child("t_content", 2), ui, "ChangeTruckMachine");
        Assert.Equal("truck_3", truck.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("truck/truck_3", PlayerPrefs.GetString("unit_0Factory_1"));
        Assert.False(Child("t_content", 2).GetComponent<Button>().enabled);
        Player.Run(1.1f);
        // With truck_3 the capacity is 20, so the payout is 20*50 + 20 + 300 = 1320.
        Assert.Equal("20 |1320", Find("left0").GetComponent<tk2dTextMesh>().text);

        var machine = Find("start_machine0");
        Player.Tap(machine);
        Player.Press(machine, ui, "StartMachineManager");
        Player.Run(0.1f);
        Assert.True(Shown("start_machine_scroll"));
        Assert.False(Shown("truck_scroll"));
        // Opening the start-machine picker hides the truck picker and places the new one 3 units
        // right of the machine.
        Assert.Equal(machine.transform.position.x + 3, Find("start_machine_scroll").transform.position.x, 3);
        Player.Press(Child("sm_content", 1), ui, "ChangeStartMachine");
        Assert.Equal("start_machine_2", machine.GetComponent<SpriteRenderer>().sprite.name);
        // The machine's child 0 gets the same skin name with a back suffix.
        Assert.Equal("start_machine_2back", Child("start_machine0", 0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("start_machine_2"));

        ui.SendMessage("CloseScroller");
        Player.Run(0.1f);
        Assert.False(Shown("start_machine_scroll"));
        Assert.True(Find("Panel_").GetComponent<ScrollRect>().enabled);

        // After a press and a short mouse click at the origin, the packing picker is still up at
        // 3.9 s and gone by 4.2 s.
        Player.Press(Find("packing_machine0"), ui, "PackingMachineManager");
        Player.Mouse(true, Vector3.zero);
        Player.Run(0.1f);
        Player.Mouse(false, Vector3.zero);
        Player.Run(3.8f);
        Assert.True(Shown("packing_machine_scroll"));
        Player.Run(0.3f);
        Assert.False(Shown("packing_machine_scroll"));
    }

    [Fact]
    public void F10_StoreSellsSkinsForTheirPriceOnceAndOpensOnTheLastCategory()
    {
        PlayerPrefs.SetInt("coin", 1200);
        OpenFactory();
        var ui = Find("UIManager");
        // A first store visit opens on the buy-coin category, with the truck category hidden.
        ui.SendMessage("TopBarStore");
        Player.Run(0.1f);
        Assert.True(Shown("parent_container"));
        Assert.True(Shown("buy_coin_parent"));
        Assert.Equal(0f, Find("truck_parent").transform.localScale.x);

        // With 1200 coins, pressing truck entry 2 leaves coins unchanged and shows the purchase
        // feedback panel.
        var skin = Child("truck_content", 2);
        Player.Press(skin, ui, "UnlockMe");
        Player.Run(0.1f);
        Assert.True(Shown("purchase_feedback"));
        Assert.Equal(1200, PlayerPrefs.GetInt("coin"));

        // Filling machine entry 0 costs 1000 (1200 - 1000 = 200) and is stored under index + 1.
        // Its picker button becomes enabled with child 0 hidden, while entry 1 stays disabled.
        Player.Press(Child("filling_machine_content", 0), ui, "UnlockMe");
        Player.Run(0.1f);
        Assert.Equal(200, PlayerPrefs.GetInt("coin"));
        Assert.Equal("200", Find("coin_text").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("filling_machine_1"));
        Assert.True(Shown("purchase_done"));
        Assert.True(Child("fm_content", 0).GetComponent<Button>().enabled);
        Assert.Equal(0f, Child("fm_content", 0, 0).transform.localScale.x);
        Assert.False(Child("fm_content", 1).GetComponent<Button>().enabled);

        // Buying an owned item again shows the already-owned panel and charges nothing.
        Player.Press(Child("filling_machine_content", 0), ui, "UnlockMe");
        Player.Run(0.1f);
        Assert.True(Shown("purchase_already"));
        Assert.Equal(200, PlayerPrefs.GetInt("coin"));

        ui.SendMessage("PurchaseItemDailoge");
        Player.Run(0.1f);
        Assert.True(Shown("purchase_item"));
        ui.SendMessage("PurchaseItemDailogeClose");
        Player.Run(0.1f);
        Assert.False(Shown("purchase_item"));
        Assert.False(Shown("purchase_already"));

        // After the truck picker has been opened, the store opens on the truck category instead of
        // buy-coin.
        Player.Tap(Find("truck0"));
        ui.SendMessage("TruckManager");
        ui.SendMessage("TopBarStore");
        Player.Run(0.1f);
        Assert.True(Shown("truck_parent"));
        Assert.Equal(0f, Find("buy_coin_parent").transform.localScale.x);
        ui.SendMessage("disbale_panel");
        Player.Run(0.1f);
        Assert.False(Shown("parent_container"));
    }

    [Fact]
    public void F11_UnitIsBoughtForItsPriceAppearsAndIsRestoredWithCoins()
    {
        // With 900 coins the unit purchase is refused and no body appears.
        PlayerPrefs.SetInt("coin", 900);
        OpenFactory();
        var ui = Find("UIManager");
        var buy = Find("unlock_1");
        Player.Tap(buy);
        ui.SendMessage("UnlockUnit");
        Assert.Equal(900, PlayerPrefs.GetInt("coin"));
        Assert.Null(Find("body1"));

        // The unit costs 1000: 1500 - 1000 = 500. It is stored per factory, its body appears
        // within 0.5 s and the buy button is scaled to 0.
        PlayerPrefs.SetInt("coin", 1500);
        ui.SendMessage("UnlockUnit");
        Assert.Equal(500, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock_1Factory_1"));
        Player.Run(0.5f);
        Assert.NotNull(Find("body1"));
        Assert.Equal(0f, buy.transform.localScale.x);

        // Reopening rebuilds bought units from the stored flags and removes unit 1's buy button.
        // Within 1.1 s the pile has one coin between 810 and 3819.
        PlayerPrefs.SetInt("unlock_2Factory_1", 1);
        OpenFactory();
        Assert.NotNull(Find("body1"));
        Assert.Null(Find("unlock_1"));
        Player.Run(1.1f);
        var pile = Find("pile0").GetComponent<coinController>();
        Assert.Equal(1, pile.count);
        Assert.InRange(pile.coinArray[pile.coinArray.Count - 1], 810, 3819);
    }

    [Fact]
    public void F12_PowerUpsAreShownBoughtUnlockedAndSpeedUpTime()
    {
        PlayerPrefs.SetInt("coin", 12000);
        OpenFactory();
        var ui = Find("UIManager");
        var icon = Find("power_icon");
        Player.Tap(icon);
        // PowerUpIcon toggles the boost buttons: the first call leaves x2_btn hidden, the second
        // shows it.
        ui.SendMessage("PowerUpIcon");
        Assert.Equal(0f, Find("x2_btn").transform.localScale.x);
        ui.SendMessage("PowerUpIcon");
        Assert.True(Shown("x2_btn"));

        // The 2x boost costs 5000 (12000 - 7000). Buying it enables its button and hides its child
        // 0.
        ui.SendMessage("unlockboost1", icon);
        Assert.Equal(7000, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("x2"));
        Assert.True(Find("x2_btn").GetComponent<tk2dButton>().enabled);
        Assert.Equal(0f, Child("x2_btn", 0).transform.localScale.x);
        // The 4x boost needs 10000, so 7000 is refused and exactly 10000 brings coins to 0.
        ui.SendMessage("unlockboost2", icon);
        Assert.Equal(7000, PlayerPrefs.GetInt("coin"));
        Assert.False(Find("x4_btn").GetComponent<tk2dButton>().enabled);
        PlayerPrefs.SetInt("coin", 10000);
        ui.SendMessage("unlockboost2", icon);
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.True(Find("x4_btn").GetComponent<tk2dButton>().enabled);

        Player.Tap(Find("x2_btn"));
        // LockPower2x disables the 2x button and shows its child 0 at scale 0.25.
        ui.SendMessage("LockPower2x");
        Assert.False(Find("x2_btn").GetComponent<tk2dButton>().enabled);
        Assert.Equal(0.25f, Child("x2_btn", 0).transform.localScale.x);

        // The PowerX offer sits at x 20.07 after 60.5 s. Taking it moves the offer to 50.07 and
        // raises timeScale to 3 for the 4X sprite, otherwise 2. It also grows the power bar to 4,
        // and 30.5 s later both are back to 1 and 0.
        Player.Run(60.5f);
        var offer = Find("PowerX");
        Assert.Equal(20.07f, offer.transform.localPosition.x, 2);
        Find("PowerController").SendMessage("_powerX");
        Player.Run(0.6f);
        Assert.Equal(50.07f, offer.transform.localPosition.x, 2);
        Assert.Equal(offer.GetComponent<SpriteRenderer>().sprite.name == "4X" ? 3f : 2f, Time.timeScale);
        Assert.Equal(4f, Find("power").transform.localScale.x);
        Player.Run(30.5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Find("power").transform.localScale.x);

        // An active boost must not survive reopening the factory, so timeScale returns to 1.
        Find("PowerController").SendMessage("_powerX");
        Player.Run(0.1f);
        Assert.True(Time.timeScale > 1f);
        OpenFactory();
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Sound objects for SoundManager, whose on and off sprites are named so the icon state can be
    /// read back.
    /// </summary>
    static void SoundScene()
    {
        Add<AudioSource>("s_bg");
        Add<AudioSource>("s_click_ui");
        Add<Image>("icon", Make("SoundBtn"));
        var sound = Add<SoundManager>("SoundManager");
        sound.soundOn = new Sprite { name = "on" };
        sound.soundOff = new Sprite { name = "off" };
    }

    [Fact]
    public void F13_FactorySoundFollowsTheStoredStateAndMuteTogglesIt()
    {
        // A stored sound value of 0 (or unset) means music plays with the on icon. mute flips it
        // to 1, stops the music and swaps the icon, and reopening applies the stored value.
        Open(FactoryScene, SoundScene);
        var music = Find("s_bg").GetComponent<AudioSource>();
        var icon = Child("SoundBtn", 0).GetComponent<Image>();
        Assert.True(music.isPlaying);
        Assert.Equal("on", icon.overrideSprite.name);

        Find("SoundManager").SendMessage("mute");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.False(music.isPlaying);
        Assert.Equal("off", icon.overrideSprite.name);

        Open(FactoryScene, SoundScene);
        Assert.False(Find("s_bg").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("off", Child("SoundBtn", 0).GetComponent<Image>().overrideSprite.name);
        Find("SoundManager").SendMessage("mute");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(Find("s_bg").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("on", Child("SoundBtn", 0).GetComponent<Image>().overrideSprite.name);
    }

    [Fact]
    public void F15_MiniGameRecordsTheFactoryTurnsTheScoreIntoCoinsAndBringsThemBackOnce()
    {
        OpenFactory();
        // Registers a builder for the mini-game's main scene, with the score texts, a back button
        // and Level/GameField.
        Player.AddScene("main", () =>
        {
            var values = Add<GetValues>("GetValues");
            values.score = Add<Text>("score").gameObject;
            values.ScoreToCoin = Add<Text>("ScoreToCoin").gameObject;
            Add<BoxCollider>("back").gameObject.AddComponent<LoadIceCreamFactory>();
            Make("GameField", Make("Level"));
        });
        // AddScore starts at 40 so the test can show that MiniGame clears it before leaving.
        LoadIceCreamFactory.AddScore = 40;
        // Keeping s_bg across the load lets the test see that the mini-game stops the factory
        // music.
        Object.DontDestroyOnLoad(Find("s_bg"));
        Find("s_bg").GetComponent<AudioSource>().Play();
        Find("UIManager").SendMessage("MiniGame");
        Assert.Equal(0, LoadIceCreamFactory.AddScore);
        Assert.Equal(FactoryScene, GameManager2.Instance.CurrIceCreamSceneName);
        Player.Run(0.1f);
        Assert.Equal("main", Scene);
        Assert.Equal(-3f, Find("Level/GameField").transform.localPosition.x);
        Assert.False(Find("s_bg").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("0", Find("ScoreToCoin").GetComponent<Text>().text);
        // Coins are half the score rounded down: 7 gives 3 and 250 gives 125. The coin label and
        // coins_total_revenue are refreshed about once per second.
        Find("score").GetComponent<Text>().text = "7";
        Player.Run(1.05f);
        Assert.Equal("3", Find("ScoreToCoin").GetComponent<Text>().text);
        Assert.Equal(3, GameManager2.Instance.coins_total_revenue);
        Find("score").GetComponent<Text>().text = "250";
        Player.Run(1f);
        Assert.Equal("125", Find("ScoreToCoin").GetComponent<Text>().text);

        // Going back adds the 125 earned coins once; a second trip with no new score adds nothing.
        int coin = PlayerPrefs.GetInt("coin");
        Player.Tap(Find("back"));
        Player.Run(0.1f);
        Assert.Equal(FactoryScene, Scene);
        Assert.Equal(coin + 125, PlayerPrefs.GetInt("coin"));
        Find("UIManager").SendMessage("MiniGame");
        Player.Run(0.1f);
        Player.Tap(Find("back"));
        Player.Run(0.1f);
        Assert.Equal(FactoryScene, Scene);
        Assert.Equal(coin + 125, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void F20_DragPansTheCameraPinchZoomsItIntoAnotherBandOnlyWhileEnabled()
    {
        // Touches the given fingers at their start points for one 1/30 s frame, then at their end
        // points for another, then lifts them all.
        void Gesture(params (float x0, float y0, float x1, float y1)[] fingers)
        {
            Player.Touch(fingers.Select(f => new Vector2(f.x0, f.y0)).ToArray());
            Player.Run(1 / 30f);
            Player.Touch(fingers.Select(f => new Vector2(f.x1, f.y1)).ToArray());
            Player.Run(1 / 30f);
            Player.Touch();
        }
        OpenFactory();
        var camera = Find("Camera").GetComponent<Camera>();
        // Records the world point under the screen centre before a one-finger drag.
        var under = camera.ScreenToWorldPoint(new Vector3(400, 240));
        Gesture((400, 240, 300, 140));
        var moved = camera.ScreenToWorldPoint(new Vector3(300, 140));
        // After the drag the same world point is under the finger's new position, so the camera
        // pans with the finger.
        Assert.Equal(under.x, moved.x, 3);
        Assert.Equal(under.y, moved.y, 3);
        Assert.NotEqual(0f, camera.transform.position.x);

        Player.Run(1f);
        Assert.Equal(0.008f, Find("InGameCanvas").transform.localScale.x);
        // Spreading two fingers from 100 to 200 pixels apart sets the camera size to 10, and the
        // canvas scale becomes 0.006 a second later.
        Gesture((350, 240, 300, 240), (450, 240, 500, 240));
        Assert.Equal(10f, camera.orthographicSize);
        Player.Run(1f);
        Assert.Equal(0.006f, Find("InGameCanvas").transform.localScale.x);

        // With the zoom/pan component disabled, neither a one-finger drag nor a pinch changes the
        // camera.
        camera.GetComponent<ZoomAndPaneManager>().enabled = false;
        var at = camera.transform.position;
        Gesture((400, 240, 450, 240));
        Gesture((400, 240, 450, 240), (600, 240, 500, 240));
        Assert.Equal(10f, camera.orthographicSize);
        Assert.Equal(at.x, camera.transform.position.x);
        // Tapping a machine and closing its picker turns the zoom/pan component back on.
        Player.Tap(Find("start_machine0"));
        Find("UIManager").SendMessage("CloseScroller");
        Assert.True(camera.GetComponent<ZoomAndPaneManager>().enabled);
    }

    [Fact]
    public void TruckCapacityFollowsEachSkin()
    {
        // Capacity of skin truck_k is at index k - 1.
        int[] capacity = { 10, 15, 20, 35, 40, 45, 50, 65, 70, 75, 100, 105, 120, 25 };
        OpenFactory();
        for (int k = 1; k <= 14; k++)
        {
            Find("truck0").GetComponent<SpriteRenderer>().sprite = new Sprite { name = "truck_" + k };
            Player.Run(1f);
            int c = capacity[k - 1];
            // The expected payout is c*50 + c + 300; for truck_14, c = 25 gives "25 |1575".
            Assert.Equal(c + " |" + (c * 50 + c + 300), Find("left0").GetComponent<tk2dTextMesh>().text);
        }
    }

    [Fact]
    public void TruckSkinsAndUnitsAreKeptPerFactory()
    {
        PlayerPrefs.SetInt("coin", 5000);
        PlayerPrefs.SetInt("truck_2", 1);
        // The stored unit keys take the factory scene's suffix, here Factory_2, so changes made
        // here must not show in Factory_5.
        Open("3_GamePlay_Factory_2", BuildFactoryScene);
        var ui = Find("UIManager");
        Player.Tap(Find("truck0"));
        Player.Press(Child("t_content", 1), ui, "ChangeTruckMachine");
        Player.Tap(Find("unlock_1"));
        ui.SendMessage("UnlockUnit");
        Assert.Equal("truck/truck_2", PlayerPrefs.GetString("unit_0Factory_2"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock_1Factory_2"));

        Open("3_GamePlay_Factory_5", BuildFactoryScene);
        Assert.Equal("truck_1", Find("truck0").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(Find("body1"));
        Open("3_GamePlay_Factory_2", BuildFactoryScene);
        Assert.Equal("truck_2", Find("truck0").GetComponent<SpriteRenderer>().sprite.name);
        Assert.NotNull(Find("body1"));
    }

    [Fact]
    public void ZoomBandsKeepTheLastScaleAtTheirEdges()
    {
        OpenFactory();
        var camera = Find("Camera").GetComponent<Camera>();
        // The pairs run in order, and sizes 14 and 9 keep the scale set by the step before: 14
        // stays at 0.006 after 12, and 9 stays at 0.011 after 14.5.
        foreach (var (size, scale) in new[] { (12f, 0.006f), (14f, 0.006f), (14.5f, 0.011f), (9f, 0.011f), (12.5f, 0.008f) })
        {
            camera.orthographicSize = size;
            Player.Run(1f);
            Assert.Equal(scale, Find("InGameCanvas").transform.localScale.x);
        }
    }

    [Fact]
    public void MilestonePopsOnceWhenSeveralAreCrossedAtOnce()
    {
        // With 35000 coins and check at 1, several milestones are crossed at once. The panel pops
        // a single time, with check jumping to 4, and reaching 40000 later pops it once more with
        // check 5.
        PlayerPrefs.SetInt("coin", 35000);
        PlayerPrefs.SetInt("check", 1);
        OpenFactory();
        Player.Run(4.1f);
        Assert.True(Shown("ind_mile_panel"));
        Assert.Equal(4, PlayerPrefs.GetInt("check"));
        Find("UIManager").SendMessage("CloseIndicator");
        Player.Run(1f);
        Assert.False(Shown("ind_mile_panel"));
        PlayerPrefs.SetInt("coin", 40000);
        Player.Run(1f);
        Assert.True(Shown("ind_mile_panel"));
        Assert.Equal(5, PlayerPrefs.GetInt("check"));
    }

    [Fact]
    public void PurchasesGoThroughAtExactlyThePrice()
    {
        OpenFactory();
        var ui = Find("UIManager");
        PlayerPrefs.SetInt("coin", 2000);
        Player.Press(Child("start_machine_content", 1), ui, "UnlockMe");
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("start_machine_2"));

        PlayerPrefs.SetInt("coin", 1000);
        Player.Tap(Find("unlock_1"));
        ui.SendMessage("UnlockUnit");
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));

        PlayerPrefs.SetInt("coin", 4999);
        ui.SendMessage("unlockboost1", Find("power_icon"));
        Assert.Equal(0, PlayerPrefs.GetInt("x2"));
        PlayerPrefs.SetInt("coin", 5000);
        ui.SendMessage("unlockboost1", Find("power_icon"));
        Assert.Equal(1, PlayerPrefs.GetInt("x2"));
        PlayerPrefs.SetInt("coin", 5000);
        ui.SendMessage("unlockboost1", Find("power_icon"));
        Assert.Equal(5000, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void StoredSoundIsAppliedOnlyInFactoryScenes()
    {
        // A stored muted state is ignored outside factory scenes: the selection scene keeps music
        // playing and sets no icon sprite.
        PlayerPrefs.SetInt("sound", 1);
        Open("2_selection", SoundScene);
        Find("s_bg").GetComponent<AudioSource>().Play();
        Player.Run(0.1f);
        Assert.True(Find("s_bg").GetComponent<AudioSource>().isPlaying);
        Assert.Null(Child("SoundBtn", 0).GetComponent<Image>().overrideSprite);
    }
}
