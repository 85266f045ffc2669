/*
 * Shows the saved coin total and triggers five sounds through Helper. It also provides buttons
 * that go home or open links. When counter reaches 5, it plays a particle, shrinks "belt0", plays
 * the machine sound and loads another scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DragController : MonoBehaviour
{
    public int counter;
    void Start()
    {
        GameObject.Find("coin_text").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("coin");
        Helper.Instance.PlaySound("s1", 0.3f);
        Helper.Instance.PlaySound("s2", 0.6f);
        Helper.Instance.PlaySound("s3", 0.9f);
        Helper.Instance.PlaySound("s4", 1.2f);
        Helper.Instance.PlaySound("s5", 1.4f);
        
    }
    public void home()
    {
        SceneManager.LoadSceneAsync(0);
    }
    public void rate()
    {
        Application.OpenURL(Helper.Instance.RateLink);
    }
    public void more()
    {
        Application.OpenURL(Helper.Instance.MoreGameLink);
    }
    void Update()
    {
        if (counter == 5)
        {
            Helper.Instance.PlayParticle("task", 0);
            Helper.Instance.SetScale("belt0", 0, 0, 0, 0);
            // Moving counter past 5 keeps this block from running again on later frames.
            counter++;
            StartCoroutine(waitfornext());
        }
    }
    IEnumerator waitfornext()
    {
        GameObject.Find("s_machine").GetComponent<UnityEngine.AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        // The scene to load comes from the static GetName._currentObj2, read when the two seconds
        // end.
        SceneManager.LoadSceneAsync(GetName._currentObj2);
    }
}
