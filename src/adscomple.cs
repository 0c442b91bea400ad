/*
 * Grants in-game money saved in PlayerPrefs under my_money, which is read with a default of 5000.
 * Each social button pays 500 once and then stays disabled, and each has its own PlayerPrefs flag.
 * The ad methods try Unity Ads first, then Vungle, and show a message if neither has an ad ready.
 * A completed view from either network pays 500 only while durum is true; videoadsshow sets it and
 * extrahprunclick clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class adscomple : MonoBehaviour
{
    public GameObject kazancpaneli;
    public GameObject extrahprun;
    public string zoneId;
    public Button btn_face;
    public Button btn_twit;
    public Button btn_ytub;
    public Button btn_rate;
    public Text txtmessage;
    public Text txtmymoneyana;
    public Text txtmymoneyweapons;
    public int rewardQty = 500;

    [SerializeField] private string gameId = "YOUR_UNITY_ADS_GAME_ID";
    [SerializeField] private bool enableTestMode = false;
    /// <summary>
    /// This flag decides whether a finished ad pays the reward.
    /// </summary>
    bool durum = true;

    public void btnpolicy()
    {
        Application.OpenURL("https://www.game-studio.example/privacypolicy.html");
    }


    public void btnFace()
    {
        // A zero or missing flag means the reward is unclaimed; with no my_money saved yet, the
        // balance goes from 5000 to 5500.
        if (PlayerPrefs.GetInt("face", 0) == 0)
        {
            Application.OpenURL("https://www.facebook.com/Modern-Bullet-Fire-Online-FPS-Game-0000000000000000/");
            btn_face.interactable = false;
            PlayerPrefs.SetInt("face", 1);
            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) + 500);
        }
        else
        {
            // If the reward is already claimed, the button is only disabled again and nothing is
            // paid.
            btn_face.interactable = false;
        }
    }

    public void btnTwitter()
    {
        if (PlayerPrefs.GetInt("twit", 0) == 0)
        {
            Application.OpenURL("https://twitter.com/example_studio");
            btn_twit.interactable = false;
            PlayerPrefs.SetInt("twit", 1);
            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) + 500);
        }
        else
        {
            btn_twit.interactable = false;
        }
    }

    public void btnRate()
    {
        if (PlayerPrefs.GetInt("rate", 0) == 0)
        {
            Application.OpenURL("market://details?id=com.renrotia.modernbulletfire");
            btn_rate.interactable = false;
            PlayerPrefs.SetInt("rate", 1);
            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) + 500);
        }
        else
        {
            btn_rate.interactable = false;
        }
    }

    public void btnYTube()
    {
        if (PlayerPrefs.GetInt("ytube", 0) == 0)
        {
            Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
            btn_ytub.interactable = false;
            PlayerPrefs.SetInt("ytube", 1);
            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) + 500);
        }
        else
        {
            btn_ytub.interactable = false;
        }
    }

    void Start()
    {
        // Both ad networks are initialized at start so that either one can serve the ads requested
        // later.
        Vungle.init("YOUR_VUNGLE_APP_ID", string.Empty, string.Empty);

        Advertisement.Initialize(gameId, enableTestMode);

        // Buttons whose reward was claimed in an earlier session start disabled.
        if (PlayerPrefs.GetInt("face", 0) != 0)
            btn_face.interactable = false;

        if (PlayerPrefs.GetInt("twit", 0) != 0)
            btn_twit.interactable = false;

        if (PlayerPrefs.GetInt("rate", 0) != 0)
            btn_rate.interactable = false;

        if (PlayerPrefs.GetInt("ytube", 0) != 0)
            btn_ytub.interactable = false;
    }



    public void complatedbutton()
    {
        kazancpaneli.SetActive(false);
    }

    public void extrahprunclick()
    {
        if (Advertisement.IsReady())
        {
            // An empty zoneId is passed as null rather than as an empty string.
            if (string.IsNullOrEmpty(zoneId)) zoneId = null;

            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };

            Advertisement.Show(zoneId, options);
            extrahprun.SetActive(false);
            // This ad hides extrahprun instead of paying money, so durum is cleared before either
            // reward handler runs.
            durum = false;
        }
        else if (Vungle.isAdvertAvailable())
        {
            Vungle.playAd(true, string.Empty, 6);
            extrahprun.SetActive(false);
            durum = false;
        }
        else
        {
            txtmessage.text = "Sorry !!";
        }
    }

    public void videoadsshow()
    {
        // durum is set before showing so that a completed view pays, even after an earlier
        // extrahprunclick cleared it.
        durum = true;
        if (Advertisement.IsReady())
        {
            if (string.IsNullOrEmpty(zoneId)) zoneId = null;

            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };

            Advertisement.Show(zoneId, options);
        }
        else if (Vungle.isAdvertAvailable())
        {
            Vungle.playAd(true, string.Empty, 6);
        }
        else
        {
            txtmessage.text = "Sorry !!";
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
            Vungle.onPause();    // pause the ad when the app loses focus
        else
            Vungle.onResume();  // resume the ad when the app regains focus
    }



    /// <summary>
    /// Result callback for Unity Ads; only a finished view with durum true pays, while skipped and
    /// failed views are just logged.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Reward the user for watching the ad to completion.
                if (durum == true)
                {
                    kazancpaneli.SetActive(true);
                    txtmessage.text = "EARNED 500$ SOLDIER";
                    PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) + 500);
                    // Both balance labels are refreshed from the value just saved.
                    txtmymoneyana.text = PlayerPrefs.GetInt("my_money", 5000).ToString();
                    txtmymoneyweapons.text = PlayerPrefs.GetInt("my_money", 5000).ToString();
                }
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    /// <summary>
    /// The handler is attached only while the object is enabled, and OnDisable removes it, so a
    /// disabled or destroyed object gets no Vungle events.
    /// </summary>
    void OnEnable()
    {
        Vungle.onAdFinishedEvent += onAdFinishedEvent;
    }

    void OnDisable()
    {
        Vungle.onAdFinishedEvent -= onAdFinishedEvent;
    }

    void onAdFinishedEvent(AdFinishedEventArgs arg)
    {
        // This is the same reward as HandleShowResult, but for Vungle, where only a completed view
        // counts.
        if (arg.IsCompletedView && durum == true)
        {
            kazancpaneli.SetActive(true);
            txtmessage.text = "EARNED 500$ SOLDIER";
            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) + 500);
            txtmymoneyana.text = PlayerPrefs.GetInt("my_money", 5000).ToString();
            txtmymoneyweapons.text = PlayerPrefs.GetInt("my_money", 5000).ToString();
        }

    }

}
