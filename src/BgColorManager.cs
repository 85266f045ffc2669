 /*
  * Picks a random number every half second and uses it to tint a group of sprites. Start launches
  * a single coroutine. Each pass picks a number from 1 to the child count of "bg", waits half a
  * second, and gives the color tied to that number to the first child of "Factory_1" and to each
  * of that child's children. The pass ends by starting a fresh copy of itself, so picks and
  * recolors continue while the component runs.
  */
 using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

public class BgColorManager : MonoBehaviour
{
    /// <summary>
    /// Holds the current pick; each pass reassigns it before any branch reads it.
    /// </summary>
    int counter;
    private void Start()
    {
        // Passes follow one another because each pass starts the next, so only one chain runs.
        StartCoroutine(ChangeBgColor());
    }
    IEnumerator ChangeBgColor()
    {
        // Integer Random.Range excludes its upper bound, so the +1 makes the child count
        // reachable: with 15 children under "bg" the pick is any of 1 to 15, and with none it is
        // always 1.
        counter = Random.Range(1, GameObject.Find("bg").transform.childCount+1);
        
        // The wait comes after the pick and before any recolor, so the first colors show half a
        // second after Start.
        yield return new WaitForSeconds(0.5f);
        // The bound is looked up again on every iteration; if the first child of "Factory_1" has
        // no children, the body never runs and even that parent keeps its color.
        for (int i = 0; i < GameObject.Find("Factory_1").transform.GetChild(0).childCount; i++)
            {
                // Each branch gives the parent and child i the same opaque color, so after the
                // first iteration the parent's value no longer changes in a pass.
                if (counter == 1)
                {

                // Color32 takes byte channels in red, green, blue, alpha order; alpha 255 is fully
                // opaque.
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(25, 43, 73, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(25, 43, 73, 255);
                }
                if (counter == 2)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 154, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 154, 116, 255);
                }
                if (counter == 3)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 217, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 217, 116, 255);
                }
                if (counter == 4)
                {
                // Picks 1 and 4 give the same color, so that color is twice as likely when both
                // are in range.
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(25, 43, 73, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(25, 43, 73, 255);
                }
                if (counter == 5)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 255, 134, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 255, 134, 255);
                }
                if (counter == 6)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 249, 209, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 249, 209, 255);
                }
                if (counter == 7)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 249, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 249, 255, 255);
                }
                if (counter == 8)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 116, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 116, 116, 255);
                }
                if (counter == 9)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(173, 116, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(173, 116, 255, 255);
                }
                // No branch handles 10 or anything above 15; such a pass leaves every color as it
                // was.
                if (counter == 11)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 116, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 116, 255, 255);
                }
                if (counter == 12)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(190, 116, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(190, 116, 255, 255);
                }
                if (counter == 13)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 157, 255, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(116, 157, 255, 255);
                }
                if (counter == 14)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(219, 255, 116, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(219, 255, 116, 255);
                }
                if (counter == 15)
                {
                GameObject.Find("Factory_1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 116, 234, 255);
                GameObject.Find("Factory_1").transform.GetChild(0).transform.GetChild(i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color32(255, 116, 234, 255);
                }
            }
        // The chain stops only when coroutines on this object stop, for example when the
        // GameObject is deactivated or destroyed.
        StartCoroutine(ChangeBgColor());
    }
}
