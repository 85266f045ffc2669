using UnityEngine;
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

        menu.SendMessage("Mute");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.False(music.isPlaying);
        menu.SendMessage("Mute");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(music.isPlaying);

        menu.SendMessage("policy");
        menu.SendMessage("rate");
        menu.SendMessage("more");
        var helper = Find("Helper").GetComponent<Helper>();
        Assert.Equal(new[] { helper.PolicyLink, helper.RateLink, helper.MoreGameLink }, Player.OpenedUrls);

        menu.SendMessage("Loading");
        Assert.True(Find("s_click_ui").GetComponent<AudioSource>().isPlaying);
        Player.Run(0.1f);
        Assert.Equal("1_loading", Scene);
        Assert.True(music.isPlaying);
        Assert.Same(music.gameObject, Find("s_bg"));
    }
}
