using UnityEngine;

/// <summary>
/// A world's end panels: try-again and level-complete, both hidden until asked for.
/// </summary>
public class UIHandler : MonoBehaviour
{
    public static UIHandler instance;
    public GameObject TryAgainBg;
    public GameObject LevelCompleteBg;

    void Awake()
    {
        instance = this;
    }

    public void CallTryAgainBg()
    {
        TryAgainBg.SetActive(true);
    }

    public void CallLevelCompleteBg()
    {
        LevelCompleteBg.SetActive(true);
    }
}
