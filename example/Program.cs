// The start: does the host's part that Unity would do. It registers the scenes it visits in build
// order, each building just the objects that its scripts look up, then plays them through.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// New objects sit at the origin, so setting the parent through Transform.parent, which keeps
    /// world position, leaves the child at the origin too.
    /// </summary>
    static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    static void Main()
    {
        // Scenes get build indices in registration order, so 0_mainMenu is 0, 1_loading is 1 and
        // 2_selection is 2; each lambda runs only when its scene loads, after the last scene's
        // objects are destroyed.
        Player.AddScene("0_mainMenu", () =>
        {
            Make("Helper").AddComponent<Helper>();
            Make("s_bg").AddComponent<AudioSource>();
            Make("s_click_ui").AddComponent<AudioSource>();
            Make("packing_machine").AddComponent<SpriteRenderer>();
            Make("packing_machine_back").AddComponent<SpriteRenderer>();
            Make("play").AddComponent<tk2dButton>();
            Make("MainMenu").AddComponent<MainMenu>();
        });
        Player.AddScene("1_loading", () =>
        {
            Make("DepthMask");
            Make("Loading").AddComponent<Loading>();
        });
        Player.AddScene("2_selection", () =>
        {
            Make("Helper").AddComponent<Helper>();
            Make("c_text").AddComponent<tk2dTextMesh>();
            // Builds location2 to location5, each tinted half grey with its button and shine
            // effect switched off, and each with a child loc2 to loc5 that Find can reach by a
            // path such as location2/loc2.
            for (int i = 2; i <= 5; i++)
            {
                var location = Make("location" + i);
                location.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
                location.AddComponent<tk2dButton>().enabled = false;
                location.AddComponent<_2dxFX_Shiny_Reflect>().enabled = false;
                Make("loc" + i, location.transform);
            }
            for (int i = 1; i <= 5; i++) Make("factory" + i).AddComponent<BoxCollider>();
            // The panel starts at zero scale; the checks after each run treat an x scale of 1 as
            // open.
            Make("reward_panel").transform.localScale = Vector3.zero;
            Make("claim").AddComponent<tk2dButton>();
            Make("s_click_ui").AddComponent<AudioSource>();
            Make("s_coin").AddComponent<AudioSource>();
            Make("p_coin").AddComponent<ParticleSystem>();
            Make("SelectionManager").AddComponent<SelectionManager>();
        });

        // This only queues index 0; the menu is built at the start of the first frame that
        // Player.Run steps.
        SceneManager.LoadSceneAsync(0);
        for (int second = 1; second <= 3; second++)
        {
            Player.Run(1.05f);
            Console.WriteLine("[menu] packing machine: " + GameObject.Find("packing_machine").GetComponent<SpriteRenderer>().sprite.name);
        }
        Console.WriteLine("[menu] music playing: " + GameObject.Find("s_bg").GetComponent<AudioSource>().isPlaying);

        // The press is dropped while the play button's tk2dButton is disabled; otherwise Loading
        // is sent to MainMenu's object.
        Player.Press(GameObject.Find("play"), GameObject.Find("MainMenu"), "Loading");
        // The active scene's name is printed 0.5 s and again 5 s after the press.
        Player.Run(0.5f);
        Console.WriteLine("[scene] " + SceneManager.GetActiveScene().name);
        Player.Run(4.5f);
        Console.WriteLine("[scene] " + SceneManager.GetActiveScene().name);
        Player.Run(1f);
        Console.WriteLine("[selection] reward panel open: " + (GameObject.Find("reward_panel").transform.localScale.x == 1f));
        Console.WriteLine("[selection] coins: " + GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text);

        // Claims through SelectionManager's RewardClaim, then prints the panel state and coins
        // again to show what the claim changed.
        Player.Press(GameObject.Find("claim"), GameObject.Find("SelectionManager"), "RewardClaim");
        Player.Run(3f);
        Console.WriteLine("[selection] reward panel open: " + (GameObject.Find("reward_panel").transform.localScale.x == 1f));
        Console.WriteLine("[selection] coins: " + GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text);
    }
}
