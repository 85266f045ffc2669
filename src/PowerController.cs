/*
 * Offers a speed booster. After a random wait, Helper moves the PowerX object, and tapping it
 * raises Time.timeScale for a random spell before the offer starts over. PowerReward and PowerX
 * hand off to each other as coroutines, and OnDestroy sets timeScale back to 1.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PowerController : MonoBehaviour
{
    public Sprite[] xxx;
    public int boosterTimer = 1;

    void Start()
    {

        StartCoroutine(PowerReward());
    }

    // Update is called once per frame
    void Update()
    {

    }

    // A restart or another scene destroys PowerController and the booster's coroutine with it, so
    // normal speed comes back here.
    void OnDestroy()
    {
        Time.timeScale = 1f;
    }

    public void _powerX()
    {
        GameObject.Find("s_click_ui").GetComponent<AudioSource>().Play();
        StartCoroutine(PowerX());

    }

    IEnumerator PowerX()
    {
        Helper.Instance.MoveObjectX("PowerX", 50.07f, 0.5f, 0f);
        // The sprite's name picks the boost: "4X" sets timeScale to 3 and "2X" sets it to 2. Any
        // other name leaves timeScale as it is.
        if (GameObject.Find("PowerX").GetComponent<SpriteRenderer>().sprite.name == "4X")
        {
            boosterTimer = 3; Helper.Instance.SetScale("power", 4f, 4f, 0f, 0f); Time.timeScale = boosterTimer;
        }
        if (GameObject.Find("PowerX").GetComponent<SpriteRenderer>().sprite.name == "2X")
        {
            boosterTimer = 2; Helper.Instance.SetScale("power", 4f, 4f, 0f, 0f);
            Time.timeScale = boosterTimer;
        }
        // WaitForSeconds counts scaled time, and integer Range never returns 60, so the wait is
        // 30–59 s. At timeScale 3 that passes in about 10–20 real seconds.
        yield return new WaitForSeconds(Random.Range(30, 60));
        boosterTimer = 1;
        Time.timeScale = 1f;
        Helper.Instance.SetScale("power", 0f, 0f, 0f, 0f);
        yield return new WaitForSeconds(Random.Range(30, 60));
        StartCoroutine(PowerReward());
    }

    IEnumerator PowerReward()
    {
        // Integer Random.Range(0, 2) returns 0 or 1, so only xxx's first two sprites are ever
        // picked.
        GameObject.Find("PowerX").GetComponent<SpriteRenderer>().sprite = xxx[Random.Range(0, 2)];
        yield return new WaitForSeconds(Random.Range(30, 60));
        Helper.Instance.MoveObjectX("PowerX", 20.07f, 0.5f, 0f);
    }
}
