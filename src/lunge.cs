/*
 * Runs a room-decorating scene. Start reads PlayerPrefs to restore which furniture pieces have
 * been placed and which sprite each one uses. The *_change methods slide a chosen piece in with
 * DOTween, save its placed flag and sprite name, and reveal the next piece's sign, so pieces open
 * up in a fixed chain: floor, wall, sofa, table, TV, vase, painting. panel_open shows one
 * selection panel at a time and turns off every furniture collider, and the OK and ok1 coroutines
 * later turn them back on. Lock icons are unlocked either with the "revenue" coin balance or
 * through UIData's ad call; the icon's name, read from GetName._currentObj, is also the
 * PlayerPrefs key, and locks() reads that key on the next Start.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Public fields are serialized by Unity and can be set in the Inspector; nothing in this class
/// assigns them, so any one left empty gives a NullReferenceException wherever it is used.
/// </summary>
public class lunge : MonoBehaviour {
	/// <summary>
	/// Each *_list holds the candidate sprites for one piece. Start finds a saved sprite by
	/// comparing names with the elements, and each *_change method indexes its list with the
	/// button's int argument, so an index past the end throws IndexOutOfRangeException.
	/// </summary>
	public Sprite[] table_list;
	public Sprite[] sofa_list;
	public Sprite[] floor_list;
	public Sprite[] tv_list;
	public Sprite[] wall_list;
	public Sprite[] vase_list;
	public Sprite[] painting_list;
	/// <summary>
	/// Sprites for the middle sofa object `sofa`. sofa_list supplies the two side objects sofa1 and
	/// sofa2, and both sides are set from the same index.
	/// </summary>
	public Sprite[] sofa1_list;

	/// <summary>
	/// True while a panel opened by panel_open is showing. Because one flag is shared by all
	/// panels, the next panel_open call always takes the close branch, whichever panel it names.
	/// </summary>
	private bool list_on_check = false;
	public GameObject Coin_text;

	public GameObject table_panel;
	public GameObject sofa_panel;
	public GameObject floor_panel;
	public GameObject tv_panel;
	public GameObject wall_panel;
	public GameObject vase_panel;
	public GameObject painting_panel;

	public GameObject table_sign;
	public GameObject sofa_sign;
	public GameObject floor_sign;
	public GameObject tv_sign;
	public GameObject wall_sign;
	public GameObject vase_sign;
	public GameObject painting_sign;
	/// <summary>
	/// Parallel to the PlayerPrefs keys "lockIcon_lu0", "lockIcon_lu1" and so on. Each element
	/// needs at least three children, because locks() treats child 2 as the lock overlay.
	/// </summary>
	public GameObject[] Sign;

	/// <summary>
	/// Purchase dialog. Coin_purchazed holds the price text that LockIcon writes and Coin parses;
	/// Not_Purched is shown when the balance is too low.
	/// </summary>
	public GameObject Purchaze_Pannel;
	public GameObject Coin_purchazed;
	public GameObject Not_Purched;
	public GameObject Purched_text;

	public GameObject table;
	public GameObject sofa;
	public GameObject Floor;
	public GameObject Tv;
	public GameObject wall;
	public GameObject vase;
	public GameObject painting;
	public GameObject sofa1;
	public GameObject sofa2;

	public GameObject girl;
	public GameObject pop;
	public GameObject text;

	// Use this for initialization
	void Start () {
		// Slot 0 is marked unlocked on every load, so locks() always clears the overlay on
		// Sign[0].
		PlayerPrefs.SetInt ("lockIcon_lu0", 1);
		// GetInt returns 0 for a missing key, so a fresh install shows a balance of 0.
		Coin_text.GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("revenue").ToString ();
		GameObject.Find ("bg_sound").GetComponent<AudioSource> ().mute = false;

		// Until a floor has been placed, the floor sign's button and the floor collider stay off;
		// the ok coroutine turns them back on and hides `girl`.
		if (PlayerPrefs.GetInt ("floor_icon6") != 1) {
			floor_sign.GetComponent<tk2dButton> ().enabled = false;
			Floor.GetComponent<BoxCollider> ().enabled = false;
		}

		// Each block below follows one pattern: when a piece's placed flag is 1, hide its own
		// sign, show the next sign, enable its collider and restore its sprite by name. The blocks
		// run in chain order, so with floor and wall both placed, the floor block shows wall_sign
		// and the wall block then hides it again and shows sofa_sign.
		if (PlayerPrefs.GetInt ("floor_icon6") == 1) {

			Helper.Instance.enable_disable_objects (floor_sign, false);
			Helper.Instance.enable_disable_objects (wall_sign, true);
			Floor.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("floor_change6") != null) {
				// Linear search by sprite name. With no match the object keeps the sprite and
				// active state it had in the scene; with duplicate names the last match wins.
				for (int i = 0; i < floor_list.Length; i++) {
					if (PlayerPrefs.GetString ("floor_change6") == floor_list [i].name) {
						Floor.GetComponent<SpriteRenderer> ().sprite = floor_list [i];
						Floor.SetActive (true);
						Debug.Log (Floor.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}

		if (PlayerPrefs.GetInt ("wall_icon6") == 1) {
			Helper.Instance.enable_disable_objects (wall_sign, false);
			Helper.Instance.enable_disable_objects (sofa_sign, true);
			wall.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("wall_change6") != null) {
				for (int i = 0; i < wall_list.Length; i++) {
					if (PlayerPrefs.GetString ("wall_change6") == wall_list [i].name) {
						wall.GetComponent<SpriteRenderer> ().sprite = wall_list [i];
						wall.SetActive (true);
						Debug.Log (wall.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// The middle sofa is matched in sofa1_list against "sofa_change6", and the side sofas in
		// sofa_list against "sofa_change7", which mirrors what Sofa_change saves.
		if (PlayerPrefs.GetInt ("sofa_icon6") == 1) {
			Helper.Instance.enable_disable_objects (sofa_sign, false);
			Helper.Instance.enable_disable_objects (table_sign, true);
			sofa.GetComponent<BoxCollider> ().enabled = true;
			sofa1.GetComponent<BoxCollider> ().enabled = true;
			sofa2.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("sofa_change6") != null) {
				for (int i = 0; i < sofa_list.Length; i++) {
					if (PlayerPrefs.GetString ("sofa_change6") == sofa1_list [i].name) {
						sofa.GetComponent<SpriteRenderer> ().sprite = sofa1_list [i];
						sofa.SetActive (true);
						Debug.Log (sofa.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
				for (int i = 0; i < sofa_list.Length; i++) {
					if (PlayerPrefs.GetString ("sofa_change7") == sofa_list [i].name) {
						sofa1.GetComponent<SpriteRenderer> ().sprite = sofa_list [i];
						sofa1.SetActive (true);
						sofa2.GetComponent<SpriteRenderer> ().sprite = sofa_list [i];
						sofa2.SetActive (true);
						Debug.Log (sofa1.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Table, vase and painting keys end in 7, floor, wall and sofa keys end in 6, and the TV
		// keys have no suffix. Each key must match, character for character, the one written by
		// the matching *_change method.
		if (PlayerPrefs.GetInt ("table_icon7") == 1) {
			Helper.Instance.enable_disable_objects (table_sign, false);
			Helper.Instance.enable_disable_objects (tv_sign, true);
			table.GetComponent<BoxCollider> ().enabled = true;


			if (PlayerPrefs.GetString ("table_change7") != null) {
				for (int i = 0; i < table_list.Length; i++) {
					if (PlayerPrefs.GetString ("table_change7") == table_list [i].name) {
						table.GetComponent<SpriteRenderer> ().sprite = table_list [i];
						table.SetActive (true);
						Debug.Log (table.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}


		if (PlayerPrefs.GetInt ("tv_icon") == 1) {
			Helper.Instance.enable_disable_objects (tv_sign, false);
			Helper.Instance.enable_disable_objects (vase_sign, true);
			Tv.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("tv_change") != null) {
				for (int i = 0; i < tv_list.Length; i++) {
					if (PlayerPrefs.GetString ("tv_change") == tv_list [i].name) {
						Tv.GetComponent<SpriteRenderer> ().sprite = tv_list [i];
						Tv.SetActive (true);
						Debug.Log (Tv.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		if (PlayerPrefs.GetInt ("vase_icon7") == 1) {
			Helper.Instance.enable_disable_objects (vase_sign, false);
			Helper.Instance.enable_disable_objects (painting_sign, true);
			vase.GetComponent<BoxCollider> ().enabled = true;


			if (PlayerPrefs.GetString ("vase_change7") != null) {
				for (int i = 0; i < vase_list.Length; i++) {
					if (PlayerPrefs.GetString ("vase_change7") == vase_list [i].name) {
						vase.GetComponent<SpriteRenderer> ().sprite = vase_list [i];
						vase.SetActive (true);
						Debug.Log (vase.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// The painting is last in the chain, so this block shows no further sign.
		if (PlayerPrefs.GetInt ("painting_icon7") == 1) {
			Helper.Instance.enable_disable_objects (painting_sign, false);
			painting.GetComponent<BoxCollider> ().enabled = true;
			if (PlayerPrefs.GetString ("painting_change7") != null) {
				for (int i = 0; i < painting_list.Length; i++) {
					if (PlayerPrefs.GetString ("painting_change7") == painting_list [i].name) {
						painting.GetComponent<SpriteRenderer> ().sprite = painting_list [i];
						painting.SetActive (true);
						Debug.Log (painting.GetComponent<SpriteRenderer> ().sprite.name);
					}
				}
			}
		}
		// Started by string name, so renaming locks without changing this string stops the lock
		// overlays from clearing.
		StartCoroutine ("locks" );


	
	}


	/// <summary>
	/// Keys for the placed flags and saved sprite names; restat writes 0 to each one.
	/// </summary>
	private string[] prefnames = new string[]{ "floor_icon6", "floor_change6", "wall_icon6", "wall_change6", "sofa_icon6", "sofa_change6", "sofa_change7", "table_icon7", "table_change7",
		"tv_icon", "tv_change", "vase_icon7", "vase_change7", "painting_icon7", "painting_change7" };

	/// <summary>
	/// Waits 0.2s, then checks every Sign index i against the key "lockIcon_lu"+i. For an unlocked
	/// slot it turns off the overlay's button, renderer and collider, and enables the button on the
	/// overlay's parent, which is Sign[i] itself. Example: with nine signs it checks lu0 through
	/// lu8, and Start has always set lu0.
	/// </summary>
	IEnumerator locks(){
		yield return new WaitForSeconds (0.2f);
		for (int i = 0; i < Sign.Length; i++) {
			if (PlayerPrefs.GetInt ("lockIcon_lu" + i) == 1) {
				Sign [i].transform.GetChild(2).GetComponent<tk2dButton> ().enabled = false;
				Sign [i].transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = false;
				Sign [i].transform.GetChild(2).GetComponent<BoxCollider> ().enabled = false;
				Sign [i].transform.GetChild(2).parent.GetComponent<tk2dButton> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Reverses what Start does when no floor is placed: after 0.2s the floor sign and floor
	/// collider become usable again and `girl` is hidden.
	/// </summary>
	IEnumerator ok(){
		yield return new WaitForSeconds(0.2f);
		floor_sign.GetComponent<tk2dButton> ().enabled = true;
		Floor.GetComponent<BoxCollider> ().enabled = true;
		girl.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		// On Android the back button arrives as KeyCode.Escape. The scene "selection" must be in
		// the build settings for LoadLevel to find it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("selection");
		}
	}
	/// <summary>
	/// Cycles 1, 2, 3 and then resets to 0, so successive OK runs play amazing, cool, perfect,
	/// amazing and so on.
	/// </summary>
	int cheer_count=0;
	/// <summary>
	/// Plays the next cheer, waits 0.5s, then turns back on the nine colliders that close_all_col
	/// turned off. After another 0.2s it clears list_on_check and closes every panel, about 0.7s in
	/// all.
	/// </summary>
	IEnumerator OK() {
		cheer_count++;
		if (cheer_count == 1) {
			GameObject.Find ("amazing (1)").GetComponent<AudioSource> ().Play ();
		} 
		if (cheer_count == 2) {
			GameObject.Find ("cool (1)").GetComponent<AudioSource> ().Play ();
		}
		if (cheer_count == 3) {
			GameObject.Find ("perfect_02 (1)").GetComponent<AudioSource> ().Play ();
			cheer_count = 0;
		} 
		yield return new WaitForSeconds (0.5f);
		Floor.GetComponent<BoxCollider> ().enabled = true;
		wall.GetComponent<BoxCollider> ().enabled = true;
		sofa.GetComponent<BoxCollider> ().enabled = true;
		sofa1.GetComponent<BoxCollider> ().enabled = true;
		sofa2.GetComponent<BoxCollider> ().enabled = true;
		table.GetComponent<BoxCollider> ().enabled = true;
		Tv.GetComponent<BoxCollider> ().enabled = true;
		vase.GetComponent<BoxCollider> ().enabled = true;
		painting.GetComponent<BoxCollider> ().enabled = true;
		yield return new WaitForSeconds(0.2f);
		list_on_check = false;
		close_all_panel ();
	}

	/// <summary>
	/// x values 1 to 7 open the floor, wall, sofa, table, TV, vase and painting panels; 8 and 9
	/// open the vase and painting panels; any other x does nothing. Opening also turns off every
	/// furniture collider. The close branch leaves the colliders off until OK or ok1 runs. Example:
	/// with the floor panel open, panel_open(2) closes it and opens nothing.
	/// </summary>
	public void panel_open(int x){
		if (x == 1) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				floor_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				floor_panel.SetActive (false);
				list_on_check = false;

			}

		} else if (x == 2) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				wall_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				wall_panel.SetActive (false);
				list_on_check = false;

			}

		} else if (x == 3) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				sofa_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				sofa_panel.SetActive (false);
				list_on_check = false;

			}

		} else if (x == 4) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				table_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				table_panel.SetActive (false);
				list_on_check = false;

			}

		} else if (x == 5) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				tv_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				tv_panel.SetActive (false);
				list_on_check = false;

			}

		} else if (x == 6) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				vase_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				vase_panel.SetActive (false);
				list_on_check = false;

			}

		} else if (x == 7) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				painting_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				painting_panel.SetActive (false);
				list_on_check = false;

			}

		} else if (x == 8) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				vase_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				list_on_check = false;

			}

		} else if (x == 9) {
			if (list_on_check == false) {
				close_all_panel ();
				close_all_col ();
				painting_panel.SetActive (true);
				list_on_check = true;

			} else {
				close_all_panel ();
				list_on_check = false;

			}

		}
	}

	/// <summary>
	/// Turns off the colliders on all nine furniture objects so taps don't reach them while a panel
	/// is open; OK and ok1 are the inverse.
	/// </summary>
	void close_all_col(){
		Floor.GetComponent<BoxCollider> ().enabled = false;
		wall.GetComponent<BoxCollider> ().enabled = false;
		sofa.GetComponent<BoxCollider> ().enabled = false;
		sofa1.GetComponent<BoxCollider> ().enabled = false;
		sofa2.GetComponent<BoxCollider> ().enabled = false;
		table.GetComponent<BoxCollider> ().enabled = false;
		Tv.GetComponent<BoxCollider> ().enabled = false;
		vase.GetComponent<BoxCollider> ().enabled = false;
		painting.GetComponent<BoxCollider> ().enabled = false;
	}



	/// <summary>
	/// Leaves list_on_check unchanged, so each caller sets the flag itself.
	/// </summary>
	void close_all_panel(){
		floor_panel.SetActive (false);
		wall_panel.SetActive (false);
		sofa_panel.SetActive (false);
		table_panel.SetActive (false);
		tv_panel.SetActive (false);
		vase_panel.SetActive (false);
		painting_panel.SetActive (false);
	}

	#region Panel List


	/// <summary>
	/// i indexes floor_list. The floor appears at one of three start points and tweens to its
	/// resting spot over 0.5s, while the sprite is swapped at once. The wall sign is shown only if
	/// the wall has no sprite yet, so choosing a floor again later does not bring the wall sign
	/// back.
	/// </summary>
	public void Floor_change(int i){
		// The integer overload of Random.Range excludes its maximum, so round is 1, 2 or 3 and
		// exactly one start position below applies.
		int round = UnityEngine.Random.Range (1, 4);
		Floor.SetActive (true);
		floor_sign.SetActive (false);
		if (round == 1) {
			Floor.transform.localPosition = new Vector2 (-10f,  0);
		}
		if (round == 2) {
			Floor.transform.localPosition = new Vector2 (-0.2887959f,  2f);
		}
		if (round == 3) {
			Floor.transform.localPosition = new Vector2 (10f,  0);
		}
		Floor.transform.DOLocalMove (new Vector2 (-0.3f, -2.51f), 0.5f, false);

		Floor.GetComponent<SpriteRenderer> ().sprite = floor_list [i];
		PlayerPrefs.SetInt ("floor_icon6", 1);
		// Start uses this saved name to find the sprite again, so sprites within one list need
		// distinct names.
		PlayerPrefs.SetString ("floor_change6", Floor.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Floor.GetComponent<SpriteRenderer> ().sprite.name);
		// GameObject.Find only returns active objects, so "floor_sparkle" must be active in the
		// scene or this line throws.
		GameObject.Find ("floor_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (wall.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (wall_sign, true, 1.5f);
		}
	}



	/// <summary>
	/// Same steps as Floor_change, with the wall's resting position; the sofa sign is shown only
	/// while the sofa has no sprite.
	/// </summary>
	public void Wall_change(int i){
		int round = UnityEngine.Random.Range (1, 4);
		wall.SetActive (true);
		wall_sign.SetActive (false);
		if (round == 1) {
			wall.transform.localPosition = new Vector2 (-10f,  0);
		}
		if (round == 2) {
			wall.transform.localPosition = new Vector2 (-0.2887959f,  2f);
		}
		if (round == 3) {
			wall.transform.localPosition = new Vector2 (10f,  0);
		}
		wall.transform.DOLocalMove (new Vector2 (-0.3f, 0.36f), 0.5f, false);

		wall.GetComponent<SpriteRenderer> ().sprite = wall_list [i];
		PlayerPrefs.SetInt ("wall_icon6", 1);
		PlayerPrefs.SetString ("wall_change6", wall.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (wall.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("wall_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (sofa.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (sofa_sign, true, 1.5f);
		}
	}


	/// <summary>
	/// All three sofa objects start from the same random point but tween to different targets. Only
	/// `sofa` is activated here. The middle and side sprite names are saved under separate keys so
	/// that Start can restore both.
	/// </summary>
	public void Sofa_change(int i){
		int round = UnityEngine.Random.Range (1, 4);
		sofa.SetActive (true);
		sofa_sign.SetActive (false);
		if (round == 1) {
			sofa.transform.localPosition = new Vector2 (-10f,  0f);
			sofa1.transform.localPosition = new Vector2 (-10f,  0f);
			sofa2.transform.localPosition = new Vector2 (-10f,  0f);
		}
		if (round == 2) {
			sofa.transform.localPosition = new Vector2 (-0.2887959f, 2f);
			sofa1.transform.localPosition = new Vector2 (-0.2887959f, 2f);
			sofa2.transform.localPosition = new Vector2 (-0.2887959f, 2f);
		}
		if (round == 3) {
			sofa.transform.localPosition = new Vector2 (10f, 0f);
			sofa1.transform.localPosition = new Vector2 (10f, 0f);
			sofa2.transform.localPosition = new Vector2 (10f, 0f);
		}
		sofa.transform.DOLocalMove (new Vector2 (-0.31f, -1.45f), 0.5f, false);
		sofa1.transform.DOLocalMove (new Vector2 (2.81f, -0.45f), 0.5f, false);
		sofa2.transform.DOLocalMove (new Vector2 (-2.86f, -0.46f), 0.5f, false);

		// The same i indexes both lists, so sofa1_list and sofa_list each need more than i
		// elements.
		sofa.GetComponent<SpriteRenderer> ().sprite = sofa1_list [i];
		sofa1.GetComponent<SpriteRenderer> ().sprite = sofa_list [i];
		sofa2.GetComponent<SpriteRenderer> ().sprite = sofa_list [i];

		PlayerPrefs.SetInt ("sofa_icon6", 1);
		PlayerPrefs.SetString ("sofa_change6", sofa.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (sofa.GetComponent<SpriteRenderer> ().sprite.name);

		PlayerPrefs.SetInt ("sofa_icon7", 1);
		PlayerPrefs.SetString ("sofa_change7", sofa1.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (sofa1.GetComponent<SpriteRenderer> ().sprite.name);

		GameObject.Find ("sofa_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (table.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (table_sign, true, 1.5f);
		}
	}

	/// <summary>
	/// Same steps as Floor_change. The TV sign is shown only while the TV has no sprite.
	/// </summary>
	public void Table_change(int i){
		int round = UnityEngine.Random.Range (1, 4);
		table.SetActive (true);
		table_sign.SetActive (false);
		if (round == 1) {
			table.transform.localPosition = new Vector2 (-10f,  0);
		}
		if (round == 2) {
			table.transform.localPosition = new Vector2 (-0.2887959f,  2f);
		}
		if (round == 3) {
			table.transform.localPosition = new Vector2 (10f,  0);
		}
		table.transform.DOLocalMove (new Vector2 (-0.3f, -1.97f), 0.5f, false);

		table.GetComponent<SpriteRenderer> ().sprite = table_list [i];

		PlayerPrefs.SetInt ("table_icon7", 1);
		PlayerPrefs.SetString ("table_change7", table.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (table.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("table_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (Tv.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (tv_sign, true, 1.5f);
		}
	}


	/// <summary>
	/// The TV's start points lie low (y -4.81 or -4.61) and it rises to y 0.95; the vase sign
	/// appears only while the vase has no sprite.
	/// </summary>
	public void Tv_change(int i){
		int round = UnityEngine.Random.Range (1, 4);
		Tv.SetActive (true);
		tv_sign.SetActive (false);
		if (round == 1) {
			Tv.transform.localPosition = new Vector2 (-10.17f, -4.81f);
		}
		if (round == 2) {
			Tv.transform.localPosition = new Vector2 (-0.2887959f, -4.61f);
		}
		if (round == 3) {
			Tv.transform.localPosition = new Vector2 (10f, -4.81f);
		}
		Tv.transform.DOLocalMove (new Vector2 (-0.2887959f, 0.95f), 0.5f, false);

		Tv.GetComponent<SpriteRenderer> ().sprite = tv_list [i];

		PlayerPrefs.SetInt ("tv_icon", 1);
		PlayerPrefs.SetString ("tv_change", Tv.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (Tv.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("tv_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (vase.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (vase_sign, true, 1.5f);
		}
	}


	/// <summary>
	/// The first start point (1.68, -1.74) is close to the target (3.91, -1.58), so that variant is
	/// a short slide. The painting sign appears only while the painting has no sprite.
	/// </summary>
	public void Vase_change(int i){
		int round = UnityEngine.Random.Range (1, 4);
		vase.SetActive (true);
		vase_sign.SetActive (false);
		if (round == 1) {
			vase.transform.localPosition = new Vector2 (1.68f, -1.74f);
		}
		if (round == 2) {
			vase.transform.localPosition = new Vector2 (-0.2887959f, -4.61f);
		}
		if (round == 3) {
			vase.transform.localPosition = new Vector2 (10f, -4.81f);
		}
		vase.transform.DOLocalMove (new Vector2 (3.91f, -1.58f), 0.5f, false);

		vase.GetComponent<SpriteRenderer> ().sprite = vase_list [i];

		PlayerPrefs.SetInt ("vase_icon7", 1);
		PlayerPrefs.SetString ("vase_change7", vase.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (vase.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("vase_sparkle").GetComponent<ParticleSystem> ().Play ();
		if (painting.GetComponent<SpriteRenderer> ().sprite == null) {
			Helper.Instance.enable_disable_objects (painting_sign, true, 1.5f);
		}

	}


	/// <summary>
	/// End of the chain: it saves the sprite and plays the effect but reveals no further sign.
	/// </summary>
	public void painting_change(int i){
		int round = UnityEngine.Random.Range (1, 4);
		painting.SetActive (true);
		painting_sign.SetActive (false);
		if (round == 1) {
			painting.transform.localPosition = new Vector2 (-10f, 4.09f);
		}
		if (round == 2) {
			painting.transform.localPosition = new Vector2 (-0.2887959f, -4.61f);
		}
		if (round == 3) {
			painting.transform.localPosition = new Vector2 (10f, 4.09f);
		}
		painting.transform.DOLocalMove (new Vector2 (-3.38f, 1.2f), 0.5f, false);

		painting.GetComponent<SpriteRenderer> ().sprite = painting_list [i];

		PlayerPrefs.SetInt ("painting_icon7", 1);
		PlayerPrefs.SetString ("painting_change7", painting.GetComponent<SpriteRenderer> ().sprite.name);
		Debug.Log (painting.GetComponent<SpriteRenderer> ().sprite.name);
		GameObject.Find ("painting_sparkle").GetComponent<ParticleSystem> ().Play ();
	}

	/// <summary>
	/// Sets every prefnames key to int 0. Because the placed flags become 0, Start then treats
	/// every piece as unplaced.
	/// </summary>
	void restat()
	{
		for (int i = 0; i < prefnames.Length; i++) {



			PlayerPrefs.SetInt(prefnames[i],0);
			Debug.Log(PlayerPrefs.GetInt(prefnames[i]));

            Debug.Log(PlayerPrefs.GetString(prefnames[i] + "player pref name"));
		}

	}
	/// <summary>
	/// After 0.3s hides the purchase dialog and turns back on the button and collider that LockIcon
	/// turned off. GetName._currentObj must name an active object.
	/// </summary>
	IEnumerator Close(){
		yield return new WaitForSeconds (0.3f);
		Purchaze_Pannel.SetActive (false);
		GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = true;
	}


	/// <summary>
	/// Sets UIData.viewstate to 11 before calling UIData._Instance.ShowAdXX.
	/// </summary>
	IEnumerator getcoin(){
		print ("看视频");
        UIData.viewstate = 11;
        UIData._Instance.ShowAdXX ();
		yield return new WaitForSeconds(0.3f);
	}
	/// <summary>
	/// Adds 1000 to the stored balance and refreshes the label; for example, 250 becomes 1250.
	/// </summary>
	public void viewsuccesss(){
		PlayerPrefs.SetInt ("revenue", PlayerPrefs.GetInt ("revenue")+1000);
		Coin_text.GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("revenue").ToString ();
	}

	/// <summary>
	/// int.Parse throws FormatException if the price label is not a plain integer. The two ifs are
	/// not else-linked, but the first branch leaves the balance unchanged, so at most one of them
	/// runs. A balance equal to the price still buys: 200 against 200 leaves 0.
	/// </summary>
	IEnumerator Coin(){
		print ("金幣==========="+PlayerPrefs.GetInt ("revenue"));
		if(PlayerPrefs.GetInt ("revenue")<int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text) ){
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive(false);
			Not_Purched.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("revenue")>=int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text) ){
			// Example: a balance of 1500 and a price of 1000 store 500 and update the label.
			PlayerPrefs.SetInt ("revenue",PlayerPrefs.GetInt ("revenue")-int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text));
			Coin_text.GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("revenue").ToString ();
			// The lock icon's object name is also its key; for example, buying "lockIcon_lu3"
			// makes locks() clear Sign[3] on the next load.
			PlayerPrefs.SetInt (GetName._currentObj,1);
			// The parent's button is enabled before the icon is deactivated, because once inactive
			// the icon can no longer be found with GameObject.Find.
			GameObject.Find(GetName._currentObj).transform.parent.GetComponent<tk2dButton>().enabled=true;
			GameObject.Find(GetName._currentObj).SetActive(false);
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive(false);
			GameObject.Find ("done").GetComponent<AudioSource> ().Play ();
		}
		yield return new WaitForSeconds(0.3f);
	}
	/// <summary>
	/// Sets UIData.viewstate to 12 before calling ShowAdXX.
	/// </summary>
	IEnumerator Video(){
        UIData.viewstate = 12;
        UIData._Instance.ShowAdXX ();
		yield return new WaitForSeconds(0.3f);

	}

	/// <summary>
	/// Unlocks the current lock icon without charging coins, using the same steps as Coin's success
	/// branch but with no delay.
	/// </summary>
	public void view2success(){
		PlayerPrefs.SetInt (GetName._currentObj, 1);
		GameObject.Find(GetName._currentObj).transform.parent.GetComponent<tk2dButton>().enabled=true;
		GameObject.Find(GetName._currentObj).SetActive(false);
		Purchaze_Pannel.SetActive(false);
		GameObject.Find ("done").GetComponent<AudioSource> ().Play ();
	}



	/// <summary>
	/// Stores "Lunge" in GameManager.Instance.Scene_mini before the 0.3s wait and the switch to
	/// scene "main".
	/// </summary>
	IEnumerator Miniegame(){
		GameManager.Instance.Scene_mini = "Lunge";
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("main");
		GameObject.Find("bg_sound").GetComponent<AudioSource>().mute=true;
	}
	/// <summary>
	/// Closes all panels and colliders, then sets the price from the icon's name: "lockIcon_lu1"
	/// costs 200 and lu2 to lu8 cost 1000; any other name only closes things. After 0.3s it shows
	/// the dialog and disables that icon's button and collider until Close or ok1 enables them
	/// again.
	/// </summary>
	IEnumerator LockIcon(){
		close_all_panel ();
		close_all_col ();
		if (GetName._currentObj == "lockIcon_lu1") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="200";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		} else if (GetName._currentObj == "lockIcon_lu2") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;

		} else if (GetName._currentObj == "lockIcon_lu3") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;

		} else if (GetName._currentObj == "lockIcon_lu4") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;


		} else if (GetName._currentObj == "lockIcon_lu5") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;


		} else if (GetName._currentObj == "lockIcon_lu6") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;


		} else if (GetName._currentObj == "lockIcon_lu7") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;
		}else if (GetName._currentObj == "lockIcon_lu8") {
			Coin_purchazed.GetComponent<tk2dTextMesh>().text="1000";
			yield return new WaitForSeconds(0.3f);
			Purchaze_Pannel.SetActive (true);
			GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = false;

		}
	}

	/// <summary>
	/// Follows a failed purchase: hides Not_Purched, restores the colliders and panel state with
	/// OK's timing but no sound, about 0.9s in all, and then re-enables the lock icon that LockIcon
	/// disabled.
	/// </summary>
	IEnumerator ok1(){
		yield return new WaitForSeconds(0.2f);
		Not_Purched.SetActive (false);
		yield return new WaitForSeconds(0.5f);
		Floor.GetComponent<BoxCollider> ().enabled = true;
		wall.GetComponent<BoxCollider> ().enabled = true;
		sofa.GetComponent<BoxCollider> ().enabled = true;
		sofa1.GetComponent<BoxCollider> ().enabled = true;
		sofa2.GetComponent<BoxCollider> ().enabled = true;
		table.GetComponent<BoxCollider> ().enabled = true;
		Tv.GetComponent<BoxCollider> ().enabled = true;
		vase.GetComponent<BoxCollider> ().enabled = true;
		painting.GetComponent<BoxCollider> ().enabled = true;
		yield return new WaitForSeconds(0.2f);
		list_on_check = false;
		close_all_panel ();
		GameObject.Find (GetName._currentObj).GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find (GetName._currentObj).GetComponent<BoxCollider> ().enabled = true;
	}

}
	#endregion
