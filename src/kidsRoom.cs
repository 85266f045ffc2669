using UnityEngine;

public class kidsRoom : MonoBehaviour {
	public GameObject Coin_text;
	public GameObject Purchaze_Pannel;

	public void viewsuccesss(){
		PlayerPrefs.SetInt ("revenue", PlayerPrefs.GetInt ("revenue")+1000);
		Coin_text.GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("revenue").ToString ();
	}

	public void view2success(){
		PlayerPrefs.SetInt (GetName._currentObj, 1);
		GameObject.Find(GetName._currentObj).transform.parent.GetComponent<tk2dButton>().enabled=true;
		GameObject.Find(GetName._currentObj).SetActive(false);
		Purchaze_Pannel.SetActive(false);
		GameObject.Find ("done").GetComponent<AudioSource> ().Play ();
	}
}
