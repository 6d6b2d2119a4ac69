/*
 * Keeps one ad object alive across scenes. Unless the RemoveAds preference is set, it initializes
 * the Admob plugin with the banner and video IDs, preloads an interstitial, and shows a top banner
 * once from Update. It also reloads the interstitial after each level load. ShowVideoInterstitial
 * shows an interstitial only when the plugin reports one is ready.
 */
using UnityEngine;
using admob;

public class AdmobAdManager : MonoBehaviour
{
    public static AdmobAdManager instance { get; set; }

    public string bannerID;
    public string videoID;

    float deltaTime = 0.0f;

    /// <summary>
    /// The first instance becomes the static one, and a later copy, such as one in a reloaded
    /// scene, destroys its own game object.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefsX.GetBool("RemoveAds") != true)
        {
            Admob.Instance().initAdmob(bannerID, videoID);
            Admob.Instance().loadInterstitial();
        }
        Debug.Log("Admob Starts");
    }


    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefsX.GetBool("RemoveAds") != true)
        {
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

            // Show Banner when user start the first gameplay
            if (isShownBanner != true)
            {
                isShownBanner = true;
                ShowBanner();
            }
        }
    }

    void OnLevelWasLoaded()
    {
        Admob.Instance().loadInterstitial();
    }

    /// <summary>
    /// Set once in Update, so the banner is requested only once per life of this object.
    /// </summary>
    bool isShownBanner = false;

    public void ShowBanner()
    {
        Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.TOP_CENTER, 1);
    }

    public void ShowVideoInterstitial()
    {
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
    }

}
