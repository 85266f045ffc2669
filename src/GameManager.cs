/*
 * Keeps a single GameManager across scene loads: Instance returns the cached one, else finds one
 * among active objects, else creates an object for it. Awake makes the first instance survive
 * loads and destroys any later duplicate's whole object.
 */
using UnityEngine;

/// <summary>
/// Kept across scenes; made on first use when the scene has none.
/// </summary>
public class GameManager : MonoBehaviour
{
    static GameManager _instance;
    public string Scene_Name;
    public string Scene_mini;
    public bool b_isRateCall;

    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>() ?? new GameObject("GameManager").AddComponent<GameManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null || _instance == this)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
