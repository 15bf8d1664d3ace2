/*
 * Each physics step, follows the object named "Parachute" at the Distance offset, and in levels 3
 * and 4 it also looks at that object.
 */
using UnityEngine;

public class ParacuteCamera : MonoBehaviour {

	public Transform ParacutePlayer;
	public Vector3 Distance;

	// Use this for initialization
	void Start () {
        ParacutePlayer = GameObject.Find("Parachute").transform;
	}
	
	void FixedUpdate () {
		if (ThirdPersonController.LevelNum == 3 || ThirdPersonController.LevelNum == 4) 
		{
			if (ParacutePlayer != null) 
			{
				transform.LookAt (ParacutePlayer);
			}
		}
		// In FixedUpdate, Time.deltaTime is the fixed step; with the default 0.02 s the factor is
		// 0.6, closing 60% of the gap per step.
		transform.position = Vector3.Lerp(transform.position,ParacutePlayer.position + Distance,
		                                  30 * Time.deltaTime);
	}
}
