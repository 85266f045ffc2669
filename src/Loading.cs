/*
 * Shows a loading screen that slides the object named DepthMask to x 3.15 and then loads the scene
 * named by GetName._currentObj. An empty or null name loads the selection scene. A name matching
 * one of the six listed gameplay scenes loads that scene, and any other name loads nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{

    void Start()
    {
        GameObject.Find("DepthMask").transform.DOMoveX(3.15f, 3f).SetEase(Ease.Linear).SetDelay(1f);
        print(GetName._currentObj);
        StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        // The two waits add up to four seconds, which matches the tween's one-second delay plus
        // its three-second run, so the mask finishes moving just as the load begins.
        yield return new WaitForSeconds(3f);


        yield return new WaitForSeconds(1f);
         if(GetName._currentObj=="" || GetName._currentObj==null)
        {
            SceneManager.LoadSceneAsync("2_selection");
        }
        if (GetName._currentObj == "3_GamePlay_Factory_1")
        {
            SceneManager.LoadSceneAsync("3_GamePlay_Factory_1");
        }
        if (GetName._currentObj == "3_GamePlay_Factory_2")
        {
            SceneManager.LoadSceneAsync("3_GamePlay_Factory_2");
        }
        if (GetName._currentObj == "3_GamePlay_Factory_3")
        {
            SceneManager.LoadSceneAsync("3_GamePlay_Factory_3");
        }
        if (GetName._currentObj == "3_GamePlay_Factory_4")
        {
            SceneManager.LoadSceneAsync("3_GamePlay_Factory_4");
        }
        if (GetName._currentObj == "3_GamePlay_Factory_5")
        {
            SceneManager.LoadSceneAsync("3_GamePlay_Factory_5");
        }
        if (GetName._currentObj == "3_0_DesignGamePlay")
        {
            SceneManager.LoadSceneAsync("3_0_DesignGamePlay");
        }
        
       

    }


}
