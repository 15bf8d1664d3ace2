using UnityEngine;

/// <summary>
/// Vehicle selection's bonus holder. Controls is shown by ThirdPersonController after the first
/// completed level; nothing sets CanShowUnlockAllVehicles, so it stays false.
/// </summary>
public class DailyBonus : MonoBehaviour
{
    public static DailyBonus instance;
    public static bool CanShowUnlockAllVehicles;
    public GameObject Controls;

    void Awake()
    {
        instance = this;
    }
}
