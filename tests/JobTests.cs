/*
 * Walks through each player job once. Each test starts the game through GameTest's Launch,
 * EnterYard or EnterWorld and then acts only through Tap commands and Wait steps. Results are read
 * back from three places: the live objects' shown state and text, the prefs, and the printed Out
 * log where plugin calls, toasts, urls and sounds appear. The base constructor wipes prefs for
 * every test, and the tests run one at a time, so each starts with zero cash and no unlocks unless
 * its Launch pairs set them. Several tests restart with Scenes.Start part way through to check
 * that a choice survives in prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job in shared/JOBS.md, in its order.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void MainMenuShowsCashFollowsSoundAndOpensPanels()
    {
        // FirstBonus 1 marks the bonus as already claimed, so the menu opens on the language popup
        // instead of the bonus panel, and the Audio pref of 1 is expected to set the listener
        // volume to full.
        Launch(("Cash", 300), ("Audio", 1), ("FirstBonus", 1));
        Assert.Equal("300", Text("TotalCash"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Contains("MenuGamePlay plays Menu", Out);
        Assert.True(Shown("SignIn") && !Shown("SignOut"));
        Assert.True(Shown("LanguagePopUp"));
        // Each panel opened here hides the language popup, and going home brings it back, so only
        // one menu panel is up at a time.
        Tap("MenuHandler.SettingsClick");
        Assert.True(Shown("SettingsBg") && !Shown("LanguagePopUp"));
        Tap("SettingsHandler.HomeClick");
        Tap("MenuHandler.MenuRate");
        Assert.True(Shown("RatePopUp") && !Shown("LanguagePopUp"));
        // The next four taps only print plugin calls and change neither the scene nor the prefs,
        // so their printed lines are checked together afterwards.
        Tap("MenuHandler.AcheivementsClick");
        Tap("MenuHandler.LeaderBoardClick");
        Tap("MenuHandler.OnGplusButtonClick");
        Tap("MenuHandler.OnMoreGamesClick");
        Assert.Contains("[plugin] ShowAcheivments()", Out);
        Assert.Contains("[plugin] ShowLeaderboard()", Out);
        Assert.Contains("[plugin] GoogleSignIn()", Out);
        Assert.Contains("[plugin] MoreGames()", Out);
        Tap("MenuHandler.PlayButtonClick");
        Assert.Equal("VehicleSelection", Scene);
    }

    [Fact]
    public void FirstBonusPaysOnceAndRefreshesTheMenuCash()
    {
        // With no prefs at all, the bonus panel takes the place of the language popup; claiming
        // pays 200 on top of zero cash and refreshes the menu label in the same tap.
        Launch();
        Assert.True(Shown("FirstBonus") && !Shown("LanguagePopUp"));
        Tap("FirstBonus.OnCliaimClick");
        Assert.Equal(200, CostsManager.GetAvaliableCash());
        Assert.Equal("200", Text("TotalCash"));
        Assert.Contains("[toast] 200 Cash Added Successfully", Out);
        Assert.Contains("UnlockAchievment(ACHIEVEMENT_ID_FIRST_BONUS)", Out);
        Assert.False(Shown("FirstBonus"));
        // Restarting the menu keeps the prefs, and the bonus stays hidden, which shows the claim
        // is stored rather than held in memory.
        Scenes.Start();
        Assert.False(Shown("FirstBonus"));
    }

    [Fact]
    public void SettingsSwitchTheVolumeAndOpenCreditsAndPrivacy()
    {
        Launch(("Audio", 1), ("FirstBonus", 1));
        Tap("MenuHandler.SettingsClick");
        Assert.True(Shown("VolumeOn") && !Shown("VolumeOff"));
        // The two volume taps are opposite switches: VolumeOn mutes, setting the Audio pref and
        // the volume to 0, and the mute button restores 1, with the two icons swapping each time.
        Tap("SettingsHandler.OnVolumeOnClick");
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Shown("VolumeOff") && !Shown("VolumeOn"));
        Tap("SettingsHandler.OnMuteButtonClick");
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(1f, AudioListener.volume);
        Tap("SettingsHandler.OnCreditsClick");
        Assert.True(Shown("CreditsBg"));
        // OnPromoCodeClick is expected to print the privacy policy url.
        Tap("SettingsHandler.OnPromoCodeClick");
        Assert.Contains("[url] https://examplegamestudio.example/privacypolicy.html", Out);
        Tap("SettingsHandler.MoreGamesClick");
        Assert.Contains("[plugin] MoreGames()", Out);
        Tap("SettingsHandler.HomeClick");
        Assert.True(!Shown("SettingsBg") && Shown("LanguagePopUp"));
    }

    [Fact]
    public void PickingALanguageChangesEveryObserverAndIsSaved()
    {
        Launch(("FirstBonus", 1));
        // Setting the dropdown to index 1 switches the menu to French at once: label texts, the
        // logo image and the sign sprite all change, and the index is saved for later scenes.
        Tap("Dropdown.value 1");
        Assert.Equal("Jouer", Text("PlayLabel"));
        // The title shows TextObserver's line break before the middle word, with each word keeping
        // a leading space.
        Assert.Equal(" Choisis Un\n Vehicule Fou", Text("Title"));
        Assert.Equal("Logo_Francais", Obj("Logo").GetComponent<Image>().sprite.name);
        Assert.Equal("Sign_Francais", Obj("Sign").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageIndex"));
        Tap("MenuHandler.PlayButtonClick");
        Wait(0.1f);
        Tap("goto DustBin");
        Wait(0.1f);
        // The choice carries into the yard, where the DustBin salesperson shows its prebuilt pitch
        // object Pitch1 instead of the typed SalesSpeech bubble.
        Assert.True(Shown("Pitch1") && !Shown("SalesSpeech"));
    }

    [Fact]
    public void ShopShowsPricesDisablesOwnedAndStaysUnpaid()
    {
        // Owning Noads disables only that shop button, while the three price labels still show
        // their fixed dollar texts.
        Launch(("FirstBonus", 1), ("Noads", 1));
        Tap("MenuHandler.ShopClick");
        Assert.Equal(new[] { "$1.99", "$4.99", "$2.99" }, new[] { "NoAdsPrice", "AllVehiclesPrice", "BunchOfSixPrice" }.Select(Text));
        Assert.False(Obj("NoAdsButton").GetComponent<Button>().interactable);
        Tap("ShopHandler.UnlockAllVehClick");
        // The purchase prints a failure toast and AllVeh stays 0.
        Assert.Contains("[toast] Purchase failed", Out);
        Assert.Equal(0, PlayerPrefs.GetInt("AllVeh"));
        // Cash is changed directly in prefs while the shop is open, to check that going back to
        // the menu re-reads the pref instead of keeping the old label.
        PlayerPrefs.SetInt("Cash", 50);
        Tap("ShopHandler.ShopBack");
        Assert.Equal("50", Text("TotalCash"));
        Assert.True(Shown("LanguagePopUp"));
    }

    [Fact]
    public void StoreShowsPacksFollowsCashAndFreeCashPays()
    {
        Launch(("FirstBonus", 1));
        Tap("MenuHandler.StoreClick");
        Assert.Equal(new[] { "$0.99", "$1.99", "$2.99", "$4.99", "$9.99", "$19.99" },
            new[] { "MiniPrice", "MagaPrice", "SaverPrice", "ProPrice", "UltraPrice", "MegaPrice" }.Select(Text));
        // The store cash label is expected to pick up a direct pref change within one 0.02 s step,
        // without any tap.
        PlayerPrefs.SetInt("Cash", 70);
        Wait(0.02f);
        Assert.Equal("70", Text("StoreCash"));
        Tap("StoreHandler.OnMegaClick");
        Assert.Contains("[toast] Purchase failed", Out);
        Assert.Equal(70, CostsManager.GetAvaliableCash());
        // Free cash pays PluginManager.RewardedCoins at once, so with 70 already held both the
        // total and the label become 70 plus that amount.
        Tap("StoreHandler.OnFreCashClick");
        Assert.Equal(70 + PluginManager.RewardedCoins, CostsManager.GetAvaliableCash());
        Assert.Equal((70 + PluginManager.RewardedCoins).ToString(), Text("StoreCash"));
    }

    [Fact]
    public void SocialButtonPaysOnceThenHidesItselfAndItsGroup()
    {
        Launch(("FirstBonus", 1));
        // SB.Click 0 opens its page and credits 1000 at once, but the toast and the hiding of that
        // button come only after a wait. The shared group object stays until its partner, index 3,
        // is also clicked, which brings cash to 2000; after a restart both stay hidden while the
        // other social buttons remain.
        Tap("SB.Click 0");
        Assert.Contains("[url] https://www.facebook.com/examplegamestudio/", Out);
        Assert.Equal(1000, CostsManager.GetAvaliableCash());
        Wait(1);
        Assert.Contains("[toast] 1000 Cash Added Successfully", Out);
        Assert.False(Shown("Facebook"));
        Assert.True(Shown("FacebookYoutube"));
        Tap("SB.Click 3");
        Wait(1);
        Assert.False(Shown("FacebookYoutube"));
        Assert.Equal(2000, CostsManager.GetAvaliableCash());
        Scenes.Start();
        Assert.False(Shown("FacebookYoutube") || Shown("Facebook"));
        Assert.True(Shown("Instagram") && Shown("Twitter"));
    }

    [Fact]
    public void YardShowsAVehicleBuysItAndStartsTheDrive()
    {
        // 600 cash against the DustBin price of 500 leaves 100 after buying, which the later
        // asserts check.
        EnterYard(("Cash", 600));
        Tap("goto DustBin");
        Wait(0.1f);
        Assert.Equal("500", Text("VehiclePrice"));
        Assert.Equal("600", Text("TotalCash"));
        // Exactly one salesperson may exist after arriving, so it must be spawned once and not
        // every frame.
        Assert.Single(EngineLoop.Live(), g => g.name == "SalesPerson");
        // Reading the model's yaw twice, 0.1 s apart, checks that the shown vehicle keeps turning.
        float turned = Obj("DustBinModel").transform.eulerAngles.y;
        Wait(0.1f);
        Assert.NotEqual(turned, Obj("DustBinModel").transform.eulerAngles.y);
        // Moving to an empty spot hides both the details panel and the salesperson.
        Tap("goto SpotLeft");
        Assert.False(Shown("Details") || Shown("SalesPerson"));
        Tap("goto DustBin");
        Tap("ThirdPersonController.VehicliBuyButtonClick");
        Assert.True(CostsManager.IsVUnLocked("DustBin"));
        Assert.Equal(100, CostsManager.GetAvaliableCash());
        Assert.True(Shown("StartDriveButton"));
        Tap("ThirdPersonController.StartDriveClick");
        // A new controller is built only to read its Worlds list; starting the drive must land in
        // one of those scenes with the bought vehicle recorded.
        Assert.Contains(Scene, new ThirdPersonController().Worlds);
        Assert.Equal("DustBin", ThirdPersonController.currentVehicleName);
    }

    [Fact]
    public void SalespersonSpellsThePitchThenThePlayerAnswers()
    {
        EnterYard();
        Tap("goto BathTub");
        // The text grows by one letter every 0.125 s after a 0.02 s start, so five steps give the
        // five letters of "Enjoy". Then 41 more steps finish the pitch and raise the player's
        // bubble, and 26 more finish the reply and hide that bubble.
        Wait(0.02f + 0.125f * 5);
        Assert.Equal("Enjoy", Text("SalesText"));
        Wait(0.125f * 41);
        Assert.Equal("Enjoy playing on a crazy \n bathtub on ramps.\n", Text("SalesText"));
        Assert.True(Shown("PlayerSpeech"));
        Wait(0.125f * 26);
        Assert.Equal(" Wow I would like to try!", Text("PlayerText"));
        Assert.False(Shown("PlayerSpeech"));
    }

    [Fact]
    public void DrivingShowsThePickedVehicleMovesSteersAndFollows()
    {
        // Seed 3 makes the random world pick City, and of the player's vehicles only the chosen
        // WheelChair is active.
        EnterWorld(3);
        Assert.Equal("City", Scene);
        Assert.Equal(new[] { "WheelChair" }, Obj("Player").GetComponent<VehicleInst>().Vehicles.Where(v => v.activeSelf).Select(v => v.name));
        Tap("MobileControls.AccPointerDown");
        Assert.Contains("VehicleSound plays WheelChairEngine", Out);
        Wait(1);
        Assert.True(Obj("Player").transform.position.z > 1);
        // While following, the camera must stay less than 9 units behind the player on z.
        Assert.True(Obj("Main Camera").transform.position.z > Obj("Player").transform.position.z - 9);
        Tap("MobileControls.RightButtonPointerDown");
        Wait(0.5f);
        Assert.True(Obj("Player").transform.position.x > 0);
        Tap("MobileControls.RightButtonPointerUp");
        // After four more seconds of driving, the camera change trigger is set and
        // PlayerMove.CameraShift is off.
        Wait(4);
        Assert.True(CamPositionChange.instance.CaMChangePosTrigger);
        Assert.False(PlayerMove.CameraShift);
    }

    [Fact]
    public void FinishTriggerEndsTheRideAndShowsLevelComplete()
    {
        EnterWorld(3);
        Tap("MobileControls.AccPointerDown");
        while (!Shown("EndingCamera")) Wait(0.02f);
        Assert.False(Shown("ControlsCanvas"));
        Assert.Contains("Effects plays PlayerScreaming", Out);
        // The main camera is off while the ending camera plays and is back on within 1.5 s. By
        // then the player is stopped and the camera starts rising for the zoom out, and level
        // complete follows 1.5 s later.
        Assert.False(CamChange.G.GetComponent<Camera>().enabled);
        Wait(1.5f);
        Assert.True(CamChange.G.GetComponent<Camera>().enabled);
        Assert.False(Shown("EndingCamera"));
        Assert.False(PlayerMove.instance.enabled);
        Assert.Equal(0f, Obj("Player").GetComponent<Rigidbody>().velocity.magnitude);
        Assert.True(PlayerMove.instance.CanCamZoomOut);
        float cameraHeight = Obj("Main Camera").transform.position.y;
        Wait(0.5f);
        Assert.True(Obj("Main Camera").transform.position.y > cameraHeight);
        Wait(1.5f);
        Assert.True(Shown("LevelCompleteBg") && PlayerMove.instance.FinalCamPanning);
    }

    [Fact]
    public void ParachuteIsFollowedOpensSlowsAndOffersTryAgain()
    {
        // Seed 13 picks Flush, recorded as level 3, and that world starts on the parachute with
        // the controls hidden.
        EnterWorld(13);
        Assert.Equal(3, ThirdPersonController.LevelNum);
        Assert.False(Shown("ControlsCanvas"));
        Assert.Contains("Effects plays PlayerSafe", Out);
        Wait(0.2f);
        // The parachute camera follows at a fixed offset of 2 up and 6 back from the parachute, to
        // within 0.01.
        Assert.InRange(Vector3.Distance(Obj("Parachute").transform.position + new Vector3(0, 2, -6), Obj("ParachuteCamera").transform.position), 0, 0.01f);
        Tap("ParachuteOpen.ParacuteOpen");
        // Opening the parachute sets the rigidbody drag to 1, and the try-again panel appears
        // between 2.9 and 3.0 s after the tap.
        Assert.Equal(1f, Obj("Parachute").GetComponent<Rigidbody>().drag);
        Wait(2.9f);
        Assert.False(Shown("TryAgainBg"));
        Wait(0.1f);
        Assert.True(Shown("TryAgainBg"));
        Wait(2);
        // Two seconds later the canopy's scale has settled at 0.8 on x, compared to three
        // decimals.
        Assert.Equal(0.8f, Obj("Canopy").transform.localScale.x, 3);
    }

    [Fact]
    public void LevelCompletePaysDoublesAndMovesOn()
    {
        EnterWorld(3);
        // Calling the panel directly pays a random reward of 500 to 999 on top of zero cash, so
        // the total equals the reward; this first completion also sets LCCount to 1 and pushes the
        // reward to the cash leaderboard.
        Tap("UIHandler.CallLevelCompleteBg");
        int reward = int.Parse(Text("RewardCash"));
        Assert.InRange(reward, 500, 999);
        Assert.Equal(reward, CostsManager.GetAvaliableCash());
        Assert.Equal(1, PlayerPrefs.GetInt("LCCount"));
        Assert.Contains("PushScoreToLeaderboard(LEADERBOARD_ID_CASH, " + reward + ")", Out);
        Assert.Contains("ShowLevelCompletedInterstitialAd()", Out);
        Wait(1);
        // The rate and share popups are asked for, each with 1, only after a one-second delay.
        Assert.Contains("ShowRatePopUp(1)", Out);
        Assert.Contains("ShowSharePopUp(1)", Out);
        // Doubling adds the reward once more and then disables its button; for example, a reward
        // of 640 leaves 1280.
        Tap("LevelCompleteHandler.OnDoubleRewardClick");
        Assert.Equal(2 * reward, CostsManager.GetAvaliableCash());
        Assert.Equal((2 * reward).ToString(), Text("TotalCash"));
        Assert.False(Obj("DoubleRewardButton").GetComponent<Button>().interactable);
        Tap("LevelCompleteHandler.OnUnlockAllVehiclesClick");
        Assert.Contains("[toast] Purchase failed", Out);
        // With LCCount at 1, Next opens the congratulations panel instead of leaving the scene.
        Tap("LevelCompleteHandler.OnNextClick");
        Assert.True(Shown("CongratsBg"));
        Tap("LevelCompleteHandler.OnHomeClick");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void MenuCharacterPlaysItsExpressions()
    {
        Launch(("FirstBonus", 1));
        // Each expression tap plays its sound through Effects; only the sound names are checked,
        // not their order.
        Tap("MenuCharaExpr.UWillBePaid");
        Tap("MenuCharaExpr.Huhuhu");
        Assert.Contains("Effects plays Expression3", Out);
        Assert.Contains("Effects plays Expression1", Out);
    }
}
