using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;
public class LoadIceCreamFactory : MonoBehaviour {
    public GameObject score;
    /// <summary>
    /// Static, so the value is shared by every instance and kept across scene loads.
    /// </summary>
    public static int finalScore;
    public static int AddScore;
  
    /// <summary>
    /// The way back from the mini-game: the coins earned there go into the saved "revenue", which
    /// UIManager.Start banks into "coin", and are cleared so they count once; then the factory
    /// recorded by UIManager.MiniGame loads.
    /// </summary>
    void OnMouseDown()
    {
        PlayerPrefs.SetInt("revenue", PlayerPrefs.GetInt("revenue") + GameManager2.Instance.coins_total_revenue);
        GameManager2.Instance.coins_total_revenue = 0;
        SceneManager.LoadSceneAsync(GameManager2.Instance.CurrIceCreamSceneName);
    }
}
