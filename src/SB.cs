/*
 * Grants a one-time cash reward for opening each of four social pages, and keeps claimed buttons
 * hidden. Claim state lives in PlayerPrefs with one key per page (0 unclaimed, 1 claimed). Start
 * reads those keys to set up the buttons, and Click writes them and adds cash. A per-page method
 * invoked one second later shows a toast, hides the button and refreshes the player's cash
 * display. Two panels each group a pair of pages and are hidden once both pages in the pair are
 * claimed.
 */
using UnityEngine;
using UnityEngine.Purchasing;
public class SB : MonoBehaviour
{
    /// <summary>
    /// The order is 0 Facebook, 1 Insta, 2 Twitter, 3 Youtube. Start, Click and all four delay
    /// methods rely on this order, so the array needs at least four entries.
    /// </summary>
    public GameObject[] SocialButtons;
    /// <summary>
    /// First is hidden when both the Facebook and Youtube keys are 1, and Second when both Twitter
    /// and Insta are 1.
    /// </summary>
    public GameObject First,Second;
    private void Start()
    {
        if (PlayerPrefs.GetInt("Facebook") == 1 && PlayerPrefs.GetInt("Youtube") == 1)
            First.SetActive(false);
        if (PlayerPrefs.GetInt("Twitter") == 1 && PlayerPrefs.GetInt("Insta") == 1)
            Second.SetActive(false);

        // A missing key reads as 0, so on a fresh install every button is shown.
        if (PlayerPrefs.GetInt("Facebook") == 0)
            SocialButtons[0].SetActive(true);
        else
            SocialButtons[0].SetActive(false);


        if (PlayerPrefs.GetInt("Insta") == 0)
            SocialButtons[1].SetActive(true);
        else
            SocialButtons[1].SetActive(false);


        if (PlayerPrefs.GetInt("Twitter") == 0)
            SocialButtons[2].SetActive(true);
        else
            SocialButtons[2].SetActive(false);


        if (PlayerPrefs.GetInt("Youtube") == 0)
            SocialButtons[3].SetActive(true);
        else
            SocialButtons[3].SetActive(false);

    }



    public void Click(int N)
    {
        // An N outside 0–3 matches no case and does nothing. Each case needs the key still at 0
        // and some network reachability. The key is set to 1 before cash is added, so a repeated
        // tap finds 1 and pays nothing.
        switch (N)
        {
            case 0:
                if (PlayerPrefs.GetInt("Facebook") == 0 && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://www.facebook.com/examplegamestudio/");
                    PlayerPrefs.SetInt("Facebook", 1);
                    // Cash is granted as soon as the page is opened. The toast in each delay
                    // method repeats the 1000 figure, so change both together.
                    CostsManager.AddCash(1000);
                    // Invoke finds the method by its string name, so renaming FbDelay without
                    // updating this string silently drops the follow-up.
                    Invoke("FbDelay", 1f);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Insta") == 0 && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://www.instagram.com/examplegamestudio/");
                    PlayerPrefs.SetInt("Insta", 1);
                    CostsManager.AddCash(1000);
                    Invoke("Instadelay", 1f);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Twitter") == 0 && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://twitter.com/examplegamestudio");
                    PlayerPrefs.SetInt("Twitter", 1);
                    CostsManager.AddCash(1000);
                    Invoke("TwitterDelay", 1f);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Youtube") == 0 && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://www.youtube.com/c/ExampleGameStudio");
                    PlayerPrefs.SetInt("Youtube", 1);
                    CostsManager.AddCash(1000);
                    Invoke("YouTubeDelay", 1f);
                }
                break;
        }
    }


    public void FbDelay()
    {
        PluginManager.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[0].SetActive(false);
        // The cash display is refreshed only when a player controller exists in the scene.
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
        if (PlayerPrefs.GetInt("Facebook") == 1 && PlayerPrefs.GetInt("Youtube") == 1)
            First.SetActive(false);
    }
    public void TwitterDelay()
    {
        PluginManager.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[2].SetActive(false);
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
        if (PlayerPrefs.GetInt("Twitter") == 1 && PlayerPrefs.GetInt("Insta") == 1)
            Second.SetActive(false);
    }
    public void Instadelay()
    {
        PluginManager.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[1].SetActive(false);
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
        if (PlayerPrefs.GetInt("Twitter") == 1 && PlayerPrefs.GetInt("Insta") == 1)
            Second.SetActive(false);
    }
    public void YouTubeDelay()
    {
        PluginManager.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[3].SetActive(false);
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
        if (PlayerPrefs.GetInt("Facebook") == 1 && PlayerPrefs.GetInt("Youtube") == 1)
            First.SetActive(false);
    }

}
