using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LastScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameManager.Instance.b_isRateCall = true;
        // The string form is needed so the coroutine can be looked up by name; the call-out
        // appears three seconds after the scene starts.
        StartCoroutine("RateUsCall");
    }

    IEnumerator RateUsCall()
    {
        yield return new WaitForSeconds(3);
        FindObjectOfType<RateUSDailouge>().ShowCallOut();
    }

    // Update is called once per frame
    void Update()
    {
       
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Back reloads the scene just before this one in build order.
            Application.LoadLevel(Application.loadedLevel - 1);

        }
    }

    
}
