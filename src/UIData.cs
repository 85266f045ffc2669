/*
 * Keeps one persistent object that links the game to the Android activity. Awake registers the
 * singleton and stores the current activity in the static s_jo, and the ad, start and quit methods
 * then forward calls to static Java methods on it. isNewDay tracks calendar days in PlayerPrefs,
 * and Probability rolls a percentage. viewsuccess reads the static viewstate, set by other code,
 * and calls the matching room component's reward method.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIData : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later instance destroys its own game object.
    /// </summary>
    public static UIData _Instance;

    public int Switch;
    public static AndroidJavaObject s_jo;
    public static int viewstate;
    
    private void Awake()
    {
        // The instance that claims _Instance survives scene loads. Destroy is deferred, so a
        // duplicate still runs the rest of Awake before it is removed.
        if (_Instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            _Instance = this;
        }
        else
        {
            if (_Instance != this)
            {
                Destroy(this.gameObject);
            }
        }
        AndroidSingle();

        print("awake");
    }
    public void AndroidSingle()
    {
        // s_jo is static, so the activity lookup runs once per process. If it fails, s_jo stays
        // null and the next call tries again.
        if (s_jo == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (s_jo == null)
            {
                UnityEngine.Debug.LogError("get static object fail***");
                return;
            }

            
            Debug.Log("jni init finish");
        }
    }
    public void showyinsi()
    {
        s_jo.CallStatic("showXiYi");
    }
    public void ShowAd(string a)
    {
        UnityEngine.Debug.Log("调用安坐原生==========" + a);
        s_jo.CallStatic("showAdInGame",a);
    }
    public void ShowAdXX()
    {
        UnityEngine.Debug.Log("开始调用安卓");
        s_jo.CallStatic("showVideoInGame");
        UnityEngine.Debug.Log("显示广告1");
    }
    public void ShowAdZS()
    {
        UnityEngine.Debug.Log("开始调用安卓");
        s_jo.CallStatic("exitGame", "2");
        UnityEngine.Debug.Log("显示广告2");
    }
    public void ShowAdBN()
    {
        UnityEngine.Debug.Log("开始调用安卓");
        // Only the banner and icon methods check s_jo; they skip the Java call when it is null.
        if (s_jo != null)
        {
            s_jo.CallStatic("showBannerInGame");
        }
        UnityEngine.Debug.Log("显示广告3");
    }
    public void hideAdBN()
    {
        UnityEngine.Debug.Log("开始调用安卓");
        if (s_jo != null)
        {
            s_jo.CallStatic("hideBannerInGame");
        }
        UnityEngine.Debug.Log("显示广告4");
    }
    //原生 icon广告

    public void showAdicon()
    {
        UnityEngine.Debug.Log("显示原生icon");
        if (s_jo != null)
        { 
        s_jo.CallStatic("showAdiconInGame");
        }
    }

    //原生 icon广告关闭
    public void hideAdicon()
    {
        UnityEngine.Debug.Log("隐藏原生icon");
        if (s_jo != null)
        {
            s_jo.CallStatic("hideAdiconInGame");
        }
    }

    public void SwitchPay(string b)
    {
        // int.Parse throws on null or non-numeric input, and Switch then keeps its old value.
        Switch = int.Parse(b);
        UnityEngine.Debug.Log("=========="+"java调用Unity+++++++++=="+"call set ad switch"+ "Unity" + b);
    }
    public void UnityStar()
    {
        s_jo.CallStatic("JavaStar");
        UnityEngine.Debug.Log("==========" + "调用java" + "+++++++++==" + "JavaStar");
    }
    public static bool isNewDay()
    {
        // AllDay gains one '/'-prefixed long date per new day. The check is a substring match on
        // the local, culture-formatted date, so the first call on a day records it and returns
        // true, and later calls that day return false.
        if (!UnityEngine.PlayerPrefs.GetString("AllDay").Contains(System.DateTime.Now.ToLongDateString()))
        {
            UnityEngine.PlayerPrefs.SetString("AllDay", UnityEngine.PlayerPrefs.GetString("AllDay") + "/" + System.DateTime.Now.ToLongDateString());
            return true;
        }
        return false;
    }

    public void QuitGame()
    {
        UnityEngine.Debug.Log("开始调用安卓");
        s_jo.CallStatic("QuitGame");
        UnityEngine.Debug.Log("退出游戏");
    }
    
    // Update is called once per frame
    void Update()
    {
        
        
    }
    public bool Probability(int id)
    {
        // With int arguments Range excludes the upper bound, so RandomValue runs from 1 to 100 and
        // the result is true with chance (id - 1)%. For example, id 30 passes on 1..29, which is
        // 29%. An id of 1 or less never passes, and any id above 100 always does.
        int RandomValue = UnityEngine.Random.Range(1, 101);
        if (RandomValue < id)
            return true;
        
        return false;
    }
    public  void viewsuccess()
    {
        // All seven objects are looked up by name on every call, though only one is used. If the
        // object that viewstate selects is absent, GetComponent is called on null and throws.
        GameObject Bdr = GameObject.Find("Bedroom");
        GameObject Drr = GameObject.Find("Drawing_room");
        GameObject Frr = GameObject.Find("FrontDesign");
        GameObject Kir = GameObject.Find("KidsRoom");
        GameObject Ktr = GameObject.Find("Kitchen");
        GameObject Lun = GameObject.Find("lunge");
        GameObject Str = GameObject.Find("StudyRoom");
        UnityEngine.MonoBehaviour.print("视频成功");
        // Values 1 to 14 pair up per room: odd values call viewsuccesss and even values call
        // view2success, so 9 reaches the kitchen's first reward. Any other value does nothing.
        if (UIData.viewstate==1)
        {
            Bdr.GetComponent<bedroom>().viewsuccesss();
        }
        else if (UIData.viewstate == 2)
        {
            Bdr.GetComponent<bedroom>().view2success();
        }
        else if (UIData.viewstate == 3)
        {
            Drr.GetComponent<drawingroom>().viewsuccesss();
        }
        else if (UIData.viewstate == 4)
        {
            Drr.GetComponent<drawingroom>().view2success();
        }else if (UIData.viewstate == 5)
        {
            Frr.GetComponent<Frontdesign>().viewsuccesss();
        }
        else if (UIData.viewstate == 6)
        {
            Frr.GetComponent<Frontdesign>().view2success();
        }
        else if (UIData.viewstate == 7)
        {
            Kir.GetComponent<kidsRoom>().viewsuccesss();
        }
        else if (UIData.viewstate == 8)
        {
            Kir.GetComponent<kidsRoom>().view2success();
        }
        else if (UIData.viewstate == 9)
        {
            Ktr.GetComponent<kitchenDec>().viewsuccesss();
        }
        else if (UIData.viewstate == 10)
        {
            Ktr.GetComponent<kitchenDec>().view2success();
        }
        else if (UIData.viewstate == 11)
        {
            Lun.GetComponent<lunge>().viewsuccesss();
        }
        else if (UIData.viewstate == 12)
        {
            Lun.GetComponent<lunge>().view2success();
        }
        else if (UIData.viewstate == 13)
        {
            Str.GetComponent<Studyroom>().viewsuccesss();
        }
        else if (UIData.viewstate == 14)
        {
            Str.GetComponent<Studyroom>().view2success();
        }


    }

}
