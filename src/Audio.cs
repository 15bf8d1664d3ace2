/*
 * Plays background music on MenuGamePlay, unmuting it before each start, and one-shot clips on
 * Effects. Awake keeps the first Audio as instance and destroys the whole GameObject of any later
 * copy. Expression needs an index from zero to below the length of Expressions.
 */
using UnityEngine;

/// <summary>
/// Music, engine and effect sounds. One instance is kept across scenes.
/// </summary>
public class Audio : MonoBehaviour
{
    public static Audio instance;
    public AudioSource MenuGamePlay, VehicleSound, Effects;
    public AudioClip Menu, ButtonClip, PlayerSafe, PlayerScreaming;
    public AudioClip[] Expressions;

    void Awake()
    {
        if (instance && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void BGMusic(AudioClip clip)
    {
        MenuGamePlay.clip = clip;
        MenuGamePlay.mute = false;
        MenuGamePlay.Play();
    }

    public void OnButtonClick(AudioClip clip)
    {
        Effects.PlayOneShot(clip);
    }

    public void Expression(int index)
    {
        Effects.PlayOneShot(Expressions[index]);
    }
}
