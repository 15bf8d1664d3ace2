/*
 * On start, hides the gameplay canvases through FinalCameraAngle, clears the music and vehicle
 * clips and plays the safe sound. ParacuteOpen grows the chute over 5 s and sets drag to 1. It
 * shows the try-again screen 3 s later.
 */
using UnityEngine;

public class ParachuteOpen : MonoBehaviour 
{
	public Rigidbody Rig;
	public GameObject Paracute;
	private bool CanRotate;
	void Start()
	{
        if (FinalCameraAngle.instance)
        {
            FinalCameraAngle.instance.AllControlsOff();
        }
		Invoke("BoolTrue", 5);
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.clip = null;
            Audio.instance.OnButtonClick(Audio.instance.PlayerSafe);
            Audio.instance.VehicleSound.clip = null;
        }
	}

	void Update()
	{
	}

	public void ParacuteOpen()
	{
		iTween.ScaleTo(Paracute, iTween.Hash("x", 0.8f, "y", 0.8f, "z", 0.8f, "time", 5, "easetype", iTween.EaseType.easeOutElastic));
		Rig.drag = 1;
		Invoke("TryAgainDelay", 3);
	}
	public void TryAgainDelay()
    {
        UIHandler.instance.CallTryAgainBg();
    }

	public void BoolTrue()
	{
		CanRotate = true;
	}
}
