/*
 * Runs a coin pickup whose payouts are listed in coinArray and whose remaining number is count. A
 * coroutine checks every 0.3 seconds and shows children 0 and 1 and enables the collider only
 * while count is above zero. CashYourCoin pays out the last amount, plays sounds, a particle and a
 * flight of child 2, and then updates the saved total and its label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class coinController : MonoBehaviour
{
    public int count;
    public List<int> coinArray = new List<int>();

    void Start()
    {
        
        count = 0;
        StartCoroutine(callCheck());
    }

    void CashYourCoin()
    {
        GameObject.Find("s_coin").GetComponent<AudioSource>().Play();
        GameObject.Find("s_coinbell").GetComponent<AudioSource>().Play();
        this.gameObject.transform.GetChild(3).GetComponent<ParticleSystem>().Play();
        this.gameObject.transform.GetChild(2).DOScale(Vector2.one, 0.5f);
        // These zero-length tweens wait one second and then snap the coin back to zero scale and
        // to its start position after the flight.
        this.gameObject.transform.GetChild(2).DOScale(Vector2.zero, 0).SetDelay(1f);
        this.gameObject.transform.GetChild(2).DOMove(GameObject.Find("coin_reciever").transform.position, 1f);
        this.gameObject.transform.GetChild(2).DOMove(this.gameObject.transform.position, 0).SetDelay(1f);
        // count is decremented before indexing, so it must lie between 1 and coinArray.Count. For
        // example, with count 3 and [5, 10, 20], count becomes 2, 20 is added and index 2 is
        // removed.
        count--;
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + coinArray[count]);

        print(PlayerPrefs.GetInt("coin"));
        GameObject.Find("coin_text").GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetInt("coin");
        coinArray.RemoveAt(count);
        if (count == 0)
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
    IEnumerator callCheck()
   {
        if (count > 0)
        {
            this.gameObject.transform.GetChild(0).localScale = Vector2.one;
            this.gameObject.GetComponent<BoxCollider>().enabled = true;
            this.gameObject.transform.GetChild(1).transform.localScale = new Vector2(1, 1);
        }
        else
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            this.gameObject.transform.GetChild(0).localScale = Vector2.zero;
            this.gameObject.transform.GetChild(1).transform.localScale = new Vector2(0, 0);
        }
        yield return new WaitForSeconds(0.3f);
        // Each check starts the next, so changes to count show within 0.3 seconds.
        StartCoroutine(callCheck());
    }
}
