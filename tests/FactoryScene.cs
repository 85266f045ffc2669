// A factory scene with the objects that UIManager, the units, the trucks and the power-ups look up.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public abstract class FactoryTest : GameTest
{
    /// <summary>
    /// Scene name that OpenFactory registers with BuildFactoryScene; any other scene names passed
    /// to OpenFactory get empty builders.
    /// </summary>
    public const string FactoryScene = "3_GamePlay_Factory_1";

    /// <summary>
    /// Adds one component and returns the same object, so calls nest and the innermost runs first:
    /// With&lt;tk2dButton&gt;(With&lt;BoxCollider&gt;(With&lt;GetGameObject&gt;(go))) adds
    /// GetGameObject, then BoxCollider, then tk2dButton.
    /// </summary>
    protected static GameObject With<T>(GameObject go) where T : Component, new()
    {
        go.AddComponent<T>();
        return go;
    }

    // A tappable thing: its tap records it in GetGameObject, its button sends the message.
    protected static GameObject Tappable(string name, GameObject parent)
    {
        var go = With<tk2dButton>(With<BoxCollider>(With<GetGameObject>(Make(name, parent))));
        // The sprite is named after the object; callers that need another name replace it, as Unit
        // does for the truck (truck_1).
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return go;
    }

    // Entries of a list: a sprite that names the skin, a button, and child 0 (a label or a lock).
    protected static void Entries(string name, GameObject parent, string[] skins, bool label)
    {
        // Each skin becomes a child of the list in order, so with skins from Skins (which count
        // from 1) child k holds skin k+1.
        var list = Make(name, parent);
        foreach (var skin in skins)
        {
            var entry = Make(skin, list);
            entry.AddComponent<Image>().sprite = new Sprite { name = skin };
            // Entry buttons are enabled only in labelled lists; the unlabelled scroll lists start
            // with every entry button disabled.
            entry.AddComponent<Button>().enabled = label;
            var child = Make("mark", entry);
            // "mark" is always child 0 of an entry; only labelled lists give it a Text, otherwise
            // it stays a bare object.
            if (label) child.AddComponent<Text>();
        }
    }

    // unit_i: body (active once bought) with the coin pile, the machines and, in lane, the truck;
    // its buy button unlock_i carries the price.
    static void Unit(int i, GameObject units)
    {
        var unit = Make("unit_" + i, units);
        var body = Make("body" + i, unit);
        var pile = With<BoxCollider>(With<coinController>(Make("pile" + i, body)));
        // heap, label and flying become children 0 to 2 of the pile, and the particle object
        // p_pile becomes child 3.
        foreach (var part in new[] { "heap", "label", "flying" }) Make(part + i, pile);
        With<ParticleSystem>(Make("p_pile" + i, pile));
        var back = Tappable("start_machine" + i, body);
        Make("back", back).AddComponent<SpriteRenderer>();
        foreach (var machine in new[] { "filling_machine", "packing_machine", "belt" }) Make("back", Tappable(machine + i, body)).AddComponent<SpriteRenderer>();
        var lane = Make("lane" + i, body);
        // The four stops are created before the truck, so the truck is child 4 of the lane.
        for (int k = 0; k < 4; k++) Make("stop" + k, lane);
        var truck = Tappable("truck" + i, lane);
        truck.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "truck_1" };
        var bars = Make("bars" + i, truck);
        // The bar starts at zero width on x.
        Make("bar" + i, bars).transform.localScale = new Vector3(0, 1, 1);
        Make("left" + i, bars).AddComponent<tk2dTextMesh>();
        var sensor = With<BoxCollider>(With<GetTruckInfo>(Make("sensor" + i, truck)));
        sensor.tag = "packet";
        // Only unit 0 starts bought; later units keep their body inactive.
        body.SetActive(i == 0);
        // Only units after the first get an unlock button, whose price text is "1000".
        if (i > 0) Make("price", Tappable("unlock_" + i, unit)).AddComponent<tk2dTextMesh>().text = "1000";
    }

    /// <summary>
    /// UIManager is added last, so every object built above exists by the time it is created.
    /// </summary>
    public static void BuildFactoryScene()
    {
        Add<Helper>("Helper");
        foreach (var s in new[] { "s_bg", "s_click_ui", "s_coin", "s_coinbell", "s_coin_drop", "s_winner", "s_truck_go", "s_done", "s_up" })
            Add<AudioSource>(s);
        foreach (var p in new[] { "p_coin_mile", "hit_" }) Add<ParticleSystem>(p);
        var root = Make("Factory_1");
        var units = Make("UnitController", root);
        // Builds unit_0, which is open, and unit_1, which is locked behind its price.
        for (int i = 0; i < 2; i++) Unit(i, units);
        Add<ScrollRect>("Panel_", Make("Canvas", root));
        var cam = With<ZoomAndPaneManager>(With<Camera>(Make("Camera")));
        cam.tag = "MainCamera";
        cam.GetComponent<Camera>().orthographicSize = 13;
        foreach (var name in new[] { "InGameCanvas", "coin_reciever", "top_bar", "panel_btn" }) Make(name);
        Add<BoxCollider>("mini");
        Add<Text>("coin_text");
        Add<Text>("milestone_text");
        foreach (var name in new[] { "ind_panel", "ind_mile_panel", "setting", "purchase_item", "purchase_done", "purchase_feedback", "purchase_already",
                                     "truck_scroll", "start_machine_scroll", "filling_machine_scroll", "packing_machine_scroll" })
            Make(name).transform.localScale = Vector3.zero;
        var store = Make("parent_container");
        foreach (var name in new[] { "title", "tabs", "close", "truck_parent", "packing_machine_parent", "start_machine_parent", "filling_machine_parent", "buy_coin_parent" })
            Make(name, store);
        // Skins("truck", 3) yields truck_1, truck_2, truck_3.
        string[] Skins(string kind, int n) => Enumerable.Range(1, n).Select(k => kind + "_" + k).ToArray();
        // Store lists are labelled, with 14 truck skins and 6 of each machine; the scroll lists
        // below hold 3 unlabelled entries each.
        Entries("truck_content", Find("truck_parent"), Skins("truck", 14), true);
        foreach (var kind in new[] { "filling_machine", "start_machine", "packing_machine" })
            Entries(kind + "_content", Find(kind + "_parent"), Skins(kind, 6), true);
        Entries("t_content", Find("truck_scroll"), Skins("truck", 3), false);
        Entries("fm_content", Find("filling_machine_scroll"), Skins("filling_machine", 3), false);
        Entries("sm_content", Find("start_machine_scroll"), Skins("start_machine", 3), false);
        Entries("pm_content", Find("packing_machine_scroll"), Skins("packing_machine", 3), false);
        var power = Tappable("power_icon", null);
        foreach (var x in new[] { "x2_btn", "x4_btn" })
        {
            var button = Tappable(x, power);
            // Both multiplier buttons start disabled, each with a "lock" child.
            button.GetComponent<tk2dButton>().enabled = false;
            Make("lock", button);
        }
        Add<SpriteRenderer>("PowerX");
        Make("power");
        // xxx holds two sprites in order: 2X at index 0, 4X at index 1.
        Add<PowerController>("PowerController").xxx = new[] { new Sprite { name = "2X" }, new Sprite { name = "4X" } };
        Add<scroll_active>("scroll_active");
        Add<UIManager>("UIManager");
    }

    protected static void OpenFactory(params string[] others) => Open(FactoryScene, BuildFactoryScene, others);

    /// <summary>
    /// Walks down from the named object one child index at a time; Child("truck_content", 0, 0) is
    /// the mark of the truck_1 entry.
    /// </summary>
    protected static GameObject Child(string name, params int[] path)
    {
        var t = Find(name).transform;
        foreach (var i in path) t = t.GetChild(i);
        return t.gameObject;
    }
}
