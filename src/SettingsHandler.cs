/*
 * Drives the settings panel. On enable it hides the menu's language pop-up, staggers the pop-in
 * animation and syncs the two volume buttons to the saved Audio value. On disable it shows the
 * pop-up again. The other buttons play a click sound, then close the panel, show credits or open
 * external pages.
 */
using UnityEngine;
public class SettingsHandler : MonoBehaviour
{
    public GameObject[] anims;
    public GameObject VolumeOn, VolumeOff;
    public GameObject PromoButton;
    public GameObject CreditsBg;

    private void OnEnable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(false);
        float moveDelay = 0f;
        // Each element scales up from zero over 0.5 s, starting 0.15 s after the previous one, so
        // the fourth starts at 0.45 s and finishes at 0.95 s.
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", moveDelay, "easeType", iTween.EaseType.easeOutBack));
            moveDelay += 0.15f;
        }


        // A missing Audio key reads as 0 and shows VolumeOff, while any value other than 0 or 1
        // leaves both buttons as they were. Only the two click handlers set AudioListener.volume.
        if (PlayerPrefs.GetInt("Audio") == 0)
        {
            VolumeOff.SetActive(true);
            VolumeOn.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            VolumeOff.SetActive(false);
            VolumeOn.SetActive(true);
        }

        PromoCheck();


    }

    public void OnCreditsClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        CreditsBg.SetActive(true);



    }


    private void OnDisable()
    {

        if (MenuHandler.instance.LanguagePopUp)
        {
            MenuHandler.instance.LanguagePopUp.SetActive(true);
        }
    }



    void Start()
    {

    }
    void PromoCheck()
    {


    }
    private void Update()
    {
    }

    public void HomeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        gameObject.SetActive(false);
    }




    public void MoreGamesClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.MoreGames();
    }

    /// <summary>
    /// Clicking the visible VolumeOn button stores 0 and silences all audio. The next OnEnable
    /// shows that stored 0 as VolumeOff.
    /// </summary>
    public void OnVolumeOnClick()
    {
        VolumeOff.SetActive(true);
        VolumeOn.SetActive(false);
        PlayerPrefs.SetInt("Audio", 0);
        Debug.LogError(PlayerPrefs.GetInt("Audio"));
        AudioListener.volume = 0;
    }

    public void OnMuteButtonClick()
    {
        VolumeOn.SetActive(true);
        VolumeOff.SetActive(false);
        PlayerPrefs.SetInt("Audio", 1);
        Debug.LogError(PlayerPrefs.GetInt("Audio"));
        AudioListener.volume = 1;
    }





    public void OnPromoCodeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        Application.OpenURL("https://examplegamestudio.example/privacypolicy.html");
    }

}
