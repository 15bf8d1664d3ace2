/*
 * Checks the rules the jobs rest on: how CostsManager stores cash, video counts and unlocks in
 * prefs, the language singleton and title splitting, which shop buttons ownership disables, the
 * network gates, the weekend offer counter, the cash and video gates in the yard, the salesperson
 * texts for each vehicle, and the reward star bands. Most tests read prefs or shown objects
 * straight after a Tap. Several change prefs directly between taps to reach a branch without
 * playing up to it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, related cases grouped.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void CostsManagerKeepsCashVideosAndUnlocksInPrefs()
    {
        // Fresh prefs start at zero cash, so adding 700 and deducting 200 leaves 500 in the Cash
        // pref.
        CostsManager.AddCash(700);
        CostsManager.DeductCash(200);
        Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
        // BathTub starts needing two videos and DustBin none, and each decrement lowers the count
        // by one.
        Assert.Equal(2, CostsManager.GetVideoCount("BathTub"));
        CostsManager.DecrementVideoCount("BathTub");
        Assert.Equal(1, CostsManager.GetVideoCount("BathTub"));
        Assert.Equal(0, CostsManager.GetVideoCount("DustBin"));
        Assert.False(CostsManager.IsVUnLocked("Sofa"));
        CostsManager.UnLockVehicle("Sofa");
        Assert.True(CostsManager.IsVUnLocked("Sofa"));
        Assert.False(CostsManager.IsVUnLocked("Train"));
        // Either the Offer pref or the AllVeh pref unlocks Train without an unlock of its own;
        // each is set alone so that both paths are shown.
        PlayerPrefs.SetInt("Offer", 1);
        Assert.True(CostsManager.IsVUnLocked("Train"));
        PlayerPrefs.SetInt("Offer", 0);
        PlayerPrefs.SetInt("AllVeh", 1);
        Assert.True(CostsManager.IsVUnLocked("Train"));
    }

    [Fact]
    public void LanguageHandlerStartsOnTheSavedLanguageStaysSingleAndMatchesNamesLoosely()
    {
        // A saved LanguageIndex of 1 applies at the first scene start, before any dropdown change.
        Launch(("FirstBonus", 1), ("LanguageIndex", 1));
        Assert.Equal("Jouer", Text("PlayLabel"));
        Assert.Equal("Francais", Text("Caption"));
        // After a restart and a trip to the yard and back, exactly one LanguageHandler and one
        // Audio object exist, so the kept objects do not pile up.
        Scenes.Start();
        Tap("MenuHandler.PlayButtonClick");
        Tap("ThirdPersonController.OnHomeClick");
        Wait(0.1f);
        Assert.Single(EngineLoop.Live(), g => g.GetComponent<LanguageHandler>() != null);
        Assert.Single(EngineLoop.Live(), g => g.GetComponent<Audio>() != null);
        // The name matches despite the surrounding spaces and lower case, so " english " selects
        // index 0 and the menu returns to English.
        LanguageHandler.Instance.SetLanguageIndex(" english ");
        Assert.Equal(0, PlayerPrefs.GetInt("LanguageIndex"));
        Assert.Equal("Play", Text("PlayLabel"));
    }

    [Fact]
    public void TextObserverBreaksBeforeTheMiddleWord()
    {
        Launch(("FirstBonus", 1));
        TextObserver title = Obj("Title").GetComponent<TextObserver>();
        // Each word gains a leading space, and the break goes before the word at half the count
        // rounded down: with four words it comes before c at index 2, and with five words also
        // before c.
        title.OnLanguageChanged("a b c d");
        Assert.Equal(" a b\n c d", Text("Title"));
        title.OnLanguageChanged("a b c d e");
        Assert.Equal(" a b\n c d e", Text("Title"));
    }

    [Fact]
    public void MutedPrefMutesTheMenuAndShowsTheMutedIcon()
    {
        // Audio 0 mutes at launch, and the settings panel opens on the muted icon.
        Launch(("FirstBonus", 1), ("Audio", 0));
        Assert.Equal(0f, AudioListener.volume);
        Tap("MenuHandler.SettingsClick");
        Assert.True(Shown("VolumeOff") && !Shown("VolumeOn"));
    }

    [Fact]
    public void ShopDisablesWhatOfferOrBunchAlreadyCovers()
    {
        // Offer covers all vehicles and the bunch, which leaves only no-ads buttonable, while
        // BunchSix alone disables just its own button. The flags are read when the shop opens, so
        // it is closed and reopened after the prefs change.
        Launch(("FirstBonus", 1), ("Offer", 1));
        Tap("MenuHandler.ShopClick");
        bool[] Interactable() => new[] { "NoAdsButton", "AllVehiclesButton", "BunchOfSixButton" }.Select(b => Obj(b).GetComponent<Button>().interactable).ToArray();
        Assert.Equal(new[] { true, false, false }, Interactable());
        Tap("ShopHandler.ShopBack");
        PlayerPrefs.SetInt("Offer", 0);
        PlayerPrefs.SetInt("BunchSix", 1);
        Tap("MenuHandler.ShopClick");
        Assert.Equal(new[] { true, true, false }, Interactable());
    }

    [Fact]
    public void SocialAndShareNeedTheNetwork()
    {
        Launch(("FirstBonus", 1));
        // Offline, the social click pays nothing and its button stays, and neither share unlocks
        // BathTub. Once a carrier network is reachable the first share unlocks it and the drive
        // button appears, so that kind of connection also counts.
        Tap("Application.internetReachability NotReachable");
        Tap("SB.Click 1");
        Wait(1);
        Assert.Equal(0, CostsManager.GetAvaliableCash());
        Assert.True(Shown("Instagram"));
        Tap("MenuHandler.PlayButtonClick");
        Tap("goto BathTub");
        Tap("ThirdPersonController.WhatsappShareToUnlokVehicle");
        Tap("ThirdPersonController.FBShareToUnlockVehicle");
        Assert.False(CostsManager.IsVUnLocked("BathTub"));
        Tap("Application.internetReachability ReachableViaCarrierDataNetwork");
        Tap("ThirdPersonController.WhatsappShareToUnlokVehicle");
        Assert.True(CostsManager.IsVUnLocked("BathTub"));
        Assert.True(Shown("StartDriveButton"));
    }

    [Fact]
    public void WeekendOfferShowsOnEveryThirdCheckWhenOfferedAndNotOwned()
    {
        // The base constructor sets WeekendCount to 3, so the first yard entry shows the offer;
        // the next three entries give hidden, hidden, shown, one showing for every third check.
        EnterYard();
        Assert.True(Shown("WeekendOfferBG"));
        var shown = new List<bool>();
        for (int i = 0; i < 3; i++)
        {
            Tap("ThirdPersonController.OnHomeClick");
            Tap("MenuHandler.PlayButtonClick");
            Wait(0.1f);
            shown.Add(Shown("WeekendOfferBG"));
        }
        Assert.Equal(new[] { false, false, true }, shown);
        // Each case resets the count to 3 and wipes prefs afterwards: owning Offer or AllVeh hides
        // the offer, and so does a discount marked unavailable, where the "None" pref only fills
        // the slot.
        foreach (var (key, discount) in new[] { ("Offer", true), ("AllVeh", true), ("None", false) })
        {
            ThirdPersonController.WeekendCount = 3;
            ServerDataHandler.Instance.CommonData.Discount.isAvailable = discount;
            EnterYard((key, 1));
            Assert.False(Shown("WeekendOfferBG"), key);
            PlayerPrefs.DeleteAll();
        }
    }

    [Fact]
    public void BuyingWithTooLittleCashChangesNothing()
    {
        // At 8999 the Toilet purchase fails with a toast and changes nothing; one more coin buys
        // it and leaves 0, so its price is 9000.
        EnterYard(("Cash", 8999));
        Tap("goto Toilet");
        Tap("ThirdPersonController.VehicliBuyButtonClick");
        Assert.Contains("[toast] Insufficient Cash", Out);
        Assert.Equal(8999, CostsManager.GetAvaliableCash());
        Assert.False(CostsManager.IsVUnLocked("Toilet"));
        Assert.False(Shown("StartDriveButton"));
        CostsManager.AddCash(1);
        Tap("ThirdPersonController.VehicliBuyButtonClick");
        Assert.Contains("UnlockAchievment(ACHIEVEMENT_ID_TOILET)", Out);
        Assert.Equal(0, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void WatchingTheLastVideoMakesTheVehiclePlayable()
    {
        EnterYard();
        Tap("goto BathTub");
        // The first video leaves 1 needed and no drive button; the second reaches 0, hides the
        // details and offers the drive.
        Tap("ThirdPersonController.VideoCouneDecrementOnCilck");
        Assert.Equal("1", Text("VideosNeeded"));
        Assert.False(Shown("StartDriveButton"));
        Tap("ThirdPersonController.VideoCouneDecrementOnCilck");
        Assert.Equal(0, CostsManager.GetVideoCount("BathTub"));
        Assert.True(Shown("StartDriveButton"));
        Assert.False(Shown("Details"));
    }

    [Fact]
    public void YardButtonsOpenTheirPanelsAndGoHome()
    {
        // One completed level is set before entering, and the player must stand at one of the two
        // spots, matched by x.
        EnterYard(("LCCount", 1));
        Assert.True(Shown("Controls"));
        Assert.Contains(new[] { "SpotLeft", "SpotRight" }, s => Obj(s).transform.position.x == Obj("Player").transform.position.x);
        // The plus button opens the store, and the unlock-all purchase fails with a toast as it
        // does in the shop.
        Tap("ThirdPersonController.OnPlusClick");
        Assert.True(Shown("StoreBg"));
        Tap("ThirdPersonController.BunchOfSixClick");
        Assert.True(Shown("BunchOfWheelsBg"));
        Tap("ThirdPersonController.UnlockAllVehiclesClick");
        Assert.Contains("[toast] Purchase failed", Out);
        Tap("ThirdPersonController.OnHomeClick");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void SalespersonShowsEachVehiclesOwnPrebuiltTextAndNoneForUnknownNames()
    {
        // With French saved, each vehicle shows its own prebuilt pitch object, and moving away to
        // a spot clears it before the next vehicle shows its own.
        EnterYard(("LanguageIndex", 1));
        Tap("goto OfficeChair");
        Wait(0.1f);
        Assert.True(Shown("Pitch10") && !Shown("Pitch6"));
        Tap("goto SpotLeft");
        Tap("goto TrashBoxLarge");
        Wait(0.1f);
        Assert.True(Shown("Pitch18") && !Shown("Pitch15"));
        // A salesperson made straight from the prefab for an unknown name such as "Crate" gets
        // empty text and no active prebuilt pitch.
        PlayerPrefs.SetInt("LanguageIndex", 0);
        ThirdPersonController.HitVehicleName = "Crate";
        GameObject girl = Object.Instantiate(ThirdPersonController.instance.SalesPersons, Vector3.zero, Quaternion.identity);
        Wait(1);
        Assert.Equal("", girl.GetComponent<SalesPersonsTextureChange>().TextObj.GetComponent<TextMesh>().text);
        Assert.DoesNotContain(girl.GetComponent<SalesPersonsTextureChange>().SalesGirlsTextsInAllLanguages, t => t.activeSelf);
    }

    [Fact]
    public void StarsFollowTheRewardSize()
    {
        var seen = new HashSet<int>();
        // Seeds are tried until all three star counts have been seen, giving up after 30. A reward
        // of 900 or more gives three stars, 700 to 899 two, and less one; for example, 750 shows
        // Star1 and Star2 but not Star3.
        for (int seed = 0; seen.Count < 3 && seed < 30; seed++)
        {
            EnterWorld(3);
            // Reseeding just before the panel varies the reward from seed to seed.
            Tap("Random.InitState " + seed);
            Tap("UIHandler.CallLevelCompleteBg");
            Wait(1.5f);
            int reward = int.Parse(Text("RewardCash"));
            int stars = reward >= 900 ? 3 : reward >= 700 ? 2 : 1;
            Assert.Equal(new[] { true, stars > 1, stars > 2 }, new[] { "Star1", "Star2", "Star3" }.Select(Shown));
            seen.Add(stars);
        }
        Assert.Equal(3, seen.Count);
    }

    [Fact]
    public void CompletionsCountTowardsAchievementsAndLaterNextGoesToTheYard()
    {
        EnterWorld(3);
        // LCCount 9 plus this completion makes 10, which unlocks the ten-level achievement, and at
        // this count Next goes to the yard instead of the congratulations panel.
        PlayerPrefs.SetInt("LCCount", 9);
        Tap("UIHandler.CallLevelCompleteBg");
        Wait(0.1f);
        Assert.Contains("UnlockAchievment(ACHIEVEMENT_ID_10_LEVELS)", Out);
        Tap("LevelCompleteHandler.OnNextClick");
        Assert.Equal("VehicleSelection", Scene);
        Tap("goto WheelChair");
        Tap("ThirdPersonController.StartDriveClick");
        // A second drive from the yard and another completion raise the count to 11.
        Tap("UIHandler.CallLevelCompleteBg");
        Wait(0.1f);
        Assert.Equal(11, PlayerPrefs.GetInt("LCCount"));
    }

    [Fact]
    public void LikeOpensThePageOnlineAndToastsOffline()
    {
        EnterWorld(3);
        Tap("UIHandler.CallLevelCompleteBg");
        // Like opens the page url while online and shows a No Internet toast offline, while share
        // still reaches the plugin login when offline.
        Tap("LevelCompleteHandler.FLike");
        Assert.Contains("[url] https://www.facebook.com/exampleplay/", Out);
        Tap("Application.internetReachability NotReachable");
        Tap("LevelCompleteHandler.FLike");
        Assert.Contains("[toast] No Internet", Out);
        Tap("LevelCompleteHandler.FShare");
        Assert.Contains("[plugin] FacebookLogin(SHARE)", Out);
    }
}
