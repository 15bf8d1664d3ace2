using UnityEngine;

/// <summary>
/// Hands the scene's two cameras to the code: G the main, following camera and Go the other one.
/// </summary>
public class CamChange : MonoBehaviour
{
    public static GameObject G;
    public static GameObject Go;
    public GameObject MainCamera;
    public GameObject OtherCamera;

    void Awake()
    {
        G = MainCamera;
        Go = OtherCamera;
    }
}
