/*
 * Counts packets dropped into a loading trigger, fills a bar and sends the parent truck away once
 * the count reaches its capacity. The script sits on a child of the truck sprite:
 * resetTruckCapacity reads the parent's sprite name to set capacity, runs in Start and then every
 * second, and also redraws the label. OnTriggerEnter depends on capacity already being set,
 * because it divides by it. packCcounter is shared by the trigger, by SetPackCounter (which resets
 * it when the leave tween ends) and by resetTruckCapacity (which resets it when truck_flag is
 * false). ResetTrucks loads each unit's saved truck sprite for the current factory scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GetTruckInfo : MonoBehaviour {
	/// <summary>
	/// Packets loaded so far. It goes back to 0 in SetPackCounter, or in resetTruckCapacity when
	/// truck_flag is false.
	/// </summary>
	public int packCcounter;

	/// <summary>
	/// Packets needed to fill the truck. resetTruckCapacity sets it from the parent sprite's name.
	/// </summary>
	private int capacity;
	private int _cChecker;
	/// <summary>
	/// When set to false, the next resetTruckCapacity tick empties the bar, zeroes packCcounter and
	/// sets this back to true.
	/// </summary>
	public bool truck_flag = true;


	/// <summary>
	/// Set to 10f / capacity; only the debug print in OnTriggerEnter reads it.
	/// </summary>
	float part;
	// Use this for initialization
	void Start () {
        // Called once right away so capacity is set before any trigger, then repeated every second
        // so a changed sprite changes capacity.
        resetTruckCapacity();
        InvokeRepeating("resetTruckCapacity", 1, 1);
        ResetTrucks();
    }

    /// <summary>
    /// For each child of UnitController, builds the key child name + "Factory_N", where N comes
    /// from the active scene name. It then loads the Resources sprite path saved under that key
    /// into the renderer at GetChild(0).GetChild(5).GetChild(4). An empty value falls back to
    /// "truck/truck_1". Scenes other than the five listed change nothing. Every instance of this
    /// script repeats this for all units.
    /// </summary>
    void ResetTrucks ()
    {
        for ( int i=0; i<GameObject.Find("UnitController").transform.childCount; i++)
        {
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_4")
            {
                if(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_4") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_4") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_4"));

                }
                
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_1")
            {
                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_1") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_1") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_1"));

                }
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_2")
            {
                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_2") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_2") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_2"));

                }
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_3")
            {
                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_3") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_3") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_3"));

                }
            }
            if (SceneManager.GetActiveScene().name == "3_GamePlay_Factory_5")
            {
                if (PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_5") == null || PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_5") == "")
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("truck/truck_1");
                }
                else
                {
                    GameObject.Find("UnitController").transform.GetChild(i).GetChild(0).GetChild(5).GetChild(4).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(PlayerPrefs.GetString(GameObject.Find("UnitController").transform.GetChild(i).name + "Factory_5"));

                }
            }
            
        }
    }

    // Update is called once per frame
    void Update () {

	}

	/// <summary>
	/// Counts a packet only when this object and the other collider are both tagged "packet".
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (gameObject.tag == "packet" && other.gameObject.tag == "packet") {


			GameObject.Find ("s_coinbell").GetComponent<AudioSource> ().Play ();
			print ("c + " + part);
			// Turning the collider off stops one packet from being counted on several contacts;
			// waitoenable turns it back on after 1 second.
			gameObject.GetComponent<BoxCollider> ().enabled = false;

		
			// The bar's x scale grows by 1/capacity per packet. With capacity 10, each packet adds
			// 0.1, so ten packets take it from 0 to 1.
			gameObject.transform.parent.GetChild (0).GetChild (0).transform.localScale = new Vector2 (gameObject.transform.parent.GetChild (0).GetChild (0).transform.localScale.x+1f/capacity , gameObject.transform.parent.GetChild (0).GetChild (0).transform.localScale.y);
			gameObject.transform.parent.transform.DOShakePosition (0.3f,0.3f,1,90,false).SetEase (Ease.Linear);
			StartCoroutine (waitoenable ());
			packCcounter++;
			// The label shows packets left, then the payout capacity*50 + capacity + 300. With
			// capacity 10 and 3 packets loaded, this gives "7 |810".
			gameObject.transform.parent.GetChild (0).GetChild (1).GetComponent<tk2dTextMesh> ().text = (capacity-packCcounter).ToString () + " |" + (capacity * 5 * 10 + (capacity + 300));
			// On the packet that fills the truck, the first tween starts after 1 s and lasts 0.5
			// s, then calls SetPackCounter. The second tween starts at 2 s, so the reset happens
			// before the return move.
			if (packCcounter == capacity) {
				gameObject.transform.parent.transform.DOLocalMove (new Vector2 (40.43f, -8.74f), 0.5f).OnComplete (()=>SetPackCounter ()).SetDelay (1f);

				gameObject.transform.parent.DOLocalMove (new Vector2 (13.87f, -3.9f), 0.5f).SetEase (Ease.Linear).SetDelay (2f);
				Helper.Instance.PlaySound ("s_coin",0);
				Helper.Instance.PlaySound ("s_coinbell",0.3f);
				GameObject.Find ("s_truck_go").GetComponent<AudioSource> ().Play ();
				GameObject parentY = gameObject.transform.parent.gameObject.transform.parent.gameObject;
				print (parentY.name);
				// Adds the same payout shown on the label to coinArray on the coinController,
				// found on the first child of the grandparent's parent, and increases its count.
				parentY.transform.parent.GetChild(0).GetComponent<coinController>().coinArray.Add( capacity * 5 * 10 + (capacity + 300));
				parentY.transform.parent.GetChild (0).GetComponent<coinController> ().count++;
				parentY.transform.parent.GetChild (0).transform.GetChild (3).GetComponent<ParticleSystem> ().Play ();

				GameObject.Find ("coin_text").GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("coin");

			}
		}
	}

	/// <summary>
	/// Empties the bar with scale (0, 1) and resets the counter. It runs as the OnComplete callback
	/// of the leave tween.
	/// </summary>
	void SetPackCounter ()
	{
		gameObject.transform.parent.GetChild (0).GetChild (0).transform.localScale = new Vector2 (0, 1);
		packCcounter = 0;
	}

	/// <summary>
	/// Waits one second, then turns the collider back on after OnTriggerEnter turned it off.
	/// </summary>
	IEnumerator waitoenable ()
	{
		yield return new WaitForSeconds (1);
		this.gameObject.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Maps sprite names truck_1 to truck_13 to rising capacities from 10 to 120, and truck_14 to
	/// 25. Any other name leaves capacity at its last value.
	/// </summary>
	void resetTruckCapacity ()
	{
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_1") {
			capacity = 10;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_2") {
			capacity = 15;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_3") {
			capacity = 20;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_4") {
			capacity = 35;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_5") {
			capacity = 40;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_6") {
			capacity = 45;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_7") {
			capacity = 50;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_8") {
			capacity = 65;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_9") {
			capacity = 70;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_10") {
			capacity = 75;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_11") {
			capacity = 100;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_12") {
			capacity = 105;
		}
		if (gameObject.transform.parent.GetComponent<SpriteRenderer> ().sprite.name == "truck_13") {
			capacity = 120;
		}
        if (gameObject.transform.parent.GetComponent<SpriteRenderer>().sprite.name == "truck_14")
        {
            capacity = 25;
        }
        // Empties the bar but keeps its y scale, then clears the flag so this happens only once
        // per request.
        if (!truck_flag) {
			gameObject.transform.parent.GetChild (0).GetChild (0).transform.localScale = new Vector2 (0, gameObject.transform.parent.GetChild (0).GetChild (0).transform.localScale.y);
			truck_flag = true;
			packCcounter = 0;
		}

		// With capacity 10, part is 1.0; with 40, it is 0.25.
		part = 10f / capacity;

		// Redraws the label every tick, so a new capacity shows within a second even if no packet
		// arrives.
		gameObject.transform.parent.GetChild (0).GetChild (1).GetComponent<tk2dTextMesh> ().text = (capacity-packCcounter).ToString () + " |" + (capacity * 5 * 10 + (capacity + 300));

	}

}
