/*
 * Keeps the camera on the Player-tagged object chosen at Start, checking cases in FixedUpdate in
 * priority order. With no target it does nothing, and final panning slowly turns the camera. Final
 * mode zooms out or tracks from the side, and otherwise the camera follows at the DistanceV
 * offset. PlayerMove, FinalCameraAngle and CamPositionChange static instances must exist once a
 * target is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmoothFollow : MonoBehaviour
{

	public Transform target;
	public float distance, height, Damping;
	public Vector3 DistanceV;
	public float DistanceV_Xpos;
	public static SmoothFollow instance;

	void Awake()
	{
		
	}
	public GameObject Temp;
	// Use this for initialization
	void Start()
	{
		instance = this;
		from = DistanceV.y;
		to = DistanceV.y + 5;
		// FindGameObjectWithTag returns null when no object has the tag, so a Player-tagged object
		// must exist by Start or the next line throws.
		Temp = GameObject.FindGameObjectWithTag("Player");
		CameraTarget(Temp.transform);
	}
	public void CameraTarget(Transform CamTar)
	{
		target = CamTar;
	}
	float from, to;
	void FixedUpdate()
	{
		
		if (!target)
		{
			return;
		}
		if (PlayerMove.instance.FinalCamPanning)
		{
			// Lerp from y toward y − 1.1 by deltaTime turns y by 1.1 × deltaTime degrees each
			// step. With a 0.02 s fixed step that is 0.022°, about 1.1° per second.
			gameObject.transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.Lerp(transform.eulerAngles.y, transform.eulerAngles.y - 1.1f, Time.deltaTime), transform.eulerAngles.z);
			return;
		}
        if (FinalCameraAngle.instance.FinalModeOn)
        {
			
            if (PlayerMove.instance.CanCamZoomOut)
            {
				transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x - 3.2f, transform.position.y + 3.2f, transform.position.z), 2 * Time.deltaTime);
				iTween.RotateTo(gameObject, iTween.Hash("x", 45, "delay", 2, "time", 8));
            }
			else
            {
				
				transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(-10, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);
				transform.LookAt(target.transform);
			}
		}
		else
		{
			if (CamPositionChange.instance.CaMChangePosTrigger)
			{
				PlayerMove.CameraShift = false;
				transform.eulerAngles = new Vector3(Mathf.Lerp(transform.eulerAngles.x, transform.eulerAngles.x - 5, 5 * Time.deltaTime), transform.eulerAngles.y, transform.eulerAngles.z);

				transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(DistanceV_Xpos - 0.3f, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);

			}
			if (PlayerMove.CameraShift)
			{
				gameObject.transform.rotation = Quaternion.Euler(70, 90.18001f, 0);
				transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(DistanceV_Xpos, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);
			}
			else
			{
				if (CamPositionChange.instance.CaMChangePosTrigger)
					return;
				transform.position = Vector3.Lerp(transform.position, target.transform.position + DistanceV, 10 * Time.deltaTime);
			}
		}
	}
}
