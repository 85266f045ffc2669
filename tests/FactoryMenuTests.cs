/*
 * Covers the screens before a factory: the main menu, the loading screen, location selection with
 * its daily reward, and the drag-to-place design intro. Each test builds a scene from the named
 * objects its manager looks up, opens it together with the scene names it may move to, then sends
 * messages and advances time with Player.Run. The static GetName fields carry the chosen
 * destination from one scene to the next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FactoryMenuTests : GameTest
{
    static void MainMenuScene()
    {
        Add<Helper>("Helper");
        Add<AudioSource>("s_bg");
        Add<AudioSource>("s_click_ui");
        Add<SpriteRenderer>("packing_machine");
        Add<SpriteRenderer>("packing_machine_back");
        Add<MainMenu>("MainMenu");
    }

    [Fact]
    public void F1_MainMenuPlaysMusicChangesMachineLoadsAndMutes()
    {
        Open("0_mainMenu", MainMenuScene, "1_loading");
        var menu = Find("MainMenu");
        var music = Find("s_bg").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);

        // Once a second the menu shows packing_machine_1 to _6 with the matching _back sprite. The
        // choice can repeat, so the test only requires that three samples are not all the same.
        string[] seen = new string[3];
        for (int i = 0; i < 3; i++)
        {
            Player.Run(1f);
            var front = Find("packing_machine").GetComponent<SpriteRenderer>().sprite.name;
            Assert.Matches("^packing_machine_[1-6]$", front);
            Assert.Equal(front + "_back", Find("packing_machine_back").GetComponent<SpriteRenderer>().sprite.name);
            seen[i] = front;
        }
        Assert.True(seen[0] != seen[1] || seen[1] != seen[2]);

        // Mute stores 1, and the music is checked as stopped only after 2.1 s. A second Mute
        // stores 0 and plays it again.
        menu.SendMessage("Mute");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Player.Run(2.1f);
        Assert.False(music.isPlaying);
        menu.SendMessage("Mute");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(music.isPlaying);

        // A stored 2 is neither state: Mute leaves it and the music alone.
        PlayerPrefs.SetInt("sound", 2);
        menu.SendMessage("Mute");
        Assert.Equal(2, PlayerPrefs.GetInt("sound"));
        Assert.True(music.isPlaying);

        menu.SendMessage("policy");
        menu.SendMessage("rate");
        menu.SendMessage("more");
        var helper = Find("Helper").GetComponent<Helper>();
        Assert.Equal(new[] { helper.PolicyLink, helper.RateLink, helper.MoreGameLink }, Player.OpenedUrls);

        // Loading plays the click sound and moves to 1_loading, with the same music object still
        // playing.
        menu.SendMessage("Loading");
        Assert.True(Find("s_click_ui").GetComponent<AudioSource>().isPlaying);
        Player.Run(0.1f);
        Assert.Equal("1_loading", Scene);
        Assert.True(music.isPlaying);
        Assert.Same(music.gameObject, Find("s_bg"));
        // Coming back to the main menu must leave exactly one s_bg, the original one.
        SceneManager.LoadSceneAsync("0_mainMenu");
        Player.Run(0.1f);
        Assert.Same(music, Assert.Single(Object.FindObjectsOfType<AudioSource>(), a => a.name == "s_bg"));
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void F2_LoadingSlidesTheMaskAndOpensTheChosenSceneElseTheSelection()
    {
        void LoadingScene()
        {
            Make("DepthMask");
            Add<Loading>("Loading");
        }
        // The loading screen goes to the scene named in _currentObj.
        GetName._currentObj = "3_GamePlay_Factory_2";
        Open("1_loading", LoadingScene, "2_selection", "3_GamePlay_Factory_2");
        // At 3.9 s it is still loading, with the mask between x 2.9 and 3.15. By 4.1 s the target
        // scene is open.
        Player.Run(3.9f);
        Assert.Equal("1_loading", Scene);
        Assert.InRange(Find("DepthMask").transform.position.x, 2.9f, 3.15f);
        Player.Run(0.2f);
        Assert.Equal("3_GamePlay_Factory_2", Scene);

        // An empty name sends the loading screen to the selection scene.
        GetName._currentObj = "";
        SceneManager.LoadSceneAsync("1_loading");
        Player.Run(4.2f);
        Assert.Equal("2_selection", Scene);
    }

    /// <summary>
    /// Locations 2 to 5 start grey, with their button and shine disabled and a loc child each. The
    /// five factory colliders and a hidden reward panel complete the scene.
    /// </summary>
    internal static void SelectionScene()
    {
        Add<Helper>("Helper");
        Add<tk2dTextMesh>("c_text");
        for (int i = 2; i <= 5; i++)
        {
            var location = Make("location" + i);
            location.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
            location.AddComponent<tk2dButton>().enabled = false;
            location.AddComponent<_2dxFX_Shiny_Reflect>().enabled = false;
            Make("loc" + i, location);
        }
        for (int i = 1; i <= 5; i++) Add<BoxCollider>("factory" + i);
        Make("reward_panel").transform.localScale = Vector3.zero;
        Add<AudioSource>("s_click_ui");
        Add<AudioSource>("s_coin");
        Add<ParticleSystem>("p_coin");
        Add<SelectionManager>("SelectionManager");
    }

    static void OpenSelection() => Open("2_selection", SelectionScene, "0_mainMenu", "1_loading");

    [Fact]
    public void F3_SelectionShowsBoughtLocationsBuysOthersAndOpensFactories()
    {
        PlayerPrefs.SetInt("coin", 70000);
        PlayerPrefs.SetInt("loc3", 1);
        // An owned location shows with its loc child scaled to 0 and its button and shine enabled.
        OpenSelection();
        var manager = Find("SelectionManager");
        Assert.Equal("70000", Find("c_text").GetComponent<tk2dTextMesh>().text);
        Assert.Equal(0f, Find("loc3").transform.localScale.x);
        Assert.True(Find("location3").GetComponent<tk2dButton>().enabled);
        Assert.True(Find("location3").GetComponent<_2dxFX_Shiny_Reflect>().enabled);
        Assert.False(Find("location2").GetComponent<tk2dButton>().enabled);

        // Location 4 costs 150000, so 70000 is refused. Location 2 costs 50000: 70000 - 50000 =
        // 20000, after which its colour turns full and its loc child is hidden by 0.7 s.
        manager.SendMessage("loc4");
        Assert.Equal(70000, PlayerPrefs.GetInt("coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("loc4"));
        manager.SendMessage("loc2");
        Assert.Equal(20000, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("loc2"));
        Assert.Equal("20000", Find("c_text").GetComponent<tk2dTextMesh>().text);
        Assert.True(Find("location2").GetComponent<tk2dButton>().enabled);
        Assert.Equal(1f, Find("location2").GetComponent<SpriteRenderer>().color.r);
        Player.Run(0.7f);
        Assert.Equal(0f, Find("loc2").transform.localScale.x);

        // The first factory1 choice routes through the design intro via 1_loading, with
        // _currentObj2 holding the factory to open afterwards.
        manager.SendMessage("factory1");
        Assert.Equal("3_0_DesignGamePlay", GetName._currentObj);
        Assert.Equal("3_GamePlay_Factory_1", GetName._currentObj2);
        Player.Run(0.1f);
        Assert.Equal("1_loading", Scene);

        OpenSelection();
        // On the second choice _currentObj names the factory itself instead of the intro.
        Find("SelectionManager").SendMessage("factory1");
        Assert.Equal("3_GamePlay_Factory_1", GetName._currentObj);
        Find("SelectionManager").SendMessage("home");
        Player.Run(0.1f);
        Assert.Equal("0_mainMenu", Scene);
    }

    [Fact]
    public void F4_DailyRewardOpensOnceADayAndClaimsCoins()
    {
        PlayerPrefs.SetInt("coin", 500);
        OpenSelection();
        // The daily reward panel shows within 0.6 s, and while it is up a factory press does not
        // set f3.
        Player.Run(0.6f);
        Assert.True(Shown("reward_panel"));
        Player.Press(Find("factory3"), Find("SelectionManager"), "factory3");
        Assert.Equal(0, PlayerPrefs.GetInt("f3"));

        // Claiming adds 100 coins. The label lags by up to 2.1 s, and factory3's collider stays
        // off until the panel closes by 2.6 s.
        Find("SelectionManager").SendMessage("RewardClaim");
        Assert.Equal(600, PlayerPrefs.GetInt("coin"));
        Player.Run(2.1f);
        Assert.Equal("600", Find("c_text").GetComponent<tk2dTextMesh>().text);
        Assert.False(Find("factory3").GetComponent<BoxCollider>().enabled);
        Player.Run(0.5f);
        Assert.Equal(0f, Find("reward_panel").transform.localScale.x);
        Assert.True(Find("factory3").GetComponent<BoxCollider>().enabled);

        Find("SelectionManager").SendMessage("GetOneKCoins");
        Assert.Equal("1600", Find("c_text").GetComponent<tk2dTextMesh>().text);

        // The factory opens with the indicator panel shown and the top bar hidden.
        Player.AddScene(FactoryTest.FactoryScene, FactoryTest.BuildFactoryScene);
        SceneManager.LoadSceneAsync(FactoryTest.FactoryScene);
        Player.Run(0.6f);
        Assert.True(Shown("ind_panel"));
        Assert.Equal(0f, Find("top_bar").transform.localScale.x);

        // A second opening on the same day does not show the reward panel.
        OpenSelection();
        Player.Run(0.6f);
        Assert.False(Shown("reward_panel"));
        Assert.True(Find("factory3").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void F5_DesignIntroEndsWhenFiveItemsAreDraggedIntoPlace()
    {
        PlayerPrefs.SetInt("coin", 300);
        // The intro reads _currentObj2 to know which factory to load once it is done.
        GetName._currentObj2 = "3_GamePlay_Factory_3";
        Open("3_0_DesignGamePlay", () =>
        {
            Add<Helper>("Helper");
            Add<UnityEngine.UI.Text>("coin_text");
            foreach (var s in new[] { "s1", "s2", "s3", "s4", "s5", "s_machine" }) Add<AudioSource>(s);
            Add<ParticleSystem>("task");
            Make("belt0");
            Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
            Find("Main Camera").transform.position = new Vector3(0, 0, -10);
            for (int i = 1; i <= 5; i++) Add<BoxCollider>("item" + i).transform.position = new Vector3(-3, -1, 2);
            Add<DragController>("DragController");
        }, "3_GamePlay_Factory_3");
        Assert.Equal("300", Find("coin_text").GetComponent<UnityEngine.UI.Text>().text);
        // Registers the five items as draggable; their sounds have all played after 1.5 s.
        for (int i = 1; i <= 5; i++) Helper.Instance.AddDrag("item" + i, 0.5f);
        Player.Run(1.5f);
        Assert.All(new[] { "s1", "s2", "s3", "s4", "s5" }, s => Assert.True(Find(s).GetComponent<AudioSource>().isPlaying));

        var item1 = Find("item1");
        // A 48 by 96 pixel drag moves item1 to world (1, 2) and keeps its z at 2.
        Player.Drag(item1, new Vector3(400, 240, 0), new Vector3(448, 336, 0));
        Assert.Equal(1f, item1.transform.position.x, 3);
        Assert.Equal(2f, item1.transform.position.y, 3);
        Assert.Equal(2f, item1.transform.position.z);
        // After the second drag of item1 the placed-item counter reads 1.
        Player.Drag(item1, new Vector3(400, 240, 0));
        Assert.Equal(1, Find("DragController").GetComponent<DragController>().counter);

        // Placing the other four starts the task particles and machine sound and hides the belt.
        // The factory loads between 1.9 and 2.1 s later.
        for (int i = 2; i <= 5; i++) Player.Drag(Find("item" + i), new Vector3(300 + 20 * i, 200, 0));
        Player.Run(0.1f);
        Assert.True(Find("task").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Find("s_machine").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, Find("belt0").transform.localScale.x);
        Player.Run(1.8f);
        Assert.Equal("3_0_DesignGamePlay", Scene);
        Player.Run(0.2f);
        Assert.Equal("3_GamePlay_Factory_3", Scene);
    }

    [Fact]
    public void LocationsSellAtExactlyTheirPriceAndNotACoinLess()
    {
        // Prices of locations 2 to 5 in order; one coin short is refused, and the exact price
        // leaves 0.
        int[] prices = { 50000, 100000, 150000, 200000 };
        OpenSelection();
        for (int i = 2; i <= 5; i++)
        {
            PlayerPrefs.SetInt("coin", prices[i - 2] - 1);
            Find("SelectionManager").SendMessage("loc" + i);
            Assert.Equal(0, PlayerPrefs.GetInt("loc" + i));
            PlayerPrefs.SetInt("coin", prices[i - 2]);
            Find("SelectionManager").SendMessage("loc" + i);
            Assert.Equal(1, PlayerPrefs.GetInt("loc" + i));
            Assert.Equal(0, PlayerPrefs.GetInt("coin"));
            Assert.True(Find("location" + i).GetComponent<_2dxFX_Shiny_Reflect>().enabled);
        }
    }
}
