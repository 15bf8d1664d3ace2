/*
 * Runs the cash store panel. While enabled, it refreshes TotalText from CostsManager every frame.
 * On enable, it hides the menu's language pop-up, staggers the pop-in animation and fills six
 * price texts. Each pack button plays a click sound and buys the product at the same index as its
 * price text (2 through 7), so a text and its button must stay paired. The free-cash button
 * requests rewarded ad 0 with a coin reward.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
public class StoreHandler : MonoBehaviour
{
    public GameObject[] anims;
    public Text Mini, Maga, Saver, Pro, Ultra,Mega;
    public Text TotalText;
    /// <summary>
    /// Set in Start, so other code reading it gets nothing until Start has run, which Unity does
    /// after the first OnEnable.
    /// </summary>
    public static StoreHandler instance;

    private void Start()
    {
        instance = this;
    }
    public void OnStoreCashUpdate()
    {

        if (TotalText)
        {
            // When TotalText is unassigned, the refresh does nothing.
            TotalText.text = CostsManager.GetAvaliableCash().ToString();
        }

    }
    private void OnEnable()
    {
        // With no MenuHandler, the pop-up change and this first refresh are skipped, but Update
        // still refreshes the total from the first frame.
        if (MenuHandler.instance)
        {
            MenuHandler.instance.LanguagePopUp.SetActive(false);
            OnStoreCashUpdate();
        }

        float moveDelay = 0f;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", moveDelay, "easeType", iTween.EaseType.easeOutBack));
            moveDelay += 0.15f;
        }



        PluginManager.Instance.SetProductText(2, Mini, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(3, Maga, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(4, Saver, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(5, Pro, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(6, Ultra, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText(7, Mega, PluginManager.InAppPriceType.Normal);
    }

    private void OnDisable()
    {

        if (MenuHandler.instance)
        {
            MenuHandler.instance.LanguagePopUp.SetActive(true);
        }

    }

    private void Update()
    {
        // Polling every frame lets cash added by a purchase or reward appear without any callback
        // into this class.
        OnStoreCashUpdate();

    }
    public void OnMiniClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(2, PluginManager.InAppPriceType.Normal);
    }
    public void OnMagaClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(3, PluginManager.InAppPriceType.Normal);
    }
    public void OnSaverClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(4, PluginManager.InAppPriceType.Normal);
    }
    public void OnProclick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(5, PluginManager.InAppPriceType.Normal);
    }
    public void OnUltra()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(6, PluginManager.InAppPriceType.Normal);
    }
    public void OnMegaClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PluginManager.Instance.PurchaseProduct(7, PluginManager.InAppPriceType.Normal);
    }


    public void StoreBack()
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

    public void OnFreCashClick()
    {
        PluginManager.Instance.ShowRewardedVideoAd(0,RewardType_CaltaVo.Coins);
    }
}
