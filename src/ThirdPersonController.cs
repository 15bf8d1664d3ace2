/*
 * Runs the vehicle showroom from the player object. Each frame a short ray cast from the chest
 * object along the player's facing decides which vehicle, if any, the player is standing at.
 * FindHitGameObj then shows that vehicle's unlock card, price, video count or play button, spins
 * the vehicle, and spawns a salesperson and a particle once per approach. When the ray misses,
 * Update hides the cards, destroys the spawned objects and re-arms spawning through
 * CanInstantiate. The buttons for buying, rewarded videos, sharing and starting a drive all act on
 * the stored raycast hit, so they only make sense while the player is at a vehicle. Cash, costs,
 * unlock state and video counts come from CostsManager, while ads, purchases, toasts and
 * achievements go through PluginManager.Instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using RewardType_BigCode = RewardType_CaltaVo;

/// <summary>
/// Sits on the player object. Its transform.forward aims the detection ray, and its position
/// anchors both the spawned salesperson and the random start spots.
/// </summary>
public class ThirdPersonController : MonoBehaviour
{
    [Header("GameObjects")]
    [Space(20)]
    public GameObject Chest;
    /// <summary>
    /// Holds the result of the latest raycast in Update. Every handler that reads hit.collider acts
    /// on whatever this last held: buying, unlocking, videos, spawning and starting a drive.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// The cards are indexed directly as 0, 1 and 2 in this class, so the array needs at least
    /// three entries. FindHitGameObj shows card 2, a purchase hides the first child of card 0, and
    /// OffAll walks every entry.
    /// </summary>
    public GameObject[] UnlockDescriptions;
    /// <summary>
    /// These buttons are shown for vehicles that can be unlocked by video and hidden for cash-only
    /// ones. Each one is toggled only when its current state differs, so the per-frame calls change
    /// nothing once set.
    /// </summary>
    public GameObject[] WatchVideoButton;
    /// <summary>
    /// This many degrees are added to the vehicle's yaw on each VehicleToRotate call. That call
    /// runs once per frame while the ray hits, so the spin rate follows the frame rate: a value of
    /// 2 at 60 frames per second gives 120 degrees per second.
    /// </summary>
    public float BaseRotateSpeed;
    /// <summary>
    /// SalesGirlInst clones this prefab, and the live clone is kept in SpawnedSalesPerson.
    /// </summary>
    public GameObject SalesPersons;
    /// <summary>
    /// Its TextMesh is the text that PlayerSpeak types into, one character at a time.
    /// </summary>
    public GameObject TextObj;
    public GameObject PlaneObj;
    public GameObject PlayButton;
    public GameObject Loading;
    public GameObject StoreBg;
    public GameObject OurCamera;
    public GameObject WeekendOfferBG;
    public GameObject BunchOfWheelsBg;
    public GameObject BunchOfSixWheelsButton;
    /// <summary>
    /// The text is 26 characters including the leading space, so PlayerSpeak takes 26 × 0.125 =
    /// 3.25 seconds to type it.
    /// </summary>
    private string PlayerWords = " Wow I would like to try!";

    /// <summary>
    /// This prefab is cloned at the vehicle's first child. The clone is kept in SpawnedParticle and
    /// destroyed together with the salesperson.
    /// </summary>
    public GameObject InstantiateParticle;
    /// <summary>
    /// This gate lets SalesGirlInst spawn only once per approach. The first spawn clears it, and
    /// Update sets it back to true on every frame the ray misses.
    /// </summary>
    public bool CanInstantiate;

    /// <summary>
    /// The count is static, so it keeps counting across scene reloads within a run. It starts at 3
    /// and WeekendCheck increments it on every call, so the offer test passes at counts 3, 6, 9 and
    /// so on.
    /// </summary>
    public static int WeekendCount = 3;
    [Header("Sets")]
    [Space(20)]
    
    public static string HitVehicleName;
    /// <summary>
    /// This is assigned at the end of Start, so code that runs earlier, such as another script's
    /// Awake, cannot rely on it.
    /// </summary>
    public static ThirdPersonController instance;
    /// <summary>
    /// Shows the remaining video count of a vehicle that can be unlocked by video.
    /// </summary>
    public Text WatchVideoCount;
    /// <summary>
    /// Shows the cost of the vehicle currently under the ray.
    /// </summary>
    public Text VehicleAmount;
    /// <summary>
    /// Shows the available cash. It is refreshed in Start, by CashUpdate on every frame the ray
    /// hits, and by several cases in FindHitGameObj.
    /// </summary>
    public Text TotalCost;

    /// <summary>
    /// These are the candidate start spots that Start picks from when LCCount is 1. The array must
    /// not be empty then, because Random.Range(0, 0) returns 0 and index 0 would be out of range.
    /// </summary>
    public GameObject[] WhaNFB;

    //Variable for Track Vehicle name Dynamically
    public static string currentVehicleName;

    //Variable for choosing world randomly
    public static int LevelNum;
    /// <summary>
    /// These names are passed to SceneManager.LoadScene, so each one must match a scene in the
    /// build. Because this is a serialized field, an array set in the inspector replaces this
    /// default list.
    /// </summary>
    public string[] Worlds = new string[6] { "Beach", "City", "Desert", "Flush", "Blender", "Jungle" };

    /// <summary>
    /// Scratch value used to keep only the salesperson's yaw after LookAt.
    /// </summary>
    Vector3 SalesPersonAngles;

    /// <summary>
    /// Creates the Offer key with the value 0 when it is missing, so the Offer test in WeekendCheck
    /// starts out passing.
    /// </summary>
    void Awake()
    {
        // Has no effect once the key exists, so a stored nonzero Offer value is never reset here.
        if (!PlayerPrefs.HasKey("Offer"))
        {
            PlayerPrefs.SetInt("Offer", 0);
        }
    }
    // Use this for initialization
    void Start()
    {
        // When LCCount is 1, the player is moved to a random spot, and the daily bonus controls
        // are shown if DailyBonus has an instance.
        if (PlayerPrefs.GetInt("LCCount") == 1)
        {
            // Random.Range with int arguments excludes the upper bound. With four spots, for
            // example, the index is 0 to 3, so every spot can be chosen.
            GameObject randomSpot = WhaNFB[Random.Range(0, WhaNFB.Length)];
            // Only the position is copied. The player keeps its own rotation, which is also the
            // direction the ray is cast.
            gameObject.transform.position = randomSpot.transform.position;

            // The controls are switched on only when a DailyBonus instance is present. Without one
            // this step is skipped and nothing fails.
            if (DailyBonus.instance)
            {
                DailyBonus.instance.Controls.SetActive(true);
            }
        }
        // Fills the cash label before any raycast has run, so it shows a value even before the
        // player reaches a vehicle.
        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
        // This runs on every Start and advances the static WeekendCount whether or not the offer
        // is shown.
        WeekendCheck();
        // The instance is published last, after the position, label and offer steps above.
        instance = this;
    }


    public void OnPlusClick()
    {
        // Opens the store panel. Nothing in this class closes it.
        StoreBg.SetActive(true);
    }

    /// <summary>
    /// Shows the weekend offer panel at most once in every three calls. It also needs both the
    /// Offer and AllVeh prefs to be 0 and the server data to report the discount as available.
    /// </summary>
    public void WeekendCheck()
    {
        // The count is tested before it is incremented. Starting from 3, the first call tests 3 %
        // 3 == 0, the next two test 4 and 5 and fail, and the fourth tests 6 and can pass again.
        // ServerDataHandler.Instance and its CommonData must exist when Start calls this, because
        // they are read with no check.
        if (WeekendCount % 3 == 0 && PlayerPrefs.GetInt("Offer") == 0 &&
            ServerDataHandler.Instance.CommonData.Discount.isAvailable
            && PlayerPrefs.GetInt("AllVeh") == 0)
        {
            WeekendOfferBG.SetActive(true);
        }
        // The count is incremented even when the panel was not shown, so a failed pref or server
        // condition still uses up that turn.
        WeekendCount++;
    }
    public void BunchOfSixClick()
    {
        // Opens the six-wheel bundle panel. It is not closed anywhere in this class.
        BunchOfWheelsBg.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {
        // Casts a 1.5 unit ray from Chest along the player's forward. While it hits,
        // FindHitGameObj and CashUpdate run on every frame, so everything they do must be harmless
        // to repeat each frame.
        if (Physics.Raycast(Chest.transform.position, transform.forward, out hit, 1.5f))
        {
            // Passes the name of the collider's GameObject, which is what the switch keys on.
            // Vehicle objects must therefore be named exactly as the case labels.
            FindHitGameObj(hit.collider.gameObject.name);
            // Keeps the cash label current on every frame, including right after a purchase
            // through VehicliBuyButtonClick.
            CashUpdate();

        }
        /* For Untouched Chest and Vehicle */
        else
        {
            // Leaving a vehicle hides the play button straight away, and this repeats on every
            // frame the ray misses.
            PlayButton.SetActive(false);
            // Re-arming spawning here means the next vehicle the ray reaches gets a fresh
            // salesperson and particle.
            CanInstantiate = true;
            if (CanInstantiate)
            {
                // SpawnedSalesPerson is only set by SalesGirlInst, so this cleanup runs once per
                // approach. After the Destroy calls Unity reports it as null, so it does not repeat.
                if (SpawnedSalesPerson != null)
                {
                    Debug.LogError("Playbutton is off");
                    // Hides the first child of every card and switches off the play button before
                    // the card roots below are checked.
                    OffAll();
                    // Only the roots of cards 0 and 1 are switched off here. The root of card 2
                    // stays as it was, with its first child already hidden by OffAll.
                    if (UnlockDescriptions[0].activeInHierarchy)
                    {
                        UnlockDescriptions[0].SetActive(false);
                    }
                    if (UnlockDescriptions[1].activeInHierarchy)
                    {
                        UnlockDescriptions[1].SetActive(false);
                    }
                    // The object is deactivated first so it disappears this frame. Unity carries
                    // out Destroy only at the end of the current frame.
                    SpawnedSalesPerson.SetActive(false);
                    Destroy(SpawnedSalesPerson);
                    Destroy(SpawnedParticle);
                }
            }
        }
    }

    /// <summary>
    /// This is a coroutine, so it must be started with StartCoroutine. It appends to whatever text
    /// the TextMesh already holds instead of replacing it, so starting it twice types the sentence
    /// twice.
    /// </summary>
    public IEnumerator PlayerSpeak()
    {
        // Runs one iteration per character of PlayerWords, so an empty string would hide the plane
        // straight away.
        for (int i = 0; i < PlayerWords.Length; i++)
        {
            // Looks up the TextMesh again for each character, so TextObj must keep that component
            // for the whole run.
            TextObj.GetComponent<TextMesh>().text += PlayerWords[i];
            // The wait gives a pace of one character every 0.125 seconds.
            yield return new WaitForSeconds(0.125f);
        }
        // The plane is hidden only after the last character has been typed.
        PlaneObj.SetActive(false);
    }

    /// <summary>
    /// Starts a drive with the vehicle from the last raycast hit, in a world chosen at random.
    /// </summary>
    public void StartDriveClick()
    {
        /* things to do when we press the Start Drive Button */
        // Play the sfx
        if (Audio.instance)
        {
            // The click sound is played only when an Audio instance is present.
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        // The name is saved in a static so it survives the scene load that follows.
        currentVehicleName = hit.collider.name;

        // The choice is uniform over the array indices. With the default six names LevelNum is 0
        // to 5, and index 5 loads Jungle.
        LevelNum = Random.Range(0, Worlds.Length);
        // LoadScene takes effect on the next frame, so the two lines after it still run in the
        // current scene.
        SceneManager.LoadScene(Worlds[LevelNum]);
        Loading.SetActive(true);
        // Audio.instance must exist at this point, because it is used here without the presence
        // check done above.
        Audio.instance.MenuGamePlay.mute = true;       
        /* things to do when we press the Start Drive Button */ /// END
    }


    /* InApp Store Buttons Functions */ /// START
    public void UnlockAllVehiclesClick()
    {
        // Requests in-app product 1 at the normal price. Nothing in this method reacts to whether
        // the purchase succeeds.
        PluginManager.Instance.PurchaseProduct(1, PluginManager.InAppPriceType.Normal);
    }
    /* InApp Store Buttons Functions */ /// END


    /* share Buttons func */ /// START
    public void WhatsappShareToUnlokVehicle()
    {
        // Unlocks the vehicle from the last hit as soon as the device reports any network
        // reachability. This method performs no share of its own, and an offline tap does nothing.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Goes through UnlockVeh, so the vehicle unlocked is whichever collider the latest
            // raycast held.
            UnlockVeh();
        }
        else
        {
        }
    }

    /// <summary>
    /// Plays the click sound if an Audio instance is present, then loads the scene named menu.
    /// </summary>
    public void OnHomeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        // This is a plain synchronous scene load, without the loading overlay used in
        // StartDriveClick.
        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// Follows the same rule as the WhatsApp handler: network reachability alone unlocks the
    /// vehicle.
    /// </summary>
    public void FBShareToUnlockVehicle()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnlockVeh();
        }
        else
        {
        }
    }
    /// <summary>
    /// Besides any button that calls it, Update calls this on every frame the ray hits.
    /// </summary>
    public void CashUpdate()
    {
        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
    }

    /* share Buttons func */ /// END

    public void UnlockVeh()
    {
        // The unlock is made by collider name, so it applies to the vehicle from the latest
        // raycast hit.
        CostsManager.UnLockVehicle(hit.collider.name);
    }
    /// <summary>
    /// Holds the vehicle name from the last video button press. It is static, so it can be read
    /// without a reference to this component.
    /// </summary>
    public static string MYSTRING;
    /// <summary>
    /// Holds the salesperson clone for the current approach. Update tests it for null so that its
    /// cleanup runs only once per approach.
    /// </summary>
    GameObject SpawnedSalesPerson;
    /// <summary>
    /// Holds the particle clone paired with the salesperson. SalesGirlInst does not assign it for
    /// Train.
    /// </summary>
    GameObject SpawnedParticle;

    /// <summary>
    /// Called on every frame the ray hits. It records the name, turns the salesperson toward the
    /// player, then sets the card state by vehicle name. Names without a case only get the first
    /// two steps. Inside the cases, hit.collider.name equals vehicleName, because Update passes the
    /// collider's GameObject name.
    /// </summary>
    public void FindHitGameObj(string vehicleName)
    {
        // Written on every call, including for objects that have no case below.
        HitVehicleName = vehicleName;

        if (SpawnedSalesPerson != null)
        {
            // LookAt tilts the salesperson when the two heights differ. Zeroing pitch and roll
            // below keeps only the turn about the vertical axis, so the figure stays upright.
            SpawnedSalesPerson.transform.LookAt(gameObject.transform);
            SalesPersonAngles = SpawnedSalesPerson.transform.eulerAngles;
            SalesPersonAngles.x = 0;
            SalesPersonAngles.z = 0;
            SpawnedSalesPerson.transform.eulerAngles = SalesPersonAngles;
        }
        switch (vehicleName)
        {
            #region case
            // This vehicle has no lock check, so the play button always shows and no salesperson
            // is spawned.
            case "WheelChair":
                {
                    PlayButton.SetActive(true);
                    break;
                }
            // A cash-only vehicle. When it is locked, card 2 shows its price and every video
            // button is hidden, because it has no video route. When it is unlocked, the play
            // button shows and the card's first child is hidden.
            case "DustBin":
                {
                    // Locked state is read from CostsManager on every frame, so a purchase
                    // switches this case to its else branch on the next frame.
                    if (!CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        // Only buttons that are active get switched off, so repeated frames toggle
                        // nothing.
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }

                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        // The spin and the spawn call run on every frame, and SalesGirlInst stops
                        // repeat spawns through CanInstantiate.
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                    }
                    else
                    {
                        // An unlocked vehicle still spins but gets no salesperson, because
                        // SalesGirlInst is not called on this branch.
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // A vehicle that can be unlocked by video. The locked card with video buttons shows
            // only while the stored video count is above 0 and the vehicle is still locked. Any
            // other state takes the else branch, which shows the play button and hides the card's
            // first child.
            case "BathTub":
                {
                    // For example, a count of 3 on a locked vehicle shows the card with 3 and the
                    // video buttons. A count of 0, or an unlocked vehicle, goes to the else
                    // branch.
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        // Turns on every video button that is off, the reverse of what the
                        // cash-only cases do.
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        Debug.LogError("BBBBBBB");
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Uses the same branches and conditions as BathTub, with only the key passed to
            // CostsManager differing.
            case "DashingCar":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same pattern as BathTub; CostsManager is queried with this vehicle's name.
            case "GoKarting":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "GrillBody":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same pattern as BathTub, keyed on this collider name.
            case "JCB":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "KidKart":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same pattern as BathTub; the object must be named MarketTrolly exactly, including
            // its spelling, to match.
            case "MarketTrolly":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "MonsterSkateBoard":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "OfficeChair":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "RodeBody":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same pattern as BathTub.
            case "RoundChair":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same pattern as BathTub; like MarketTrolly, the object name must match this exact
            // spelling.
            case "ShopTrolly":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "SkateBoard":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "Sofa":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same pattern as BathTub.
            case "Stretcher":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // The second cash-only vehicle, handled the same way as DustBin: the price is shown
            // and the video buttons are hidden while it is locked.
            case "Toilet":
                {
                    if (!CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }

                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same pattern as BathTub.
            case "TrashBoxLarge":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (!WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Uses the same condition as the video vehicles, but hides the video buttons and still
            // writes the count to WatchVideoCount. WoodenBody and Train follow this same form.
            case "TrashCart":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "WoodenBody":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Uses the same form as TrashCart. Its salesperson is spawned beside the player rather
            // than ahead of them, and no particle is spawned; see SalesGirlInst.
            case "Train":
                {
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && !CostsManager.IsVUnLocked(hit.collider.name))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
                #endregion
        }
    }



    /// <summary>
    /// Adds BaseRotateSpeed degrees to the yaw of the vehicle's first child and keeps its pitch and
    /// roll, so the vehicle needs at least one child. Euler angles read back from a transform lie
    /// between 0 and 360, so the repeated additions do not keep growing.
    /// </summary>
    public void VehicleToRotate(GameObject vehicle)
    {
        vehicle.transform.GetChild(0).eulerAngles = new Vector3(vehicle.transform.GetChild(0).eulerAngles.x, vehicle.transform.GetChild(0).eulerAngles.y + BaseRotateSpeed, vehicle.transform.GetChild(0).eulerAngles.z);
    }

    /// <summary>
    /// Starts a rewarded ad for the vehicle from the last hit. Every listed name makes the same
    /// call with 0 and the Unlock reward type, so the switch only filters which names can start an
    /// ad. WheelChair, DustBin and any other unlisted name do nothing.
    /// </summary>
    public void VideoCouneDecrementOnCilck()
    {
        // Copied into the static MYSTRING, so the vehicle name stays readable even after hit
        // changes.
        MYSTRING = hit.collider.gameObject.name;
        switch (MYSTRING)
        {
            case "BathTub":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "DashingCar":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "GoKarting":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "GrillBody":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "JCB":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "KidKart":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "MarketTrolly":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "MonsterSkateBoard":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "OfficeChair":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "RodeBody":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "RoundChair":
                {

                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "ShopTrolly":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "SkateBoard":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "Sofa":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "Stretcher":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "Toilet":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "TrashBoxLarge":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "TrashCart":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "WoodenBody":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
            case "Train":
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.Unlock);
                    break;
                }
        }
    }
    /// <summary>
    /// Buys the vehicle from the last hit with in-game cash. Equal values pass the check: with cash
    /// of 500 and a cost of 500 the purchase goes through and leaves 0.
    /// </summary>
    public void VehicliBuyButtonClick()
    {
        // if you have the funds to make a purchase
        if (CostsManager.GetAvaliableCash() >= CostsManager.GetVehiclesCost(hit.collider.name))
        {
            // lower the total amount by the amount it cost to by the vehicle
            CostsManager.DeductCash(CostsManager.GetVehiclesCost(hit.collider.name));
            // unlock the vehicle
            CostsManager.UnLockVehicle(hit.collider.name);
            // allow for play button to show up
            PlayButton.SetActive(true);
            // disable description menu
            UnlockDescriptions[0].transform.GetChild(0).gameObject.SetActive(false);
            // Six vehicles grant an achievement on purchase, each keyed by a fixed ID string, and
            // every other name unlocks without one. These are independent if statements, so at
            // most one of them matches any given name.
            if (hit.collider.name == "Toilet")
            {
                PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_TOILET");
            }
            if (hit.collider.name == "GoKarting")
            {
                PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_GOKARTING");
            }
            if (hit.collider.name == "MarketTrolly")
            {
                PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_MARKETTROLLY");
            }
            if (hit.collider.name == "OfficeChair")
            {
                PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_OFFICECHAIR");
            }
            if (hit.collider.name == "Sofa")
            {
                PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_SOFA");
            }
            if (hit.collider.name == "WoodenBody")
            {
                PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_WOODENBODY");
            }
        }
        else
        {
            // Nothing is deducted or unlocked on this path; only the toast is shown.
            PluginManager.Instance.ShowToast("Insufficient Cash");
        }

    }

    /// <summary>
    /// Spawns the salesperson and particle only while CanInstantiate is true, then clears it so the
    /// per-frame calls from FindHitGameObj spawn once per approach. The salesperson starts 6 units
    /// ahead of the player with no rotation, and FindHitGameObj then turns it toward the player.
    /// The particle copies the position and rotation of the vehicle's first child.
    /// </summary>
    public void SalesGirlInst(GameObject vehicle)
    {
        if (CanInstantiate)
        {
            CanInstantiate = false;
            // For Train, the salesperson is placed 2 units to the player's right, and the return
            // below skips both the forward spawn and the particle.
            if (hit.collider.name == "Train")
            {
                SpawnedSalesPerson = Instantiate(SalesPersons, transform.position + transform.right * 2, Quaternion.identity);
            }
            if (hit.collider.name == "Train")
            {
                return;
            }
            SpawnedSalesPerson = Instantiate(SalesPersons, transform.position + transform.forward * 6, Quaternion.identity);
            SpawnedParticle = Instantiate(InstantiateParticle, vehicle.transform.GetChild(0).position, vehicle.transform.GetChild(0).rotation);
        }
    }

    /* Off all Cards */

    public void OffAll()
    {
        // Hides the first child of each card. The play button is switched off on the first pass if
        // it is active, and later passes find it already off. With an empty array the loop never
        // runs, so the play button would stay on.
        for (int i = 0; i < UnlockDescriptions.Length; i++)
        {
            UnlockDescriptions[i].transform.GetChild(0).gameObject.SetActive(false);
            if (PlayButton.activeInHierarchy)
            {
                PlayButton.SetActive(false);
            }
        }
    }
    /* Off all Cards */
}
