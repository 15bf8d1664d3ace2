/*
 * Animates a first-bonus pop-up onto the screen and hides the menu's language pop-up while it is
 * enabled. Claiming the pop-up grants 200 cash once.
 */
using UnityEngine;

public class FirstBonus : MonoBehaviour {

    public GameObject[] anims;

	void Start()
	{
		// Each element in anims scales up from zero 0.15 s after the one before it, so the third
		// starts at 0.3 s.
		float delay = 0;
		for (int i = 0; i < anims.Length; i++)
		{
			iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5,
			                                       "delay", delay, "easeType", iTween.EaseType.easeOutBack));
			delay += 0.15f;
		}
	}

    private void OnEnable()
    {
        if (MenuHandler.instance.LanguagePopUp)
        {
            MenuHandler.instance.LanguagePopUp.SetActive(false);
        }
    }

    private void OnDisable()
    {
        if (MenuHandler.instance.LanguagePopUp)
        {
            MenuHandler.instance.LanguagePopUp.SetActive(true);
        }
    }

    public void OnCliaimClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
		CostsManager.AddCash(200);
		PluginManager.Instance.ShowToast("200 Cash Added Successfully");
		PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_FIRST_BONUS");
		MenuHandler.instance.MenuHandlerCashUpdate();
        // Setting FirstBonus to 1 stops MenuManager from activating this pop-up on later menu
        // loads.
        PlayerPrefs.SetInt("FirstBonus",1);
        gameObject.SetActive(false);
    }
}
