/*
 * Shows the purchase panel for three in-app products at PluginManager indices 0, 1 and 8. On
 * enable it fills their prices into T[0..2] and disables buttons for products the saved flags mark
 * as owned. Each buy button plays a click sound and purchases the same index whose price its text
 * shows. Closing the panel restores the language pop-up and refreshes the menu's cash.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
public class ShopHandler : MonoBehaviour
{
    public GameObject[] anims;
    public Text[] T;
    public GameObject NoadsButton,BunchOfSixButton, AllVehiclesButton;
    private void OnEnable()
    {
        // MenuHandler.instance must already exist whenever the panel is enabled or disabled.
        MenuHandler.instance.LanguagePopUp.SetActive(false);
        float moveDelay = 0f;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", moveDelay, "easeType", iTween.EaseType.easeOutBack));
            moveDelay += 0.15f;
        }

        PluginManager.Instance.SetProductText(0, T[0], PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(1, T[1], PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(8, T[2], PluginManager.InAppPriceType.Normal);

        if (PlayerPrefs.GetInt("Noads") == 1)
        {
            NoadsButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            NoadsButton.GetComponent<Button>().interactable = true;
        }
        // Owning all vehicles or the offer blocks the all-vehicles product, and any of the three
        // flags blocks the six-pack. For example, with only AllVeh at 1, both vehicle buttons are
        // disabled and no-ads stays enabled. The flags are read only here, so after a purchase the
        // buttons change only when the panel is reopened.
        if (PlayerPrefs.GetInt("AllVeh") == 1 || PlayerPrefs.GetInt("Offer")==1)
        {
            AllVehiclesButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            AllVehiclesButton.GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("BunchSix")==1 || PlayerPrefs.GetInt("Offer") == 1 || PlayerPrefs.GetInt("AllVeh")==1)
        {
            BunchOfSixButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            BunchOfSixButton.GetComponent<Button>().interactable = true;
        }
    }

    private void OnDisable()
    {

       

        MenuHandler.instance.LanguagePopUp.SetActive(true);
        MenuHandler.instance.MenuHandlerCashUpdate();

    }





    public void NoAdsClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(0, PluginManager.InAppPriceType.Normal);
    }
    public void UnlockAllVehClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(1, PluginManager.InAppPriceType.Normal);
    }
    public void BunchOfSix()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(8, PluginManager.InAppPriceType.Normal);
    }
    public void ShopBack()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        gameObject.SetActive(false);
    }

    public void OnMoreGamesClick()
    {
        PluginManager.Instance.MoreGames();
    }
}
