/*
 * When a collider whose root object is tagged "Player" enters this trigger, the script stores it,
 * pushes and unfreezes the root's Rigidbody, hides every canvas in TotalCanvas and plays a scream.
 * While TempObj is set, Update keeps CameraToShow aimed at the player's root. MainCameraOn runs
 * 1.5 seconds later and clears TempObj to end that loop.
 */
using UnityEngine;

public class FinalCameraAngle : MonoBehaviour
{
    public GameObject CameraToShow;
    public GameObject TempObj;

    public bool FinalModeOn;
    public static FinalCameraAngle instance;
    public GameObject[] TotalCanvas;

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        // This runs every frame while TempObj is non-null, so both cameras are disabled again on
        // each frame until MainCameraOn clears TempObj and re-enables only the first one.
        if (TempObj)
        {
            CamChange.G.GetComponent<Camera>().enabled = false;
            CamChange.Go.GetComponent<Camera>().enabled = false;
            CameraToShow.SetActive(true);
            CameraToShow.transform.LookAt(TempObj.transform.root);
        }
    }

    public void MainCameraOn()
    {
        CamChange.G.GetComponent<Camera>().enabled = true;
        FinalModeOn = true;
        TempObj = null;
        CameraToShow.SetActive(false);
        PlayerMove.instance.StopAllPhysicsCal();
    }



    public void AllControlsOff()
    {
        for (int i = 0; i < TotalCanvas.Length; i++)
        {
            TotalCanvas[i].SetActive(false);
        }
    }

    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.transform.root.gameObject.tag == "Player")
        {
            TempObj = Col.gameObject;
            Rigidbody rig = TempObj.transform.root.GetComponent<Rigidbody>();
            rig.AddForce(Vector3.forward * 5, ForceMode.Impulse);
            // Clearing every constraint lets the body tumble freely after the forward impulse.
            rig.constraints = RigidbodyConstraints.None;
            Debug.LogError("ManShou");
            if (Audio.instance)
            {
                Audio.instance.VehicleSound.clip = null;
                Audio.instance.OnButtonClick(Audio.instance.PlayerScreaming);
            }
            AllControlsOff();
            Invoke("MainCameraOn", 1.5f);
        }
    }
}
