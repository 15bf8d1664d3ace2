using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cash and vehicle prices. The cash, the videos still needed and the unlocked flags are saved in
/// PlayerPrefs.
/// </summary>
public static class CostsManager
{
    /// <summary>
    /// Cash price and rewarded videos that unlock each vehicle. WheelChair is free; DustBin and
    /// Toilet are bought with cash only.
    /// </summary>
    static readonly Dictionary<string, int[]> Vehicles = new Dictionary<string, int[]>
    {
        { "WheelChair", new[] { 0, 0 } },
        { "DustBin", new[] { 500, 0 } },
        { "BathTub", new[] { 1500, 2 } },
        { "DashingCar", new[] { 2000, 3 } },
        { "GoKarting", new[] { 2500, 3 } },
        { "GrillBody", new[] { 3000, 3 } },
        { "JCB", new[] { 3500, 4 } },
        { "KidKart", new[] { 4000, 4 } },
        { "MarketTrolly", new[] { 4500, 4 } },
        { "MonsterSkateBoard", new[] { 5000, 5 } },
        { "OfficeChair", new[] { 5500, 5 } },
        { "RodeBody", new[] { 6000, 5 } },
        { "RoundChair", new[] { 6500, 5 } },
        { "ShopTrolly", new[] { 7000, 6 } },
        { "SkateBoard", new[] { 7500, 6 } },
        { "Sofa", new[] { 8000, 6 } },
        { "Stretcher", new[] { 8500, 6 } },
        { "Toilet", new[] { 9000, 0 } },
        { "TrashBoxLarge", new[] { 9500, 7 } },
        { "TrashCart", new[] { 20000, 10 } },
        { "WoodenBody", new[] { 25000, 10 } },
        { "Train", new[] { 30000, 10 } },
    };

    public static int GetAvaliableCash()
    {
        return PlayerPrefs.GetInt("Cash");
    }

    public static void AddCash(int amount)
    {
        PlayerPrefs.SetInt("Cash", GetAvaliableCash() + amount);
    }

    public static void DeductCash(int amount)
    {
        PlayerPrefs.SetInt("Cash", GetAvaliableCash() - amount);
    }

    public static int GetVehiclesCost(string vehicle)
    {
        return Vehicles[vehicle][0];
    }

    /// <summary>
    /// Videos still to watch; the table's count until the first one is taken off.
    /// </summary>
    public static int GetVideoCount(string vehicle)
    {
        if (PlayerPrefs.HasKey(vehicle + "Videos"))
        {
            return PlayerPrefs.GetInt(vehicle + "Videos");
        }
        return Vehicles[vehicle][1];
    }

    public static void DecrementVideoCount(string vehicle)
    {
        PlayerPrefs.SetInt(vehicle + "Videos", GetVideoCount(vehicle) - 1);
    }

    /// <summary>
    /// Owning AllVeh or Offer covers every vehicle.
    /// </summary>
    public static bool IsVUnLocked(string vehicle)
    {
        return PlayerPrefs.GetInt(vehicle + "Unlocked") == 1 || PlayerPrefs.GetInt("AllVeh") == 1 || PlayerPrefs.GetInt("Offer") == 1;
    }

    public static void UnLockVehicle(string vehicle)
    {
        PlayerPrefs.SetInt(vehicle + "Unlocked", 1);
    }
}
