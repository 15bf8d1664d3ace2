/*
 * Runs the level-complete screen. On enable it awards a random cash reward, posts it to a
 * leaderboard, staggers scale-in tweens and schedules the star and play-button reveals. Start runs
 * after that first OnEnable. It increments the LCCount completion counter, unlocks achievements at
 * counts 10 through 40 in steps of five, and queues the rate and share prompts. DoubleRewardCal
 * pays the same RewardCash again. The other buttons load scenes or call into PluginManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCompleteHandler : MonoBehaviour {
	
	public GameObject[] anims;
	public Text RewardCashText,TotalCash;
    public static LevelCompleteHandler instance;
    /// <summary>
    /// RewardCash is set on each enable and read again by DoubleRewardCal, so both payouts are
    /// equal.
    /// </summary>
    private int RewardCash;
     
    public GameObject DoubleRewardButton;
    public GameObject UnlockAllVehicles;
    public GameObject CongratsBG;
    public GameObject RewardStar1, RewardStar2, RewardStart3;
    public GameObject PlayButton;
    /// <summary>
    /// DoubleCash holds the last amount paid by DoubleRewardCal; because it is static, it outlives
    /// this screen's instance.
    /// </summary>
    public static int DoubleCash;

    void Awake()
    {
        // Creates the completion counter key before Start increments it.
        if (!PlayerPrefs.HasKey("LCCount"))
        {
            PlayerPrefs.SetInt("LCCount", 0);
        }
    }
   

    void OnEnable()
    {
        // The integer overload of Random.Range excludes its upper bound, so the reward is 500 to
        // 999.
        RewardCash = Random.Range(500, 1000);
        
        CostsManager.AddCash(RewardCash);

        RewardCashText.text = RewardCash.ToString();


        PluginManager.Instance.PushScoreToLeaderboard("LEADERBOARD_ID_CASH", RewardCash);

        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5,
                                                   "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay += 0.15f;
        }
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
        // Because the reward is always at least 500, one star or more always shows. For a reward
        // of 750 the first two checks pass, so Star1Anim is invoked twice and Star2Anim once; the
        // repeated call only re-activates a star that is already on.
        if (RewardCash >= 500)
        {
            Invoke("Star1Anim", 1f);
        }
        if (RewardCash >= 700)
        {
            Invoke("Star1Anim", 1f);
            Invoke("Star2Anim", 1.2f);
        }
        if (RewardCash >= 900)
        {
            Invoke("Star1Anim", 1f);
            Invoke("Star2Anim", 1.2f);
            Invoke("Star3Anim", 1.4f);
        }

        // This shrinks the unlock-all button to zero scale only when AllVeh is 1 and either the
        // bonus flag or the Offer preference allows it.
        if (!DailyBonus.CanShowUnlockAllVehicles || PlayerPrefs.GetInt("Offer") == 1)
        {
            if (PlayerPrefs.GetInt("AllVeh") == 1)
            {
                UnlockAllVehicles.GetComponent<RectTransform>().localScale = Vector3.zero;
            }
        }

        Invoke("PlayButtonOn", 1f);
    }

    public void Star1Anim()
    {
        RewardStar1.SetActive(true);
    }

    public void Star2Anim()
    {
        // Each star method also activates the lower stars, so any single call leaves a complete
        // row.
        RewardStar1.SetActive(true);
        RewardStar2.SetActive(true);
    }

    public void Star3Anim()
    {
        RewardStar1.SetActive(true);
        RewardStar2.SetActive(true);
        RewardStart3.SetActive(true);
    }

    public void PlayButtonOn()
    {
        PlayButton.SetActive(true);
        iTween.ScaleTo(PlayButton, iTween.Hash("scale", Vector3.one, "time", 0.5,
                                                   "delay", 0f, "easeType", iTween.EaseType.easeOutBack));
    }

    public void Rate()
    {
        PluginManager.Instance.ShowRatePopUp(PlayerPrefs.GetInt("LCCount"));
    }

    public void Share()
    {
        PluginManager.Instance.ShowSharePopUp(PlayerPrefs.GetInt("LCCount"));
    }

    public void PunchAnims()
    {
        // The pulse loops until OnDoubleRewardClick stops it with iTween.Stop.
        iTween.PunchScale(DoubleRewardButton, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
        if (DailyBonus.CanShowUnlockAllVehicles || PlayerPrefs.GetInt("Offer") == 0)
        {
            if (PlayerPrefs.GetInt("AllVeh") == 0)
            {
                iTween.PunchScale(UnlockAllVehicles, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
            }
        }
    }

    void Start()
    {
        // This is checked before the AllVeh branch below sets UnlockAllVehicles active or
        // inactive, so it sees the state the object had when Start began.
        if (DoubleRewardButton.activeInHierarchy && UnlockAllVehicles.activeInHierarchy)
        {
            Invoke("PunchAnims", 2f);
        }
        instance = this;
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Level_Completed);
        PluginManager.Instance.ShowLevelCompletedInterstitialAd();
        // Because the counter is incremented after OnEnable, OnNextClick sees the new value. On a
        // first completion the counter goes from 0 to 1.
        PlayerPrefs.SetInt("LCCount", PlayerPrefs.GetInt("LCCount") + 1);

        // Each check tests exact equality, so each achievement fires only on the completion that
        // reaches its count, for example the tenth.
        if (PlayerPrefs.GetInt("LCCount") == 10)
        {
			PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_10_LEVELS");
        }
        if (PlayerPrefs.GetInt("LCCount") == 15)
        {
			PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_15_LEVELS");
        }
        if (PlayerPrefs.GetInt("LCCount") == 20)
        {
			PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_20_LEVELS");
        }
        if (PlayerPrefs.GetInt("LCCount") == 25)
        {
			PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_25_LEVELS");
        }
        if (PlayerPrefs.GetInt("LCCount") == 30)
        {
			PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_30_LEVELS");
        }
        if (PlayerPrefs.GetInt("LCCount") == 35)
        {
			PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_35_LEVELS");
        }
        if (PlayerPrefs.GetInt("LCCount") == 40)
        {
			PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_40_LEVELS");
        }
        // Rate and Share both fire after 1 s, and both receive the already incremented count.
        Invoke("Rate", 1f);
        Invoke("Share",1f);
       
        if (PlayerPrefs.GetInt("AllVeh") == 0)
        {
            UnlockAllVehicles.SetActive(true);
        }
        else
        {
            UnlockAllVehicles.SetActive(false);
        }
    }

    public void UpdateLCTotalCash()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void FShare()
    {
        PluginManager.Instance.FacebookLogin(FacebookHandler_CaltaVo.SignIn.SHARE);
    }

    public void FLike()
    {
        // The page opens only when some network is reachable; otherwise a toast reports no
        // connection.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://www.facebook.com/exampleplay/");
        }
        else
        {
            PluginManager.Instance.ShowToast("No Internet");
        }
    }

    public void OnDoubleRewardClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
		PluginManager.Instance.ShowRewardedVideoAd(0,RewardType_CaltaVo.DoubleReward);
        iTween.Stop(DoubleRewardButton);
    }

    public void DoubleRewardInterOff()
    {
        DoubleRewardButton.GetComponent<Button>().interactable = false;
    }

    public void DoubleRewardCal()
    {
        // This adds RewardCash a second time, so a 600 reward totals 1200. Each call pays again,
        // and TotalCash only refreshes through UpdateLCTotalCash.
        LevelCompleteHandler.DoubleCash = RewardCash;
        CostsManager.AddCash(LevelCompleteHandler.DoubleCash);
    }

    public void OnNextClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        // When exactly one completion has been recorded, the congratulations panel is shown
        // instead of loading the vehicle selection scene.
        if (PlayerPrefs.GetInt("LCCount") == 1)
        {
            CongratsBG.SetActive(true);
        }
        else
        {
            SceneManager.LoadScene("VehicleSelection");
        }

    }

    public void OnUnlockAllVehiclesClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

		PluginManager.Instance.PurchaseProduct(1, PluginManager.InAppPriceType.Normal);
    }

    public void OnHomeClick()
    {
        if(Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SceneManager.LoadScene("menu");
    }

    public void OnFreeCashClick()
    {
		PluginManager.Instance.ShowRewardedVideoAd(0,RewardType_CaltaVo.Coins);
    }


    public void OnMoreGamesClick()
    {
        PluginManager.Instance.MoreGames();
    }

}
