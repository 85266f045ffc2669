/*
 * Runs the same timed loading bar as main_loading, but the scene loaded at the end is chosen from
 * GameManager.Instance.Scene_Name.
 */
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine;
using System.Collections;

public class main_loading1 : MonoBehaviour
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
        // localScale is read when each tween is created. The first 0.2 s tween has finished by
        // now, so the bar ends up 1.0 wider than it began.
        Bar.transform.DOScale(new Vector2(Bar.transform.localScale.x + 0.5f, Bar.transform.localScale.y), 0.2f);
        yield return new WaitForSeconds(0.5f);

        // Each stored name maps to a scene whose name may differ: "Launge" loads "Lunge" and
        // "HouseFront" loads "FrontDesign". Matching is exact and case-sensitive, and a name that
        // matches none of these loads nothing, leaving this screen up.
        if (GameManager.Instance.Scene_Name == "selection")
        {
            Application.LoadLevel("selection");
        }
        if (GameManager.Instance.Scene_Name == "DrawingRoom")
        {

            Application.LoadLevel("drawingroom");
        }
        if (GameManager.Instance.Scene_Name == "Launge")
        {

            Application.LoadLevel("Lunge");
        }
        if (GameManager.Instance.Scene_Name == "BedRoom")
        {

            Application.LoadLevel("Bedroom");
        }
        if (GameManager.Instance.Scene_Name == "kitchen")
        {

            Application.LoadLevel("Kitchen");
        }
        if (GameManager.Instance.Scene_Name == "StudyRoom")
        {

            Application.LoadLevel("StudyRoom");
        }
        if (GameManager.Instance.Scene_Name == "HouseFront")
        {

            Application.LoadLevel("FrontDesign");
        }
        if (GameManager.Instance.Scene_Name == "KidsRoom")
        {

            Application.LoadLevel("KidsRoom");
        }

    }

}
