/*
 * Routes a click on a pause-menu object to the matching Pause_Menu_New method, chosen by the
 * clicked GameObject's name. For most names it also asks UIData to show an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause_Menu_Get_Name : MonoBehaviour {
    /// <summary>
    /// Hides the inherited Object.name with a field that OnMouseDown overwrites with the
    /// GameObject's name on each click.
    /// </summary>
    [HideInInspector]
    public string name;
	// Use this for initialization
	void Start () {
	    
	}

	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        name = this.gameObject.name;

        // Names must match exactly. Any other name does nothing, and "rate" and "fb" show no ad.
        if (name == "PauseBtn")
        { FindObjectOfType<Pause_Menu_New>().pause();
            UIData._Instance.ShowAd("show");
		}
        if (name == "close")
        {
            UIData._Instance.ShowAd("main");
            FindObjectOfType<Pause_Menu_New>().close();
        }
        if (name == "home")
        { FindObjectOfType<Pause_Menu_New>().home();
            UIData._Instance.ShowAd("main");
        }
        if (name == "restart")
        {
            UIData._Instance.ShowAd("main");
            FindObjectOfType<Pause_Menu_New>().restart();
        }
        if (name == "back")
        {
            UIData._Instance.ShowAd("main");
            FindObjectOfType<Pause_Menu_New>().back();
        }
        if (name == "rate")
        {
          FindObjectOfType<Pause_Menu_New>().rate();
        }
        if (name == "fb")
        {
            FindObjectOfType<Pause_Menu_New>().facebook();
        }
    }
   
}
