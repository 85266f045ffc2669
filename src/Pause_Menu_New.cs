/*
 * Drives a pause menu whose buttons are scene objects found by name. pause slides the back, home,
 * restart and close buttons out with DOTween and moves input from the Things buttons to the menu
 * colliders, and close reverses both. The other actions wait half a second, then load a scene or
 * open a link.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Pause_Menu_New : MonoBehaviour {
    /// <summary>
    /// Picks which side the home button slides to in pause: -0.86 on local x when true, 0.86 when
    /// false.
    /// </summary>
    public bool Right;
    // Use this for initialization
    void Start () {
	    
	}
    public void close()
    {
      
        // Disabling the colliders first stops further clicks while the buttons slide back onto
        // PauseBtn over 0.5 seconds.
        for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++)
            {
                GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
            }
            GameObject.Find("back").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("home").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("restart").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("close").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);

  
        PressSound();
        StartCoroutine(things());
    }

    IEnumerator things()
    {
        // The Things buttons come back after 0.3 seconds, before the 0.5 second return tween ends.
        yield return new WaitForSeconds(0.3f);
            for (int i = 0; i < GameObject.Find("Things").transform.childCount; i++)
            {
                GameObject.Find("Things").transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
            }
       }
    public void pause()
    {
        PressSound();
        if (Right)
        {
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(-0.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-0.78f, 0.5f);

            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
        }
        else
        { GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(0.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-0.78f, 0.5f);

            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
        }
          // Colliders under PauseBtn are turned on so the menu buttons take mouse clicks, while
          // the Things buttons stay off until close.
          for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++)
            {
                GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
            }
            for (int i = 0; i < GameObject.Find("Things").transform.childCount; i++)
            {
                GameObject.Find("Things").transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
        }
        }
    public void home()
    {
        PressSound();
        StartCoroutine(w_home());
    }
    public void restart()
    {
        PressSound();
        StartCoroutine(w_restart());
    }
    public void back()
    {
        PressSound();
        StartCoroutine(w_back());
    }
    public void rate()
    {
        PressSound();
        StartCoroutine(w_rate());
    }
    public void PressSound()
    {
    }
    /// <summary>
    /// Each w_ coroutine delays its action by 0.5 seconds, the same length as the menu tweens.
    /// </summary>
    IEnumerator w_rate()
    {
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bathroom.cleanup.bathroom.cleaning.kids.game");
    }
    IEnumerator w_back()
    {
        yield return new WaitForSeconds(0.5f);
        // Scenes load by build index: 0 for home, 1 for back, and the current index for restart.
        Application.LoadLevel(1);
    }
    IEnumerator w_restart()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(Application.loadedLevel);
    }
    IEnumerator w_home()
    {
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel(0);
    }
    public void facebook()
    {
        // Reads the link that Links_Fun set at Start, which stays unchanged for accounts that
        // account_links does not cover.
        print(FindObjectOfType<Links_Fun>().facebook);
        Application.OpenURL(FindObjectOfType< Links_Fun>().facebook);
	}
}
