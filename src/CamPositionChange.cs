using UnityEngine;

/// <summary>
/// Trigger on the road: once the player passes it, SmoothFollow switches its follow mode.
/// </summary>
public class CamPositionChange : MonoBehaviour
{
    public static CamPositionChange instance;
    public bool CaMChangePosTrigger;

    void Awake()
    {
        instance = this;
    }

    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.transform.root.gameObject.tag == "Player")
        {
            CaMChangePosTrigger = true;
        }
    }
}
