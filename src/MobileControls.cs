/*
 * Turns on-screen button presses into analog inputs that instance exposes. val ramps up each frame
 * while the accelerator is held and down once it is released, and the steering buttons set
 * SteerVal to -1, 0 or +1.
 */
using UnityEngine;
using UnityEngine.EventSystems; 

public class MobileControls : MonoBehaviour
{
    public static MobileControls instance;
    public bool MobileControlsOn;
    private bool CanInc;
    public float val;
    # region For Steering
    public float SteerVal;
	private bool CanLeftSteerInc;
	private bool CanRightSteerInc;
	public bool LeftButtonPressed;
	public bool RightButtonPressed;
    #endregion For Steering

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        if (CanInc)
        {
            ValInc();
        }
        else
        {
            ValDec();
        }
    }

    public void AccPointerDown()
    {
        if(VehicleInst.instance && PlayerMove.CameraShift)
        {
            VehicleInst.instance.SetSoundToVeh();
            Audio.instance.VehicleSound.volume = 1f;
        }
        CanInc = true;
    }

    public void AccPointerUp()
    {
        CanInc = false;
    }

    public void ValInc()
    {
        // The bound is checked before adding, so val can overshoot 1 slightly (0.994 becomes
        // 1.001) and then stops rising.
        if (val <=1)
        {
            val += 0.007f;
        }
    }

    public void ValDec()
    {
        // Decrements stop once val falls below 0.1, so from 0.11 it drops to 0.09 and stays there
        // rather than reaching 0.
        if (val >= 0.1f)
        {
            val -= 0.02f;
        }
    }

    #region For Steer

    public void LeftButtonPointerDown()
    {
			SteerVal = -1f;
			LeftButtonPressed = true;
    }
   
    public void RightButtonPointerDown()
    {

			SteerVal = +1f;
			RightButtonPressed = true;
    }


	public void LeftButtonPointerUp()
    {
			// Releasing either button zeroes SteerVal even while the other is still held.
			SteerVal = 0f;		
			LeftButtonPressed = false;		
	}
	public void RightButtonPointerUp()
    {
			SteerVal = 0f;
			RightButtonPressed = false;				
    }
	public void LeftSteerInc()
    {
    }
    public void RightSteerInc()
    {
    }
#endregion For Steering
}
