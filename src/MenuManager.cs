/*
 * On menu start, creates the FirstBonus preference at 0 if it is absent and starts the menu music
 * at 0.4 volume. It staggers scale-in tweens 0.15 s apart and activates the first-bonus pop-up
 * while the preference is still 0.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

    public GameObject[] anims;
    public GameObject FirstBonus;
    public GameObject[] MenuChar;
    void Start()
    {
        if (!PlayerPrefs.HasKey("FirstBonus"))
        {
            PlayerPrefs.SetInt("FirstBonus", 0);
        }    
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.Menu);
            Audio.instance.MenuGamePlay.volume = 0.4f;
        }

        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5,
                                                   "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay += 0.15f;
        }
        if (PlayerPrefs.GetInt("FirstBonus") ==0)
        {
            FirstBonus.SetActive(true);
            return;
        }
    }
}
