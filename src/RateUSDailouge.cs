using UnityEngine;
using DG.Tweening;

/// <summary>
/// The rate-us dialog; it stays scaled down until ShowCallOut.
/// </summary>
public class RateUSDailouge : MonoBehaviour
{
    public void ShowCallOut()
    {
        transform.DOScale(new Vector2(1f, 1f), 0.5f);
    }
}
