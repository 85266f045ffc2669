/*
 * Keeps the background music and the sound button's icon in line with the saved "sound"
 * preference, where 0 means on and 1 means off. Start applies the saved value only in the five
 * factory gameplay scenes, while mute flips the stored value and updates music and icon in any
 * scene. Both look up SoundBtn, s_bg and s_click_ui by name on each call, so those objects must
 * exist in the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    public Sprite soundOn, soundOff;

    // Start is called before the first frame update
    void Start()
    {
        // An unset key reads as 0, so a first run starts with music on.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                // overrideSprite changes the shown sprite of SoundBtn's first child without
                // replacing its assigned sprite.
                GameObject.Find("SoundBtn").transform.GetChild(0).GetComponent<Image>().overrideSprite = soundOn;
                GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
                print("play sound");
            }
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4" || SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                GameObject.Find("SoundBtn").transform.GetChild(0).GetComponent<Image>().overrideSprite = soundOff;
                GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
                print("play stop");
            }
        } 

    }

    public void mute()
    {
        // The click uses its own source, so stopping s_bg below does not cut it off.
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        // Any value other than 1, including an unset key, counts as on and is switched to off.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
             PlayerPrefs.SetInt("sound", 0);
            GameObject.Find("SoundBtn").transform.GetChild(0).GetComponent<Image>().overrideSprite = soundOn;
            GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find("SoundBtn").transform.GetChild(0).GetComponent<Image>().overrideSprite = soundOff;

            PlayerPrefs.SetInt("sound", 1);
            GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
        }
    }
}
