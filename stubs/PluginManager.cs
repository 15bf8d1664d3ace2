// Stand-in for the studio's plugin and the services behind it (ads, in-app billing, Google Play
// Games sign-in, achievements and leaderboards, Facebook, analytics, native toasts and rate/share
// pop-ups, the more-games page). None is rebuilt: each called member prints one line naming itself
// and its arguments. Sign-in answers not signed in; billing answers unpaid and grants nothing; a
// rewarded ad counts as watched and hands its reward to the game's own hooks.
using System;
using UnityEngine;
using UnityEngine.UI;

public enum RewardType_CaltaVo { Coins, DoubleReward, Unlock }

public static class AnalyticsHandler_CaltaVo
{
    public enum Page { Menu_Page, Level_Completed }
}

public static class FacebookHandler_CaltaVo
{
    public enum SignIn { SHARE }
}

public class PluginManager
{
    public enum InAppPriceType { Normal }

    /// <summary>Cash that a watched free-cash ad gives.</summary>
    public const int RewardedCoins = 500;

    public static readonly PluginManager Instance = new PluginManager();

    // 0 no ads, 1 all vehicles, 2 to 7 the cash packs Mini to Mega, 8 the bunch of six.
    static readonly string[] Prices = { "$1.99", "$4.99", "$0.99", "$1.99", "$2.99", "$4.99", "$9.99", "$19.99", "$2.99" };

    static void Print(string member, params object[] args) => Console.WriteLine($"[plugin] {member}({string.Join(", ", args)})");

    public void ShowToast(string text) => Console.WriteLine("[toast] " + text);
    public void UnlockAchievment(string id) => Print(nameof(UnlockAchievment), id);
    public void ShowAcheivments() => Print(nameof(ShowAcheivments));
    public void ShowLeaderboard() => Print(nameof(ShowLeaderboard));
    public void PushScoreToLeaderboard(string id, int score) => Print(nameof(PushScoreToLeaderboard), id, score);
    public void GoogleSignIn() => Print(nameof(GoogleSignIn));
    public bool IsSignedIn() { Print(nameof(IsSignedIn)); return false; }
    public void MoreGames() => Print(nameof(MoreGames));
    public void SetReachedPage(AnalyticsHandler_CaltaVo.Page page) => Print(nameof(SetReachedPage), page);
    public void ShowLevelCompletedInterstitialAd() => Print(nameof(ShowLevelCompletedInterstitialAd));
    public void ShowRatePopUp(int count) => Print(nameof(ShowRatePopUp), count);
    public void ShowSharePopUp(int count) => Print(nameof(ShowSharePopUp), count);
    public void FacebookLogin(FacebookHandler_CaltaVo.SignIn reason) => Print(nameof(FacebookLogin), reason);

    public void SetProductText(int product, Text label, InAppPriceType type)
    {
        Print(nameof(SetProductText), product, label.name, type);
        label.text = Prices[product];
    }

    public void PurchaseProduct(int product, InAppPriceType type)
    {
        Print(nameof(PurchaseProduct), product, type);
        ShowToast("Purchase failed");
    }

    public void ShowRewardedVideoAd(int placement, RewardType_CaltaVo reward)
    {
        Print(nameof(ShowRewardedVideoAd), placement, reward);
        switch (reward)
        {
            case RewardType_CaltaVo.Coins:
                CostsManager.AddCash(RewardedCoins);
                ShowToast(RewardedCoins + " Cash Added Successfully");
                if (MenuHandler.instance) MenuHandler.instance.MenuHandlerCashUpdate();
                if (ThirdPersonController.instance) ThirdPersonController.instance.CashUpdate();
                if (LevelCompleteHandler.instance) LevelCompleteHandler.instance.UpdateLCTotalCash();
                break;
            case RewardType_CaltaVo.DoubleReward:
                LevelCompleteHandler.instance.DoubleRewardCal();
                LevelCompleteHandler.instance.DoubleRewardInterOff();
                LevelCompleteHandler.instance.UpdateLCTotalCash();
                break;
            case RewardType_CaltaVo.Unlock:
                CostsManager.DecrementVideoCount(ThirdPersonController.MYSTRING);
                break;
        }
    }
}
