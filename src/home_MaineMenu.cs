using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class home_MaineMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
    	
	// Update is called once per frame
	void Update () {
		
	}
 	/// <summary>
 	/// Records the next scene and the toggle flag, then loads the loading scene after half a
 	/// second.
 	/// </summary>
 	IEnumerator play() {
        UIData._Instance.ShowAd("main");

        GameManager.Instance.Scene_Name = "selection";
        PlayerPrefs.SetInt("Toggle", 1);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("main_loading 1");
    }
}
