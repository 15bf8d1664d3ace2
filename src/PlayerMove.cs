using UnityEngine;

/// <summary>
/// Drives the ride's Rigidbody from MobileControls: val is the throttle along the facing and
/// SteerVal turns it.
/// </summary>
public class PlayerMove : MonoBehaviour
{
    public static PlayerMove instance;
    public static bool CameraShift;
    public bool CanCamZoomOut;
    public bool FinalCamPanning;
    public float Speed = 20f;
    public float TurnSpeed = 60f;
    private Rigidbody Rig;

    void Awake()
    {
        instance = this;
        CameraShift = true;
        Rig = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + MobileControls.instance.SteerVal * TurnSpeed * Time.deltaTime, transform.eulerAngles.z);
        Rig.velocity = transform.forward * (MobileControls.instance.val * Speed);
    }

    /// <summary>
    /// Ends the ride: no more driving, the body at rest, the camera zooms out and the level-complete
    /// panel follows.
    /// </summary>
    public void StopAllPhysicsCal()
    {
        enabled = false;
        Rig.velocity = Vector3.zero;
        Rig.isKinematic = true;
        CanCamZoomOut = true;
        Invoke("LevelComplete", 2f);
    }

    public void LevelComplete()
    {
        UIHandler.instance.CallLevelCompleteBg();
        FinalCamPanning = true;
    }
}
