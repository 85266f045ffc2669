using UnityEngine;
using UnityEngine.UI; 
public class LoadIceCreamFactory : MonoBehaviour {
    public GameObject score;
    /// <summary>
    /// Static, so the value is shared by every instance and kept across scene loads.
    /// </summary>
    public static int finalScore;
    public static int AddScore;
  
}
