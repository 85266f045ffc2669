/*
 * Drives the UI of a factory gameplay scene: it fills shop price labels, restores purchased skins
 * and unlocked units, charges coins for purchases, and shows panels, scrollers and milestone
 * popups. All lasting state lives in PlayerPrefs: the "coin" balance, unlock flags keyed by sprite
 * names, and per-factory keys built from an object name plus a "Factory_N" suffix taken from the
 * active scene name. The four *Manager methods store a category in clickedname, and TopBarStore
 * later reads it to pick a store panel. Most handlers act on GetGameObject.go or on the object
 * EventSystem has selected, so they depend on which object the preceding click left there. Scene
 * objects are looked up by name with GameObject.Find on every use, and Unity's GameObject.Find
 * returns only active objects.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Holds "truck", "packing_machine", "start_machine" or "filling_machine" as set by the
    /// matching *Manager method; TopBarStore opens the store tab for it, and while it is still null
    /// the coin tab is opened.
    /// </summary>
    private string clickedname;
    /// <summary>
    /// The pending _startCount coroutine, kept so startCounting can stop it before starting a new
    /// one.
    /// </summary>
    private Coroutine _routine;
    public Sprite packing;
    public int BossterCounter = 1;
    public bool truckFlag;
    /// <summary>
    /// Six reskin prices shared by the filling, start and packing machine lists: entry i labels
    /// child i in each of the three content objects.
    /// </summary>
    public int[] machineReskinPrice = { 1000, 2000, 3000, 4000, 5000, 6000 };
    /// <summary>
    /// Fourteen truck prices; entry i becomes the label of child i under "truck_content", so that
    /// object needs at least 14 children.
    /// </summary>
    int[] truckPrice = { 500, 1000, 1500, 2000, 5000, 8000, 10000, 15000,20000, 25000, 30000, 35000, 40000, 45000 };
    private int sound = -1;

    /// <summary>
    /// Writes each price into the Text on the first child of the matching shop entry, then starts
    /// the repeating milestone check. These finds run in Awake, so the named content objects must
    /// be active when the scene loads.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < truckPrice.Length; i++)
        {
            // The label shows the number as plain text, and UnlockMe later parses this same text
            // back into the price it charges.
            GameObject.Find("truck_content").transform.GetChild(i).GetChild(0).GetComponent<Text>().text = truckPrice[i].ToString();
        }

        for (int i = 0; i < machineReskinPrice.Length; i++)
        {
            GameObject.Find("filling_machine_content").transform.GetChild(i).GetChild(0).GetComponent <Text>().text = machineReskinPrice[i].ToString();
            GameObject.Find("start_machine_content").transform.GetChild(i).GetChild(0).GetComponent<Text>().text = machineReskinPrice[i].ToString();
            GameObject.Find("packing_machine_content").transform.GetChild(i).GetChild(0).GetComponent<Text>().text = machineReskinPrice[i].ToString();
        }

        // CheckMileStone is called by name, first after 4 s and then once per second; renaming the
        // method silently stops the milestone popups.
        InvokeRepeating("CheckMileStone", 4.0f, 1.0f);
    }

    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("s_bg").GetComponent<AudioSource>().enabled = true;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // Revenue stored before this scene loaded is added to "coin" once and then reset to 0, so
        // a reload does not pay it again; the coin particle stops after 4 s.
        if (PlayerPrefs.GetInt("revenue") > 0)
        {
            print("----------" + PlayerPrefs.GetInt("revenue"));
            Helper.Instance.PlaySound("s_coin_drop", 0);
            Helper.Instance.PlaySound("s_winner", 1);
            Helper.Instance.PlayParticle("p_coin_mile", 0);
            Helper.Instance.StopParticle("p_coin_mile", 4);
            // This must run before coin_text is filled further down, or the label would show the
            // balance without the revenue.
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + PlayerPrefs.GetInt("revenue"));
            PlayerPrefs.SetInt("revenue", 0);
        }
        truckFlag = true;




        // Power-up icons start every session in the "shown" state; PowerUpIcon toggles this key
        // from here.
        PlayerPrefs.SetInt("power_up_btn", 1);
        // Rescales the in-world canvas every second to follow the camera zoom.
        InvokeRepeating("CheckScale", 1.0f, 1.0f);

        GameObject.Find("coin_text").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("coin");

        // Restores the store buttons for items already bought. CheckUnlockItem and CheckUnlockUnit
        // each play the click sound, so both also sound at scene start.
        CheckUnlockItem();
        CheckUnlockUnit();


        // Seeds the coin generators of unlocked units after a 1 s delay, which gives the unit
        // objects time to finish their own setup.
        StartCoroutine(CheckEarndCoin());


        // The flag is cleared first, so the indicator panel opens only once per request; the top
        // bar is hidden while the panel is open.
        if (GameManager2.Instance.dailyIndicator==true)
       {
            GameManager2.Instance.dailyIndicator = false;
            GameObject.Find("ind_panel").transform.DOScale(new Vector2(1f, 1f), 0.5f);
            Helper.Instance.SetScale("top_bar", 0, 0, 0, 0);
        }

        // The mini-game score is reset here as well as in MiniGame, so a score brought back from
        // the mini-game is not counted again.
        LoadIceCreamFactory.AddScore = 0;
    }


    /// <summary>
    /// Both handlers play the UI click and hand a link held by Helper.Instance to
    /// Application.OpenURL.
    /// </summary>
    public void more()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        print(Helper.Instance.MoreGameLink);
        print(Helper.Instance.RateLink);
        Application.OpenURL(Helper.Instance.MoreGameLink);

    }
    public void rate()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        Application.OpenURL(Helper.Instance.RateLink);

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Maps the camera's orthographic size to a canvas scale: 13 gives 0.008, 10 gives 0.006, 15
    /// gives 0.011. A size of exactly 14, or 9 and below, matches no branch, and the scale set by
    /// the previous call stays.
    /// </summary>
    void CheckScale()
    {
        if ((GameObject.Find("Camera").GetComponent<Camera>().orthographicSize < 14) && GameObject.Find("Camera").GetComponent<Camera>().orthographicSize > 12)
        {
            GameObject.Find("InGameCanvas").transform.localScale = new Vector2(0.008f, 0.008f);

        }
        else if ((GameObject.Find("Camera").GetComponent<Camera>().orthographicSize) <= 12 && (GameObject.Find("Camera").GetComponent<Camera>().orthographicSize) > 9)
        {
            GameObject.Find("InGameCanvas").transform.localScale = new Vector2(0.006f, 0.006f);

        }
        // A separate if rather than else-if; the ranges above never overlap it, so at most one
        // scale is applied per call.
        if ((GameObject.Find("Camera").GetComponent<Camera>().orthographicSize) > 14)
        {
            GameObject.Find("InGameCanvas").transform.localScale = new Vector2(0.011f, 0.011f);

        }
    }

    /// <summary>
    /// After 4 s it turns scrolling of "Panel_" back on and closes all four item scrollers.
    /// </summary>
    IEnumerator _startCount()
    {
        yield return new WaitForSeconds(4.0f);
        GameObject.Find("Panel_").GetComponent<ScrollRect>().enabled = true;

        Helper.Instance.SetScale("start_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("truck_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("filling_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("packing_machine_scroll", 0, 0, 0, 0);
    }
    public void startCounting()
    {
        // Stopping the earlier routine means every call restarts the 4 s wait instead of stacking
        // timers that would each close the scrollers.
        if (_routine != null)
            StopCoroutine(_routine);

        _routine = StartCoroutine(_startCount());


    }
    //############################################################Managers################################################################
    void TruckManager()
    {

        // Remembers the truck category for TopBarStore, then turns off the ScrollRect found at
        // child 1, child 0 of GetGameObject.go's root, so dragging does not scroll the view while
        // the picker is open; CloseScroller turns it back on.
        clickedname = "truck";
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        GameObject go = GetGameObject.go.transform.root.gameObject;
        print(go.name);
        go.transform.GetChild(1).GetChild(0).GetComponent<ScrollRect>().enabled = false;


        print("truck Manager");
        print(GetGameObject.go.transform.position);
        print(GetGameObject.go.name);

        // Exactly one of the four scrollers gets 1,1; the other three get 0,0, so only one picker
        // is ever open.
        Helper.Instance.SetScale("truck_scroll", 1, 1, 0, 0);
        Helper.Instance.SetScale("start_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("filling_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("packing_machine_scroll", 0, 0, 0, 0);
        // The truck picker sits 5 units left of and 2 units above the clicked object.
        GameObject.Find("truck_scroll").transform.position = new Vector2(GetGameObject.go.transform.position.x - 5, GetGameObject.go.transform.position.y + 2);
    }

    /// <summary>
    /// Same flow as the truck picker, for the packing machine; its scroller is placed 2 units above
    /// the object with no horizontal shift.
    /// </summary>
    void PackingMachineManager()
    {
        clickedname = "packing_machine";
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        GameObject go = GetGameObject.go.transform.root.gameObject;
        print(go.name);
        go.transform.GetChild(1).GetChild(0).GetComponent<ScrollRect>().enabled = false;
        print("packing machiner Manager");
        Helper.Instance.SetScale("packing_machine_scroll", 1, 1, 0, 0);
        Helper.Instance.SetScale("truck_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("start_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("filling_machine_scroll", 0, 0, 0, 0);
        GameObject.Find("packing_machine_scroll").transform.position = new Vector2(GetGameObject.go.transform.position.x, GetGameObject.go.transform.position.y + 2);


    }

    /// <summary>
    /// Same flow for the filling machine, also placed 2 units straight above the object.
    /// </summary>
    void FillingMachineManager()
    {
        clickedname = "filling_machine";
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        GameObject go = GetGameObject.go.transform.root.gameObject;
        print(go.name);
        go.transform.GetChild(1).GetChild(0).GetComponent<ScrollRect>().enabled = false;

        print(go.transform.GetChild(1).GetChild(0).name);
        print("filling machine Manager");
        Helper.Instance.SetScale("filling_machine_scroll", 1, 1, 0, 0);
        Helper.Instance.SetScale("truck_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("start_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("packing_machine_scroll", 0, 0, 0, 0);
        GameObject.Find("filling_machine_scroll").transform.position = new Vector2(GetGameObject.go.transform.position.x, GetGameObject.go.transform.position.y + 2);
    }

    /// <summary>
    /// Same flow for the start machine; its scroller is offset 3 units right and 3 units up.
    /// </summary>
    void StartMachineManager()
    {
        clickedname = "start_machine";
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        GameObject go = GetGameObject.go.transform.root.gameObject;
        print(go.name);
        go.transform.GetChild(1).GetChild(0).GetComponent<ScrollRect>().enabled = false;



        print("start machine Manager");

        Helper.Instance.SetScale("start_machine_scroll", 1, 1, 0, 0);
        Helper.Instance.SetScale("truck_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("filling_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("packing_machine_scroll", 0, 0, 0, 0);
        GameObject.Find("start_machine_scroll").transform.position = new Vector2(GetGameObject.go.transform.position.x + 3, GetGameObject.go.transform.position.y + 3);
    }

    void BoxManagers()
    {
        print("box Manager");

    }

    /// <summary>
    /// Closes every picker, turns on ZoomAndPaneManager on the camera, and turns scrolling back on
    /// at the same root child 1, child 0 path that the *Manager methods turned off.
    /// </summary>
    public void CloseScroller()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        print("close All scrollers");
        Helper.Instance.SetScale("start_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("truck_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("filling_machine_scroll", 0, 0, 0, 0);
        Helper.Instance.SetScale("packing_machine_scroll", 0, 0, 0, 0);

        GameObject.Find("Camera").GetComponent<ZoomAndPaneManager>().enabled = true;

        GameObject go = GetGameObject.go.transform.root.gameObject;
        print(go.name);
        go.transform.GetChild(1).GetChild(0).GetComponent<ScrollRect>().enabled = true;



    }

    /// <summary>
    /// Applies the skin of the selected button to GetGameObject.go. The button's sprite name serves
    /// as the Resources file name and also as the PlayerPrefs ownership key.
    /// </summary>
    public void ChangeStartMachine()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        // For example, a sprite named "m2" loads "_new_boxes_machine/m2" for the body and
        // "_new_boxes_machine/m2back" for child 0.
        string name = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite.name;

        
        GetGameObject.go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_new_boxes_machine/" + name);
        // This folder's back sprite takes the suffix "back" with no underscore, unlike the filling
        // and packing folders, so the asset names must follow that pattern.
        GetGameObject.go.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_new_boxes_machine/" + name + "back");
        PlayerPrefs.SetInt(name, 1);


        // Shows the button's child 0 and disables the Button. For owned items CheckUnlockItem does
        // the reverse, hiding child 0 and enabling the Button.
        EventSystem.current.currentSelectedGameObject.transform.GetChild(0).localScale = new Vector2(1, 1);
        EventSystem.current.currentSelectedGameObject.transform.GetComponent<Button>().enabled = false;
    }

    public void StartMachineLock()
    {
      


    }

    /// <summary>
    /// Same as ChangeStartMachine, but loads from "_icecream_filling_machine/", and the back sprite
    /// is named with "_back".
    /// </summary>
    public void ChangeFillingMachine()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        string name = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite.name;


        GetGameObject.go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_icecream_filling_machine/" + name);
        GetGameObject.go.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_icecream_filling_machine/" + name + "_back");
        PlayerPrefs.SetInt(name, 1);


        EventSystem.current.currentSelectedGameObject.transform.GetChild(0).localScale = new Vector2(1, 1);
        EventSystem.current.currentSelectedGameObject.transform.GetComponent<Button>().enabled = false;
    }


    public void FillingMachineLock()
    {

    }

    /// <summary>
    /// Same as ChangeStartMachine, but loads from "_packing_machine/" with a "_back" suffix for
    /// child 0.
    /// </summary>
    public void ChangePackingMachine()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        string name = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite.name;

        print("name " + name);
        GetGameObject.go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_packing_machine/" + name);
        GetGameObject.go.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("_packing_machine/" + name + "_back");
        PlayerPrefs.SetInt(name, 1);


        EventSystem.current.currentSelectedGameObject.transform.GetChild(0).localScale = new Vector2(1, 1);
        EventSystem.current.currentSelectedGameObject.transform.GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// Swaps the truck sprite, marks the skin owned, clears truck_flag on child 1's GetTruckInfo,
    /// and saves the chosen sprite path for the current factory.
    /// </summary>
    public void ChangeTruckMachine()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        string name = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite.name;

        GetGameObject.go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/" + name);

        PlayerPrefs.SetInt(name, 1);


        EventSystem.current.currentSelectedGameObject.transform.GetChild(0).localScale = new Vector2(1, 1);
        EventSystem.current.currentSelectedGameObject.transform.GetComponent<Button>().enabled = false;
        // Child 1 of GetGameObject.go must carry a GetTruckInfo component, or this line throws.
        GetGameObject.go.transform.GetChild(1).GetComponent<GetTruckInfo>().truck_flag = false;
        print("sasfnakjf" + GetGameObject.go.transform.parent.parent.parent.name);
        // The save key is the name of the object three parents up plus "Factory_1" to "Factory_5",
        // taken from the scene name. For example, a great-grandparent "lane2" in factory 3 stores
        // "truck/<name>" under "lane2Factory_3". Any other scene saves nothing.
        if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1")
        {
            PlayerPrefs.SetString(GetGameObject.go.transform.parent.parent.parent.name + "Factory_1", "truck/" + name);
        }
        if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2")
        {
            PlayerPrefs.SetString(GetGameObject.go.transform.parent.parent.parent.name + "Factory_2", "truck/" + name);
        }
        if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3")
        {
            PlayerPrefs.SetString(GetGameObject.go.transform.parent.parent.parent.name + "Factory_3", "truck/" + name);
        }
        if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4")
        {
            PlayerPrefs.SetString(GetGameObject.go.transform.parent.parent.parent.name + "Factory_4", "truck/" + name);
        }
        if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
        {
            PlayerPrefs.SetString(GetGameObject.go.transform.parent.parent.parent.name + "Factory_5", "truck/" + name);
        }


    }

    /// <summary>
    /// Shows the one child of parent_container whose name matches, together with panel_btn, and
    /// hides every other child from index 3 on. Children 0 to 2 are never touched. If no name
    /// matches, all children from index 3 are hidden.
    /// </summary>
    public void EnablePanels(string name)
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        for (int a = 3; a < GameObject.Find("parent_container").transform.childCount; a++)
        {
            if (name == GameObject.Find("parent_container").transform.GetChild(a).name)
            {
                Helper.Instance.SetScale(name, 1, 1, 0, 0);
                Helper.Instance.SetScale("panel_btn", 1, 1, 0, 0);
            }
            else
            {
                // Non-matching panels are hidden by setting their scale directly to zero, not
                // through Helper.Instance.SetScale.
                GameObject.Find("parent_container").transform.GetChild(a).localScale = new Vector2(0, 0);
            }
        }
    }


    /// <summary>
    /// Hides the whole store container.
    /// </summary>
    public void disbale_panel()
    {

        Helper.Instance.SetScale("parent_container", 0, 0, 0, 0);
    }
    /// <summary>
    /// Opens the store container, closes the purchase, setting and "already owned" dialogs, and
    /// then selects the tab.
    /// </summary>
    public void TopBarStore()
    {
        Helper.Instance.SetScale("parent_container", 1, 1, 0, 0);
        Helper.Instance.SetScale("purchase_item", 0, 0, 0, 0);
        Helper.Instance.SetScale("purchase_done", 0, 0, 0, 0);
        Helper.Instance.SetScale("purchase_feedback", 0, 0, 0, 0);
        Helper.Instance.SetScale("setting", 0, 0, 0, 0);
        Helper.Instance.SetScale("purchase_already", 0, 0, 0, 0);
        // Chooses the tab from the last category a *Manager method stored. Any other value,
        // including null before any picker has been opened, opens "buy_coin_parent".
        if (clickedname == "truck")
        {
            EnablePanels("truck_parent");
        }
        else if (clickedname == "packing_machine")
        {
            EnablePanels("packing_machine_parent");
        }
        else if (clickedname == "start_machine")
        {
            EnablePanels("start_machine_parent");
        }
        else if (clickedname == "filling_machine")
        {
            EnablePanels("filling_machine_parent");
        }
        else
        {
            EnablePanels("buy_coin_parent");
        }
    }


    /// <summary>
    /// Loads the "2_selection" scene asynchronously; this scene unloads once the load completes.
    /// </summary>
    public void TopHome()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();



        SceneManager.LoadSceneAsync("2_selection");


    }

    /// <summary>
    /// Only opens the settings panel; PurchaseItemDailogeClose and TopBarStore close it again.
    /// </summary>
    public void TopSetting()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        Helper.Instance.SetScale("setting", 1, 1, 0, 0);
    }




    /// <summary>
    /// Buys the item on the selected store button. The sprite name is its ownership key, where 0
    /// means not owned and 1 means owned. The price is the number in the button's child 0 Text that
    /// Awake wrote.
    /// </summary>
    public void UnlockMe()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        if (PlayerPrefs.GetInt(EventSystem.current.currentSelectedGameObject.transform.GetComponent<Image>().sprite.name) == 0)
        {
            // Int32.Parse throws a FormatException if the label is not a plain integer. For
            // example, with 3000 coins and a price of 2000, the balance becomes 1000 and
            // "purchase_done" is shown; with 1500 coins, "purchase_feedback" is shown instead.
            if (PlayerPrefs.GetInt("coin") >= System.Int32.Parse(EventSystem.current.currentSelectedGameObject.transform.GetChild(0).GetComponent<Text>().text))
            {
                PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - System.Int32.Parse(EventSystem.current.currentSelectedGameObject.transform.GetChild(0).GetComponent<Text>().text));
                GameObject.Find("coin_text").GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();
                PlayerPrefs.SetInt(EventSystem.current.currentSelectedGameObject.transform.GetComponent<Image>().sprite.name, 1);
                print(EventSystem.current.currentSelectedGameObject.transform.GetComponent<Image>().sprite.name + " ");
                Helper.Instance.SetScale("purchase_done", 1, 1, 0, 0);
            }
            else
            {
                Helper.Instance.SetScale("purchase_feedback", 1, 1, 0, 0);
            }
        }
        else
        {
            Helper.Instance.SetScale("purchase_already", 1, 1, 0, 0);
        }






        // Runs on every outcome, so the lists stay in step with PlayerPrefs after a successful
        // purchase.
        CheckUnlockItem();
    }

    /// <summary>
    /// Walks the truck, filling, start and packing content lists. Each button whose sprite-name key
    /// is 1 gets its Button enabled and its child 0 hidden, while entries that are not owned keep
    /// their current state.
    /// </summary>
    void CheckUnlockItem()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        for (int i = 0; i < GameObject.Find("t_content").transform.childCount; i++)
        {
            if (PlayerPrefs.GetInt(GameObject.Find("t_content").transform.GetChild(i).GetComponent<Image>().sprite.name) == 1)
            {

                GameObject.Find("t_content").transform.GetChild(i).GetComponent<Button>().enabled = true;
                GameObject.Find("t_content").transform.GetChild(i).GetChild(0).transform.localScale = new Vector2(0, 0);

            }
        }

        for (int i = 0; i < GameObject.Find("fm_content").transform.childCount; i++)
        {
            if (PlayerPrefs.GetInt(GameObject.Find("fm_content").transform.GetChild(i).GetComponent<Image>().sprite.name) == 1)
            {
                GameObject.Find("fm_content").transform.GetChild(i).GetComponent<Button>().enabled = true;
                GameObject.Find("fm_content").transform.GetChild(i).GetChild(0).transform.localScale = new Vector2(0, 0);
            }

        }

        for (int i = 0; i < GameObject.Find("sm_content").transform.childCount; i++)
        {
            if (PlayerPrefs.GetInt(GameObject.Find("sm_content").transform.GetChild(i).GetComponent<Image>().sprite.name) == 1)
            {

                GameObject.Find("sm_content").transform.GetChild(i).GetComponent<Button>().enabled = true;
                GameObject.Find("sm_content").transform.GetChild(i).GetChild(0).transform.localScale = new Vector2(0, 0);
            }

        }

        for (int i = 0; i < GameObject.Find("pm_content").transform.childCount; i++)
        {
            if (PlayerPrefs.GetInt(GameObject.Find("pm_content").transform.GetChild(i).GetComponent<Image>().sprite.name) == 1)
            {
                GameObject.Find("pm_content").transform.GetChild(i).GetComponent<Button>().enabled = true;
                GameObject.Find("pm_content").transform.GetChild(i).GetChild(0).transform.localScale = new Vector2(0, 0);
            }

        }
    }




    /// <summary>
    /// Opens the purchase prompt; PurchaseItemDailogeClose closes it together with every other
    /// store dialog.
    /// </summary>
    public void PurchaseItemDailoge()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        print("Purchase it form Store Dailoge");
        Helper.Instance.SetScale("purchase_item", 1, 1, 0, 0);
    }

    public void PurchaseItemDailogeClose()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        print("Purchase it form Store close");
        Helper.Instance.SetScale("purchase_item", 0, 0, 0, 0);
        Helper.Instance.SetScale("purchase_feedback", 0, 0, 0, 0);
        Helper.Instance.SetScale("purchase_done", 0, 0, 0, 0);
        Helper.Instance.SetScale("setting", 0, 0, 0, 0);
        Helper.Instance.SetScale("purchase_already", 0, 0, 0, 0);

    }


    public void SettingPanel()
    {

    }





    //#########Mini powers#################################
    void LockPower2x()
    {

        // Disables the tk2dButton on GetGameObject.go and shows its child 0 at quarter scale.
        // LockPower4x does the same.
        GetGameObject.go.GetComponent<tk2dButton>().enabled = false;
        GetGameObject.go.transform.GetChild(0).transform.localScale = new Vector2(0.25f, 0.25f);
    }

    void LockPower4x()
    {
        GetGameObject.go.GetComponent<tk2dButton>().enabled = false;
        GetGameObject.go.transform.GetChild(0).transform.localScale = new Vector2(0.25f, 0.25f);
    }

    /// <summary>
    /// Toggles "power_up_btn" between 1 and 0 and shows or hides children 0 and 1 of
    /// GetGameObject.go to match. Since Start sets the key to 1, the first tap hides them.
    /// </summary>
    void PowerUpIcon()
    {
        if (PlayerPrefs.GetInt("power_up_btn") == 0)
        {
            Helper.Instance.PlaySound("s_up", 0);
            PlayerPrefs.SetInt("power_up_btn", 1);
            GetGameObject.go.transform.GetChild(0).transform.localScale = new Vector2(1, 1);
            GetGameObject.go.transform.GetChild(1).transform.localScale = new Vector2(1, 1);
        }
        else
        {
            Helper.Instance.PlaySound("s_up", 0);
            PlayerPrefs.SetInt("power_up_btn", 0);
            GetGameObject.go.transform.GetChild(0).transform.localScale = new Vector2(0, 0);
            GetGameObject.go.transform.GetChild(1).transform.localScale = new Vector2(0, 0);

        }

        // Refreshes the lock state of the same object's two power-up children after each toggle.
        CheckPowerUps(GetGameObject.go);
    }

    void PurchasePower()
    {

    }

    /// <summary>
    /// Unlocks the x2 boost for 5000 coins, and only when "x2" is still 0. With too few coins or an
    /// owned boost, nothing happens and no message is shown.
    /// </summary>
    public void unlockboost1(GameObject go)
    {
        print("dhhf");
        if (PlayerPrefs.GetInt("x2") == 0 && PlayerPrefs.GetInt("coin") >= 5000)
        {

            PlayerPrefs.SetInt("x2", 1);
            print(GetGameObject.go.name);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 5000);
            GameObject.Find("coin_text").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("coin");
            // Refreshes the object passed in as go, not GetGameObject.go; the two can differ.
            CheckPowerUps(go);
        }
    }

    /// <summary>
    /// Unlocks the x4 boost for 10000 coins under the same rules; for example, 12000 coins leaves
    /// 2000.
    /// </summary>
    public void unlockboost2(GameObject go)
    {
        if (PlayerPrefs.GetInt("x4") == 0 && PlayerPrefs.GetInt("coin") >= 10000)
        {
            print("dhhf");

            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 10000);
            PlayerPrefs.SetInt("x4", 1);
            print(GetGameObject.go.name);
            GameObject.Find("coin_text").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("coin");
            CheckPowerUps(go);
        }

    }


    /// <summary>
    /// Child 0 follows key "x2" and child 1 follows key "x4". A value of 1 hides the lock overlay
    /// and enables the tk2dButton. Nothing here relocks them.
    /// </summary>
    void CheckPowerUps(GameObject go)
    {
        if (PlayerPrefs.GetInt("x2") == 1)
        {
            go.transform.GetChild(0).GetChild(0).transform.localScale = new Vector2(0, 0);

            go.transform.GetChild(0).GetComponent<tk2dButton>().enabled = true;
        }

        if (PlayerPrefs.GetInt("x4") == 1)
        {
            go.transform.GetChild(1).GetChild(0).transform.localScale = new Vector2(0, 0);

            go.transform.GetChild(1).GetComponent<tk2dButton>().enabled = true;
        }
    }


    /// <summary>
    /// Buys the unit on GetGameObject.go. The price is read from the tk2dTextMesh on its child 0,
    /// and with too few coins nothing happens.
    /// </summary>
    void UnlockUnit()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        if (PlayerPrefs.GetInt("coin") >= System.Int32.Parse(GetGameObject.go.transform.GetChild(0).GetComponent<tk2dTextMesh>().text))
        {
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - System.Int32.Parse(GetGameObject.go.transform.GetChild(0).GetComponent<tk2dTextMesh>().text));
            GameObject.Find("coin_text").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("coin");

            Helper.Instance.PlaySound("s_done", 0);
            Helper.Instance.PlayParticle("hit_", 0);

            // Saves the unlock under the object's name plus the factory suffix. CheckUnlockUnit
            // and CheckEarndCoin read keys of the form "unlock_<i>Factory_N", so the object's name
            // must follow that pattern for the unlock to be restored.
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1")
            {
                PlayerPrefs.SetInt(GetGameObject.go.name + "Factory_1", 1);
                print("lkdfjksMEDg.ms:OIJg/lk," + GetGameObject.go.name + "Factory_1");
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2")
            {
                PlayerPrefs.SetInt(GetGameObject.go.name + "Factory_2", 1);
                print("lkdfjksMEDg.ms:OIJg/lk," + GetGameObject.go.name + "Factory_1");
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3")
            {
                PlayerPrefs.SetInt(GetGameObject.go.name + "Factory_3", 1);
                print("lkdfjksMEDg.ms:OIJg/lk," + GetGameObject.go.name + "Factory_1");
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4")
            {
                PlayerPrefs.SetInt(GetGameObject.go.name + "Factory_4", 1);
                print("lkdfjksMEDg.ms:OIJg/lk," + GetGameObject.go.name + "Factory_1");
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                PlayerPrefs.SetInt(GetGameObject.go.name + "Factory_5", 1);
                print("lkdfjksMEDg.ms:OIJg/lk," + GetGameObject.go.name + "Factory_1");
            }
            // The visual swap runs as a coroutine so the coin deduction, sound and particle happen
            // at once.
            StartCoroutine(_enableUnit(GetGameObject.go));
        }


    }

    /// <summary>
    /// After 0.1 s it shrinks the lock object to zero. After another 0.3 s it activates the
    /// parent's child 0 and shakes it for 0.3 s with strength 0.3 through DOTween.
    /// </summary>
    IEnumerator _enableUnit(GameObject go)
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);
        go.transform.localScale = Vector2.zero;
        yield return new WaitForSeconds(0.3f);
        go.transform.parent.GetChild(0).gameObject.SetActive(true);
        go.transform.parent.GetChild(0).DOShakePosition(0.3f, 0.3f);
    }


    /// <summary>
    /// On load, for each child i from 1 up to childCount - 1 whose key "unlock_&lt;i&gt;Factory_N"
    /// is 1 in the current factory, it activates child 0 and deactivates child 1 of child i. Child
    /// 0 of UnitController is never checked here.
    /// </summary>
    void CheckUnlockUnit()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();


        for (int i = 1; i < GameObject.Find("UnitController").transform.childCount; i++)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5" && PlayerPrefs.GetInt("unlock_" + i + "Factory_5") == 1)
            {
                print("unlock_" + i + "Factory_5" + PlayerPrefs.GetInt("unlock_" + i + "Factory_5"));
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            // Only factory 1 also seeds a coin generator here: it is placed on the unit before
            // child i (child i - 1), and the collider and two markers are switched on under child
            // 1.
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1" && PlayerPrefs.GetInt("unlock_" + i + "Factory_1") == 1)
            {
                print("unlock_" + i + "Factory_1" + PlayerPrefs.GetInt("unlock_" + i + "Factory_1"));
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
                print(GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(0).name + "-- asjhfa");
                GameObject.Find("UnitController").transform.GetChild(i-1).GetChild(0).GetChild(0).GetComponent<coinController>().count = 1;
                // Random.Range with ints excludes the upper bound, so both draws fall in 10 to 69.
                // For example, draws of 20 and 40 give 20 * 5 + 340 = 440, and the full range is
                // 360 to 714.
                GameObject.Find("UnitController").transform.GetChild(i-1).GetChild(0).GetChild(0).GetComponent<coinController>().coinArray.Add(UnityEngine.Random.Range(10, 70) * 5 + (UnityEngine.Random.Range(10, 70) + 300));
                print(GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).name + " ansjdanf");

                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(1).transform.localScale = new Vector2(1, 1);
                GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector2(1, 1);


            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2" && PlayerPrefs.GetInt("unlock_" + i + "Factory_2") == 1)
            {
                print("unlock_" + i + "Factory_2" + PlayerPrefs.GetInt("unlock_" + i + "Factory_2"));
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }

            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3" && PlayerPrefs.GetInt("unlock_" + i + "Factory_3") == 1)
            {
                print("unlock_" + i + "Factory_3" + PlayerPrefs.GetInt("unlock_" + i + "Factory_3"));

                GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4" && PlayerPrefs.GetInt("unlock_" + i + "Factory_4") == 1)
            {
                print("unlock_" + i + "Factory_4" + PlayerPrefs.GetInt("unlock_" + i + "Factory_4"));
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                GameObject.Find("UnitController").transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }



        }
    }

    /// <summary>
    /// For i from 1 to childCount + 1, a set key "unlock_&lt;i&gt;Factory_N" gives child i - 1 a
    /// coinController count of 1 and one random coin value, and turns on the BoxCollider and two
    /// markers under child 1.
    /// </summary>
    IEnumerator CheckEarndCoin()
    {
        yield return new WaitForSeconds(1f);
        var last = GameObject.Find("UnitController").transform.childCount + 1;
        for (var i = 1; i <= last; i++)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1")
            {
                if (PlayerPrefs.GetInt("unlock_" + i + "Factory_1") == 1)
                {
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().count = 1;
                    // Uses a factor of 50 instead of 5: draws of 20 and 40 give 20 * 50 + 340 =
                    // 1340, and the full range is 5310 to 34869.
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().coinArray.Add(UnityEngine.Random.Range(10, 70) * 5 * 10 + (UnityEngine.Random.Range(10, 70) + 300));
                    print(GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).name + " ansjdanf");
                    // These three lines always target child 1's generator, whichever unit i
                    // triggered them.
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(1).transform.localScale = new Vector2(1, 1);
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector2(1, 1);


                }

            }

            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2")
            {
                if (PlayerPrefs.GetInt("unlock_" + i + "Factory_2") == 1)
                {
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().count = 1;
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().coinArray.Add(UnityEngine.Random.Range(10, 70) * 5 * 10 + (UnityEngine.Random.Range(10, 70) + 300));
                    print(GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).name + " ansjdanf");
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(1).transform.localScale = new Vector2(1, 1);
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector2(1, 1);

                }

            }

            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3")
            {
                if (PlayerPrefs.GetInt("unlock_" + i + "Factory_3") == 1)
                {
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().count = 1;
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().coinArray.Add(UnityEngine.Random.Range(10, 70) * 5 * 10 + (UnityEngine.Random.Range(10, 70) + 300));
                    print(GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).name + " ansjdanf");
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(1).transform.localScale = new Vector2(1, 1);
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector2(1, 1);
                }

            }


            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4")
            {
                if (PlayerPrefs.GetInt("unlock_" + i + "Factory_4") == 1)
                {
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().count = 1;
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().coinArray.Add(UnityEngine.Random.Range(10, 70) * 5 * 10 + (UnityEngine.Random.Range(10, 70) + 300));
                    print(GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).name + " ansjdanf");
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(1).transform.localScale = new Vector2(1, 1);
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector2(1, 1);
                }

            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                if (PlayerPrefs.GetInt("unlock_" + i + "Factory_5") == 1)
                {
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().count = 1;
                    GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).GetComponent<coinController>().coinArray.Add(UnityEngine.Random.Range(10, 70) * 5 * 10 + (UnityEngine.Random.Range(10, 70) + 300));
                    print(GameObject.Find("UnitController").transform.GetChild(i - 1).GetChild(0).GetChild(0).name + " ansjdanf");
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(1).transform.localScale = new Vector2(1, 1);
                    GameObject.Find("UnitController").transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector2(1, 1);
                }

            }
        }
    }

    public void _99Dollar()
    {
        
    }
    public void _1_99Dollar()
    {
       
    }

    public void _2_99Dollar()
    {
       
    }
    public void _4_99Dollar()
    {
       
    }

    //check All mile stones.....

    public void OpenIndicator()
    {
        // Opens the indicator panel and hides the top bar; CloseIndicator reverses both.
        GameObject.Find("ind_panel").transform.localScale = new Vector2(1, 1);

        Helper.Instance.SetScale("top_bar", 0, 0, 0, 0);

    }


    /// <summary>
    /// Closes both the indicator and milestone panels, and stops the coin particle and sounds
    /// started by Start or CheckMileStone.
    /// </summary>
    public void CloseIndicator()
    {

        GameObject.Find("ind_panel").transform.localScale = new Vector2(0, 0);
        GameObject.Find("ind_mile_panel").transform.localScale = new Vector2(0, 0);
        Helper.Instance.StopParticle("p_coin_mile", 0);
        Helper.Instance.SetScale("top_bar", 1, 1, 0, 0);
        GameObject.Find("milestone_text").transform.GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();
        Helper.Instance.StopSound("s_coin_drop", 0);
        Helper.Instance.StopSound("s_winner", 0.5f);
    }
    /// <summary>
    /// Shows a milestone popup each time the balance reaches the next multiple of 10000 coins.
    /// "check" stores the next threshold in units of 10000.
    /// </summary>
    void CheckMileStone()
    {
        print((PlayerPrefs.GetInt("coin") / 10000) + ">=" + PlayerPrefs.GetInt("check"));
        // When "check" is 0 or missing, the first tick only sets it to 1, so no popup shows until
        // coins reach 10000.
        if (PlayerPrefs.GetInt("check") > 0)
        {
            print((PlayerPrefs.GetInt("coin") / 10000) + ">=" + PlayerPrefs.GetInt("check"));
            if (PlayerPrefs.GetInt("coin") / 10000 >= PlayerPrefs.GetInt("check"))
            {
                // The threshold moves one step past the current balance. For example, with 25000
                // coins and check 2, 25000 / 10000 = 2 is at least 2, so check becomes 3 and the
                // next popup comes at 30000. A jump from 5000 to 47000 coins gives one popup and
                // sets check to 5.
                PlayerPrefs.SetInt("check", PlayerPrefs.GetInt("coin") / 10000 + 1);
                GameObject.Find("ind_mile_panel").transform.localScale = new Vector2(1, 1);
                GameObject.Find("milestone_text").transform.GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();
                Helper.Instance.PlayParticle("p_coin_mile", 0);
                Helper.Instance.SetScale("top_bar", 0, 0, 0, 0);
                Helper.Instance.PlaySound("s_coin_drop", 0);
                Helper.Instance.PlaySound("s_winner", 0.5f);
            }
        }
        else
        {
            PlayerPrefs.SetInt("check", 1);

        }
    }

    /// <summary>
    /// Resets the mini-game score, disables the "mini" collider, records the return scene, and
    /// loads "main".
    /// </summary>
    void MiniGame()
    {
        print("gotomini");

        LoadIceCreamFactory.AddScore = 0;

        Helper.Instance.enable_disable_collider("mini", false, 0);

        // Saved before the load so the mini-game can return to this exact factory scene.
        GameManager2.Instance.CurrIceCreamSceneName = SceneManager.GetActiveScene().name;

        SceneManager.LoadSceneAsync("main");
        // Runs before the asynchronous load finishes, so the background music stops at once.
        GameObject.Find("s_bg").GetComponent<AudioSource>().enabled = false;
    }
}
