/*
 * Sets the dropdown to the current language index on wake, and on selection passes the chosen
 * caption text to LanguageHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguageHandler : MonoBehaviour {

    public Dropdown dropDownListMultiLanguage;

    void Awake()
    {
        dropDownListMultiLanguage.value = LanguageHandler.currentLanguageIndex;
    }

    public void SelectLanguage()
    {
        LanguageHandler.Instance.SetLanguageIndex(dropDownListMultiLanguage.captionText.text);
    }

    
}
