using UnityEngine;

public class MenuCharaExpr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Play expression 3 or 1. Does nothing without an Audio instance.
    /// </summary>
    public void UWillBePaid()
    {
       if(Audio.instance)
        {
            Audio.instance.Expression(3);
        }
    }
    public void Huhuhu()
    {
        if (Audio.instance)
        {
            Audio.instance.Expression(1);
        }
    }
}
