/*
 * Runs a Unity level-select screen whose state lives entirely in PlayerPrefs and in static fields
 * of other classes. Start shows the saved coin total and restores bought locations, and if
 * GameManager2's DailyReward flag is set it clears the flag, turns off the five factory colliders
 * and scales in the reward panel. The factory handlers record a first visit, put scene names into
 * GetName and open "1_Loading". The loc handlers buy locations with coins. RewardClaim and
 * GetOneKCoins add coins, hide the panel and turn the factory colliders back on.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionManager : MonoBehaviour
{
    private void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a new player sees 0.
        GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = "" + PlayerPrefs.GetInt("coin");

        // Only locations 2 to 5 are checked; location 1 is never read or changed here.
        for (int i = 2; i <= 5; i++)
        {
            // A value of 1 is written only by loc2 to loc5 after a purchase, so this repeats the
            // unlocked look those handlers give.
            if (PlayerPrefs.GetInt("loc" + i) == 1)
            {
                // The lock is shrunk to zero rather than deactivated, and GameObject.Find only
                // finds active objects, so the next three lookups of "loc"+i still succeed.
                GameObject.Find("loc" + i).transform.localScale = Vector2.zero;
                GameObject.Find("loc" + i).transform.parent.GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("loc" +  i).transform.parent.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
                GameObject.Find("loc" + i).transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled = true;
            }
        }
        
        // The flag is cleared at once, so the panel opens only on the first Start after the flag
        // is set.
        if (GameManager2.Instance.DailyReward)
        {
            GameManager2.Instance.DailyReward = false;
            // The colliders stay off until RewardClaim or GetOneKCoins passes true for all five
            // factories.
            Helper.Instance.enable_disable_collider("factory1", false, 0);
            Helper.Instance.enable_disable_collider("factory2", false, 0);
            Helper.Instance.enable_disable_collider("factory3", false, 0);
            Helper.Instance.enable_disable_collider("factory4", false, 0);
            Helper.Instance.enable_disable_collider("factory5", false, 0);
            // DOTween scales the panel up to full size over 0.5 seconds.
            GameObject.Find("reward_panel").transform.DOScale(new Vector2(1f, 1f), 0.5f);
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// On the first visit, tracked by "f1", the design scene is queued with the factory scene held
    /// in _currentObj2. Later visits queue the factory scene directly.
    /// </summary>
    private void factory1()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        if (PlayerPrefs.GetInt("f1") == 0)
        {
            PlayerPrefs.SetInt("f1", 1);
            GetName._currentObj = "3_0_DesignGamePlay";
        // The else branch leaves _currentObj2 with whatever value it already had.
        GetName._currentObj2 = "3_GamePlay_Factory_1";
        }
        else
        {
            GetName._currentObj = "3_GamePlay_Factory_1";
        }

        // Both GetName fields are set before the loading scene starts, so their order relative to
        // this call matters.
        SceneManager.LoadSceneAsync("1_Loading");
    }

    /// <summary>
    /// Same as factory1, using key "f2" and factory scene 2.
    /// </summary>
    private void factory2()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("f2") == 0)
        {
            PlayerPrefs.SetInt("f2", 1);
            GetName._currentObj = "3_0_DesignGamePlay";
            GetName._currentObj2 = "3_GamePlay_Factory_2";
        }
        else
        {
            GetName._currentObj = "3_GamePlay_Factory_2";
        }

        SceneManager.LoadSceneAsync("1_Loading");
    }

    /// <summary>
    /// Same as factory1, using key "f3" and factory scene 3.
    /// </summary>
    private void factory3()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("f3") == 0)
        {
            PlayerPrefs.SetInt("f3", 1);
            GetName._currentObj = "3_0_DesignGamePlay";
            GetName._currentObj2 = "3_GamePlay_Factory_3";
        }
        else
        {
            GetName._currentObj = "3_GamePlay_Factory_3";
        }

        SceneManager.LoadSceneAsync("1_Loading");
    }
    
    /// <summary>
    /// Same as factory1, using key "f4" and factory scene 4.
    /// </summary>
    private void factory4()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("f4") == 0)
        {
            PlayerPrefs.SetInt("f4", 1);
            GetName._currentObj = "3_0_DesignGamePlay";
            GetName._currentObj2 = "3_GamePlay_Factory_4";
        }
        else
        {
            GetName._currentObj = "3_GamePlay_Factory_4";
        }

        SceneManager.LoadSceneAsync("1_Loading");
    }
    
    /// <summary>
    /// Same as factory1, using key "f5" and factory scene 5.
    /// </summary>
    private void factory5()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("f5") == 0)
        {
            PlayerPrefs.SetInt("f5", 1);
            GetName._currentObj = "3_0_DesignGamePlay";
            GetName._currentObj2 = "3_GamePlay_Factory_5";
        }
        else
        {
            GetName._currentObj = "3_GamePlay_Factory_5";
        }

        SceneManager.LoadSceneAsync("1_Loading");
    }

    /// <summary>
    /// Returns to the main menu scene without saving anything.
    /// </summary>
    private void home()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("0_mainMenu");
    }

    /// <summary>
    /// Buys location 2 for 50000 coins. With 60000 coins, 10000 remain afterwards. With 40000, only
    /// the click sound plays.
    /// </summary>
    private void loc2()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("coin") >= 50000)
        {
            GameObject.Find("loc2").transform.parent.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("loc2").transform.parent.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
            Helper.Instance.SetScale("loc2",0,0,0.1f,0.5f);
            GameObject.Find("loc2").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled = true;
            // Saving 1 here is what lets Start restore the unlocked look on the next visit.
            PlayerPrefs.SetInt("loc2", 1);
            // The balance is read again from PlayerPrefs rather than cached, and the label is
            // refreshed from the new saved value.
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 50000);
            GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = "" + PlayerPrefs.GetInt("coin");
        }
    }
    
    /// <summary>
    /// Buys location 3 for 100000 coins, with the same steps as loc2.
    /// </summary>
    private void loc3()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("coin") >= 100000)
        {
            GameObject.Find("loc3").transform.parent.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("loc3").transform.parent.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
            GameObject.Find("loc3").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled = true;
            Helper.Instance.SetScale("loc3",0,0,0.1f,0.5f);
            PlayerPrefs.SetInt("loc3", 1);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 100000);
            GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = "" + PlayerPrefs.GetInt("coin");
        }
    }
    
    /// <summary>
    /// Buys location 4 for 150000 coins, with the same steps as loc2.
    /// </summary>
    private void loc4()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("coin") >= 150000)
        {
            GameObject.Find("loc4").transform.parent.GetComponent<tk2dButton>().enabled = true;
            Helper.Instance.SetScale("loc4",0,0,0.1f,0.5f);
            GameObject.Find("loc4").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled = true;
            GameObject.Find("loc4").transform.parent.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
            PlayerPrefs.SetInt("loc4", 1);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 150000);
            GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = "" + PlayerPrefs.GetInt("coin");
        }
    }

    /// <summary>
    /// Buys location 5 for 200000 coins, with the same steps as loc2.
    /// </summary>
    private void loc5()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt("coin") >= 200000)
        {
            GameObject.Find("loc5").transform.parent.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("loc5").transform.parent.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
            GameObject.Find("loc5").transform.parent.GetComponent<_2dxFX_Shiny_Reflect>().enabled = true;
            PlayerPrefs.SetInt("loc5", 1);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 200000);
            GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = "" + PlayerPrefs.GetInt("coin");
            Helper.Instance.SetScale("loc5",0,0,0.1f,0.5f);
        }
    }

    /// <summary>
    /// Adds 100 coins. The saved balance changes immediately, but the label changes only when
    /// _setText runs, so for 2 seconds it shows the old total.
    /// </summary>
    public void RewardClaim()
    {
        Helper.Instance.PlaySound("s_click_ui",0);
        Helper.Instance.PlaySound("s_coin",0.3f);
        Helper.Instance.PlayParticle("p_coin",0);
        Helper.Instance.SetScale("reward_panel",0,0,0.5f,2);
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + 100);
        // These calls undo the collider shutdown done in Start while the reward panel is open.
        Helper.Instance.enable_disable_collider("factory1", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory2", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory3", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory4", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory5", true, 2.5f);
        StartCoroutine(_setText());
    }

    /// <summary>
    /// Waits 2 seconds, then shows whatever balance is saved at that moment. If this object is
    /// destroyed first, the coroutine stops with it and the label is not updated.
    /// </summary>
    IEnumerator _setText()
    {
        yield return new WaitForSeconds(2f);
        GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("coin").ToString();
    }

    /// <summary>
    /// Adds 1000 coins and, unlike RewardClaim, updates the label at once, stops the coin particle
    /// and plays no click sound.
    /// </summary>
    public void GetOneKCoins()
    {
        Helper.Instance.PlaySound("s_coin",0.3f);
        Helper.Instance.PlayParticle("p_coin",0);
        Helper.Instance.SetScale("reward_panel",0,0,0.5f,2);
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + 1000);
        GameObject.Find("c_text").GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("coin").ToString();
        Helper.Instance.StopParticle("p_coin",2);
        Helper.Instance.enable_disable_collider("factory1", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory2", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory3", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory4", true, 2.5f);
        Helper.Instance.enable_disable_collider("factory5", true, 2.5f);
    }
}
