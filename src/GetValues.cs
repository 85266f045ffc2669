/*
 * Every second, reads the number in the score text, shows half of it in the coin text and stores
 * that half on GameManager2.Instance as coin revenue. OnEnable resets both texts and starts the
 * loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetValues : MonoBehaviour
{
    public GameObject score;
    public GameObject ScoreToCoin;
    public static int TotalScore;
    public static int TotalEarnedCoin;
    private void OnEnable()
    {
        

        StartCoroutine(_ShiftScoreIntoCoins());
     
        ScoreToCoin.GetComponent<Text>().text = "0";
        score.GetComponent<Text>().text = "0";
    }
    void Awake()
    {

    }
    void Start()
    {
        print("转换位置");
        GameObject.Find("Level/GameField").transform.localPosition = new Vector3(-3, 0, 0);

    }
    IEnumerator _ShiftScoreIntoCoins()
    {

        yield return new WaitForSeconds(1f);

        // int.Parse throws on text that is not a whole number, which ends this loop.
        TotalScore = int.Parse(score.GetComponent<Text>().text);
        print("Total Score" + TotalScore);
       
                // Integer division rounds down, so a score of 25 gives 12 coins.
                ScoreToCoin.GetComponent<Text>().text = (TotalScore / 2).ToString();
                GameManager2.Instance. coins_total_revenue = (TotalScore / 2);

        StartCoroutine(_ShiftScoreIntoCoins());

    }
}
