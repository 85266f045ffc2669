using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenu : MonoBehaviour
{
    public GameObject revokeConsent;
    /// <summary>
    /// The "s_bg" kept across scenes since the first menu.
    /// </summary>
    static GameObject music;

    void Awake()
    {
    }

    IEnumerator Start()
    {

        // The "s_bg" object survives scene loads so the music keeps playing across scenes; each
        // Find assumes it exists in the scene, or these lines throw. A menu loaded again brings its
        // own copy, which is switched off and removed so the kept one plays on alone.
        foreach (AudioSource copy in FindObjectsOfType<AudioSource>())
        {
            if (music != null && copy.gameObject != music && copy.name == "s_bg")
            {
                copy.gameObject.SetActive(false);
                Destroy(copy.gameObject);
            }
        }
        music = GameObject.Find("s_bg");
        DontDestroyOnLoad(GameObject.Find("s_bg"));
        GameObject.Find("s_bg").GetComponent<AudioSource>().enabled = true;
        // Play only when idle and the stored "sound" is 0 (on), so coming back to the menu does
        // not restart the track and a muted menu stays quiet.
        if (!GameObject.Find("s_bg").GetComponent<AudioSource>().isPlaying && PlayerPrefs.GetInt("sound") == 0)
        {
            GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
        }
        Screen.orientation = ScreenOrientation.Landscape;
        Time.timeScale = 1f;

        yield return new WaitForSeconds(1f);
        // Random.Range with ints excludes the upper bound, so index is 1 to 6 and the sprite paths
        // run "packing_machine_1" to "packing_machine_6".
        int index = UnityEngine.Random.Range(1, 7);
        GetName._currentObj = "";
        GameObject.Find("packing_machine").GetComponent<SpriteRenderer>().sprite =
            Resources.Load<Sprite>("_packing_machine/packing_machine_" + index);

        GameObject.Find("packing_machine_back").GetComponent<SpriteRenderer>().sprite =
            Resources.Load<Sprite>("_packing_machine/packing_machine_" + index + "_back");

        // Start restarts itself after each one-second wait, so the machine sprite changes every
        // second and the sound check repeats for as long as this object lives.
        StartCoroutine(Start());
        // Sound preference: 0 means sound on, 1 means muted; the music is touched only in the five
        // gameplay factory scenes.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
                print("play sound");
            }
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4" ||
                SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
                print("play stop");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Plays the click, then loads the loading scene asynchronously.
    /// </summary>
    void Loading()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("1_loading");
    }

    /// <summary>
    /// Flips the stored sound flag between 0 and 1 and starts or stops the music to match; a stored
    /// value other than 0 or 1 changes nothing.
    /// </summary>
    void Mute()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            PlayerPrefs.SetInt("sound", 0);
            GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
        }
    }

    void _restore()
    {
        Helper.Instance.PlaySound("s_click_ui", 0f);
    }

    void _remove()
    {
        Helper.Instance.PlaySound("s_click_ui", 0f);
    }

    void policy()
    {
        Helper.Instance.PlaySound("s_click_ui", 0f);
        Application.OpenURL(Helper.Instance.PolicyLink);
    }

    void rate()
    {
        Helper.Instance.PlaySound("s_click_ui", 0f);
        Application.OpenURL(Helper.Instance.RateLink);
    }

    void more()
    {
        Helper.Instance.PlaySound("s_click_ui", 0f);
        Application.OpenURL(Helper.Instance.MoreGameLink);
    }

    public void gdpr()
    {
        Helper.Instance.PlaySound("s_click_ui", 0f);
    }
}
