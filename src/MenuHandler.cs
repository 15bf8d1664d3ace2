/*
 * Drives the main menu. Start shows the language pop-up, applies the saved Audio preference to the
 * global listener volume, publishes itself through instance, displays cash and picks the sign-in
 * or sign-out button from PluginManager's state. Each button handler plays a click sound when
 * Audio exists, then opens a panel, loads a scene or calls into PluginManager. FirstBonus uses
 * instance and LanguagePopUp to hide the pop-up and restore it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuHandler : MonoBehaviour {

    public GameObject SettingsBg;
    public GameObject StoreBg;
    public GameObject ShopBg, Loading, RateObj, RateButton;
    public GameObject LanguagePopUp;
    public UnityEngine.UI.Text TotalCash;
    public static MenuHandler instance;
    public GameObject SignInObj;
    public GameObject SignOutObj;
    void Start()
    {
        LanguagePopUp.SetActive(true);
        // A missing key reads as 0, so audio starts muted. Values other than 0 or 1 leave the
        // listener volume unchanged.
        if (PlayerPrefs.GetInt("Audio") == 0)
        {
            AudioListener.volume = 0f;
        }
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            AudioListener.volume = 1f;
        }
        instance = this;
        
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Menu_Page);
        CheckSignIn(PluginManager.Instance.IsSignedIn());
    }

	public void MenuHandlerCashUpdate()
	{
		TotalCash.text = CostsManager.GetAvaliableCash().ToString();
	}

	void OnEnable()
	{

	}

	void OnDisable()
	{

	}

    public void OnGplusButtonClick()
    {
		PluginManager.Instance.GoogleSignIn();
    }

    public void AcheivementsClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
		PluginManager.Instance.ShowAcheivments();
		Debug.LogError("Achievements");
    }
    public void LeaderBoardClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
		PluginManager.Instance.ShowLeaderboard();
		Debug.LogError("LeaderBoard");
    }

    public void MenuRate()
    {
        // The language pop-up is hidden before the rate panel opens over it.
        LanguagePopUp.SetActive(false);
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        RateObj.SetActive(true);
    }

    public void OnMoreGamesClick()
    {
        PluginManager.Instance.MoreGames();
    }

    public void SettingsClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SettingsBg.SetActive(true);
    }

    public void StoreClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        StoreBg.SetActive(true);

    }

    public void ShopClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        ShopBg.SetActive(true);
    }

    public void PlayButtonClick()
    {
        LanguagePopUp.SetActive(false);
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        // SceneManager.LoadScene completes on the next frame, so the Loading panel and the mute
        // below still take effect during the switch.
        SceneManager.LoadScene("VehicleSelection");
        Loading.SetActive(true);
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.mute = true;
        }
    }

    /// <summary>
    /// Exactly one of the two objects ends up active: the sign-out button when signed in, the
    /// sign-in button otherwise.
    /// </summary>
    private void CheckSignIn(bool sign)
    {
        if (sign)
        {
            SignOutObj.SetActive(true);
            SignInObj.SetActive(false);

        }
        else
        {
            SignOutObj.SetActive(false);
            SignInObj.SetActive(true);
        }
    }

}
