/*
 * Shows the sprites in animArray one after another on a renderer. It plays forward on its own
 * object from Start, looping if asked, and plays backward on a named object through
 * repeatAnimation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlinkAnimation : MonoBehaviour
{
    public Sprite[] animArray;
    public bool loop;
    public float time = 0.5f;
    void Start()
    {
        startAnimation();
    }
    void startAnimation()
    {
        StartCoroutine(waitforAnim());
    }
    IEnumerator waitforAnim()
    {
        for (int i = 0; i < animArray.Length; i++)
        {
            // The delay comes before each frame, so frame 0 appears one interval after starting.
            yield return new WaitForSeconds(time);
            this.gameObject.GetComponent<SpriteRenderer>().sprite = animArray[i];
        }
        if (loop)
        {
            StartCoroutine(waitforAnim());
        }

    }

    public void repeatAnimation(string name)
    {
        StartCoroutine(repeatAnimation2(name));
    }
    IEnumerator repeatAnimation2(string name)
    {
        // Plays from the last frame to the first on whatever object currently has the given name.
        for (int i = animArray.Length - 1; i >= 0; i--)
        {
            yield return new WaitForSeconds(time);
            GameObject.Find(name).GetComponent<SpriteRenderer>().sprite = animArray[i];
        }
    }

}
