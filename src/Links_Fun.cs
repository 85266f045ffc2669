/*
 * Holds the store, privacy and social-page links for the publisher account picked through
 * currentAccount. Start fills the three string fields once, and other scripts read them, as
 * Pause_Menu_New.facebook does.
 */
using UnityEngine;

public class Links_Fun : MonoBehaviour
{
    /// <summary>
    /// Each member selects one set of three links in account_links, so adding a member needs a
    /// matching branch there.
    /// </summary>
    public enum SelectAccount
    {
        DorriVex,
        ObleRa,
        RenreVik,
        NorsaRex,
        TelvoLio,
        DravoDex,
        SyraVio
    }

    /// <summary>
    /// Hidden from the Inspector because account_links overwrites these at Start for every account
    /// that has a branch, replacing values set in a scene.
    /// </summary>
    [HideInInspector]
    public string more;
    [HideInInspector]
    public string privacy;
    [HideInInspector]
    public string facebook;
    /// <summary>
    /// Read only by account_links, so changing it after Start has no effect until account_links
    /// runs again.
    /// </summary>
    public SelectAccount currentAccount;

    private void Start()
    {
       account_links();
    }

    /// <summary>
    /// DravoDex and SyraVio match no branch, so for them more, privacy and facebook keep whatever
    /// they held before.
    /// </summary>
    public void account_links()
    {
        if (currentAccount == SelectAccount.DorriVex)
        {
            more = "https://play.google.com/store/apps/dev?id=1000000000000000001&hl=en";
            privacy = "http://publisher-one.example/privacy-policy.html";
            facebook = "https://web.facebook.com/publisher-one/?ref=bookmarks";
        }
        if (currentAccount == SelectAccount.ObleRa)
        {
            more = "https://play.google.com/store/apps/dev?id=1000000000000000002";
            privacy = "http://publisher-two.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-two/";
        }
        if (currentAccount == SelectAccount.RenreVik)
        {
            more = "https://play.google.com/store/apps/dev?id=1000000000000000003";
            privacy = "http://publisher-three.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-three/";
        }
        if (currentAccount == SelectAccount.NorsaRex)
        {
            more = "https://play.google.com/store/apps/dev?id=1000000000000000004";
            privacy = "http://publisher-four.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-four/";
        }
        if (currentAccount == SelectAccount.TelvoLio)
        {
            more = "https://play.google.com/store/apps/dev?id=1000000000000000005";
            privacy = "http://publisher-five.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-five/";
        }
    }
}
