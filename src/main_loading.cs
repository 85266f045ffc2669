/*
 * Shows a loading screen. The Bar widens by 0.5 in x twice, 1.5 s apart, and after another 0.5 s
 * the "MainMenu" scene loads, about 3.5 s in all.
 */
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine;
using System.Collections;

public class main_loading : MonoBehaviour
{

    public GameObject Bar;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(wait_for_start());
    }

    IEnumerator wait_for_start()
    {
        yield return new WaitForSeconds(1.5f);
        Bar.transform.DOScale(new Vector2(Bar.transform.localScale.x + 0.5f, Bar.transform.localScale.y), 0.2f);
        yield return new WaitForSeconds(1.5f);
        Bar.transform.DOScale(new Vector2(Bar.transform.localScale.x + 0.5f, Bar.transform.localScale.y), 0.2f);
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel("MainMenu");
    }

}
