using UnityEngine;

/// <summary>
/// The ice-cream factory's state kept across scenes; made on first use when the scene has none.
/// Both daily flags are raised once a day, when the instance is made.
/// </summary>
public class GameManager2 : MonoBehaviour
{
    static GameManager2 _instance;
    public int coins_total_revenue;
    public string CurrIceCreamSceneName;
    public bool DailyReward;
    public bool dailyIndicator;

    public static GameManager2 Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager2>() ?? new GameObject("GameManager2").AddComponent<GameManager2>();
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
            DailyReward = dailyIndicator = UIData.isNewDay();
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
