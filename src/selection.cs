/*
 * Drives the room-selection screen. Each room coroutine plays the same sequence for its room, and
 * ok later sends the player on to the loading scene. A room sequence shows an ad, disables all
 * seven room buttons, moves the shared "btn" particle effect onto the chosen button and plays it,
 * slides the girl to a fixed spot, then shows the pop panel with that room's text. The chosen room
 * is stored in GameManager.Instance.Scene_Name, which ok reads, so a room coroutine has to run
 * before ok. Escape returns to the main menu instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class selection : MonoBehaviour
{

    public GameObject seat1;
    public GameObject seat2;
    public GameObject girl;
    /// <summary>
    /// Shared panel enabled at the end of every room sequence, together with exactly one of the
    /// seven text objects below.
    /// </summary>
    public GameObject pop;
    public GameObject bedtext;
    public GameObject drawingtext;
    public GameObject laungtext;
    public GameObject kitchentext;
    public GameObject studytext;
    public GameObject housetext;
    public GameObject kidstext;
    void Start()
    {

        // Both seats are handed to Helper with identical arguments, so they change together.
        Helper.Instance.enable_disable_objects(seat1, true, 0.8f);
        Helper.Instance.enable_disable_objects(seat2, true, 0.8f);
    }

    void Update()
    {
        // GetKeyDown fires once per press, so holding Escape requests one load.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
            // This line still runs after the LoadLevel call, because the call returns before the
            // scene changes.
            Destroy(GameObject.Find("bg_sound"));
        }
    }

    /// <summary>
    /// Scene_Name is written after the first wait here, whereas the other room coroutines write it
    /// first, so ok only sees "DrawingRoom" once 0.2 s have passed.
    /// </summary>
    IEnumerator DrawingRoom()
    {
        UIData._Instance.ShowAd("main");
        // All seven buttons are disabled before any wait, so a second tap cannot start another
        // room sequence, and nothing in this class turns them back on. GameObject.Find returns
        // null for a missing or inactive object, so each name must be an active object with a
        // tk2dButton or the line throws.
        GameObject.Find("DrawingRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Launge").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BedRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("kitchen").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("StudyRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("HouseFront").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("KidsRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
    
        // One shared effect object named "btn" is moved onto the chosen button and replayed, so
        // only one room's burst shows at a time.
        GameObject.Find("btn").gameObject.transform.position = GameObject.Find("DrawingRoom").transform.position;
        GameObject.Find("btn").gameObject.GetComponent<ParticleSystem>().Play();

        // Gives the burst 0.2 s before the girl starts moving.
        yield return new WaitForSeconds(0.2f);
      
        // Every room uses the same local target. DOTween moves her over 0.5 s, and the next 0.5 s
        // wait matches that, so the panel appears as she arrives.
        girl.transform.DOLocalMove(new Vector2(-3.08f, -1.23f), 0.5f);
        GameManager.Instance.Scene_Name = "DrawingRoom";
        yield return new WaitForSeconds(0.5f);
      
        // Shows the panel and only this room's text, 0.7 s (0.2 + 0.5) after the sequence began.
        pop.SetActive(true);
        drawingtext.SetActive(true);
    }

    IEnumerator Launge()
    {
        UIData._Instance.ShowAd("main");
        // Set before the button lookups, so the room is recorded even if a Find below throws.
        GameManager.Instance.Scene_Name = "Launge";
        GameObject.Find("DrawingRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Launge").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BedRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("kitchen").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("StudyRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("HouseFront").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("KidsRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn").gameObject.transform.position = GameObject.Find("Launge").transform.position;
        GameObject.Find("btn").gameObject.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.2f);
        girl.transform.DOLocalMove(new Vector2(-3.08f, -1.23f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        
        pop.SetActive(true);
        laungtext.SetActive(true);
    }
    IEnumerator BedRoom()
    {
        UIData._Instance.ShowAd("main");
        GameManager.Instance.Scene_Name = "BedRoom";
        GameObject.Find("DrawingRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Launge").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BedRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("kitchen").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("StudyRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("HouseFront").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("KidsRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn").gameObject.transform.position = GameObject.Find("BedRoom").transform.position;
        GameObject.Find("btn").gameObject.GetComponent<ParticleSystem>().Play();     
        // BedRoom alone waits 0.8 s here instead of 0.2 s, so its popup appears after 1.3 s (0.8 +
        // 0.5).
        yield return new WaitForSeconds(0.8f);
        girl.transform.DOLocalMove(new Vector2(-3.08f, -1.23f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        pop.SetActive(true);
        bedtext.SetActive(true);
    }

    /// <summary>
    /// kitchen, StudyRoom, HouseFront and KidsRoom repeat the Launge sequence, changing only the
    /// button name and the text object.
    /// </summary>
    IEnumerator kitchen()
    {
        UIData._Instance.ShowAd("main");
        GameManager.Instance.Scene_Name = "kitchen";
        GameObject.Find("DrawingRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Launge").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BedRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("kitchen").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("StudyRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("HouseFront").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("KidsRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        // The lookup string must match the scene object's name exactly, including case, so
        // "kitchen" stays lowercase.
        GameObject.Find("btn").gameObject.transform.position = GameObject.Find("kitchen").transform.position;
        GameObject.Find("btn").gameObject.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.2f);
        girl.transform.DOLocalMove(new Vector2(-3.08f, -1.23f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        pop.SetActive(true);
        kitchentext.SetActive(true);
    }
    IEnumerator StudyRoom()
    {
        UIData._Instance.ShowAd("main");
        GameManager.Instance.Scene_Name = "StudyRoom";
        GameObject.Find("DrawingRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Launge").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BedRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("kitchen").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("StudyRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("HouseFront").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("KidsRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn").gameObject.transform.position = GameObject.Find("StudyRoom").transform.position;
        GameObject.Find("btn").gameObject.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.2f);
        girl.transform.DOLocalMove(new Vector2(-3.08f, -1.23f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        pop.SetActive(true);
        studytext.SetActive(true);
    }
    IEnumerator HouseFront()
    {
        UIData._Instance.ShowAd("main");
        GameManager.Instance.Scene_Name = "HouseFront";
        GameObject.Find("DrawingRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Launge").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BedRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("kitchen").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("StudyRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("HouseFront").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("KidsRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn").gameObject.transform.position = GameObject.Find("HouseFront").transform.position;
        GameObject.Find("btn").gameObject.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.2f);
        girl.transform.DOLocalMove(new Vector2(-3.08f, -1.23f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        pop.SetActive(true);
        housetext.SetActive(true);
    }
    IEnumerator KidsRoom()
    {
        UIData._Instance.ShowAd("main");
        GameManager.Instance.Scene_Name = "KidsRoom";
        GameObject.Find("DrawingRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Launge").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BedRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("kitchen").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("StudyRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("HouseFront").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("KidsRoom").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn").gameObject.transform.position = GameObject.Find("KidsRoom").transform.position;
        GameObject.Find("btn").gameObject.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.2f);
        girl.transform.DOLocalMove(new Vector2(-3.08f, -1.23f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        pop.SetActive(true);
        // kidstext is the last of the seven text objects, and it appears only through this
        // coroutine.
        kidstext.SetActive(true);
    }

    /// <summary>
    /// Waits 0.8 s. If Scene_Name holds any of the seven room names the room coroutines write, it
    /// waits another 0.1 s and loads "main_loading 1", for a total delay of 0.9 s. Every branch
    /// loads the same scene, so the room choice carries on only through GameManager. Any other
    /// value, including null before a room is picked, loads nothing and the coroutine ends.
    /// </summary>
    IEnumerator ok()
    {
        yield return new WaitForSeconds(0.8f);
        // The comparison is exact, so the names checked must match what the room coroutines write,
        // such as "Launge" and lowercase "kitchen".
        if (GameManager.Instance.Scene_Name == "DrawingRoom")
        {
            yield return new WaitForSeconds(0.1f);
            // LoadLevel does not end the coroutine, but the later checks compare the same
            // unchanged name, so no second load is requested.
            Application.LoadLevel("main_loading 1");
        }
        if (GameManager.Instance.Scene_Name == "Launge")
        {
            yield return new WaitForSeconds(0.1f);
            Application.LoadLevel("main_loading 1");
        }
        if (GameManager.Instance.Scene_Name == "BedRoom")
        {
            yield return new WaitForSeconds(0.1f);
            Application.LoadLevel("main_loading 1");
        }
        if (GameManager.Instance.Scene_Name == "kitchen")
        {
            yield return new WaitForSeconds(0.1f);
            Application.LoadLevel("main_loading 1");
        }
        if (GameManager.Instance.Scene_Name == "StudyRoom")
        {
            yield return new WaitForSeconds(0.1f);
            Application.LoadLevel("main_loading 1");
        }
        if (GameManager.Instance.Scene_Name == "HouseFront")
        {
            yield return new WaitForSeconds(0.1f);
            Application.LoadLevel("main_loading 1");
        }
        if (GameManager.Instance.Scene_Name == "KidsRoom")
        {
            yield return new WaitForSeconds(0.1f);
            // This is the last check. A name not listed above reaches the end without any load.
            Application.LoadLevel("main_loading 1");
        }

    }
}
