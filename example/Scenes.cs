// Builds each scene that the game loads from the real classes, wired as the code expects, the
// way the Unity editor's scenes would. Missing art is a blank placeholder (named clips, sprites,
// textures and materials with no content).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// These 22 names are the keys of CostsManager's price table. They name the yard's vehicle
    /// objects and the world's vehicle children, so VehicleInst can match the picked one by name.
    /// Their order sets each vehicle's yard position and its engine sound index.
    /// </summary>
    public static readonly string[] Vehicles =
    {
        "WheelChair", "DustBin", "BathTub", "DashingCar", "GoKarting", "GrillBody", "JCB", "KidKart", "MarketTrolly",
        "MonsterSkateBoard", "OfficeChair", "RodeBody", "RoundChair", "ShopTrolly", "SkateBoard", "Sofa", "Stretcher",
        "Toilet", "TrashBoxLarge", "TrashCart", "WoodenBody", "Train",
    };

    /// <summary>Clears everything and loads the first scene, "menu", as the engine does at launch.</summary>
    public static void Start()
    {
        // Clears what the engine holds before the first load.
        EngineLoop.Reset();
        // Removing before adding leaves exactly one subscription when Start is called again;
        // otherwise every load would build its scene twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene("menu");
        // Two frames run before the first command is read.
        EngineLoop.Frame();
        EngineLoop.Frame();
    }

    /// <summary>
    /// "menu" and "VehicleSelection" have their own builders; any other scene name gets the driving
    /// world.
    /// </summary>
    static void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "menu") Menu();
        else if (scene.name == "VehicleSelection") Yard();
        else World();
    }

    /// <summary>
    /// The types go to the GameObject constructor, so they exist before any later AddComponent. The
    /// parent is set before SetActive, and active false hides the new object at once. Because types
    /// is last, a caller adding types must also pass parent and active.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] types)
    {
        var go = new GameObject(name, types);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// UI objects get a RectTransform, and buttons also get a Button that Show can mark as
    /// disabled.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, bool active = true) => Make(name, parent, active, typeof(RectTransform));
    static GameObject Button(string name, GameObject parent, bool active = true) => Make(name, parent, active, typeof(RectTransform), typeof(Button));

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The observer is added first, then given the language key it shows.
    /// </summary>
    static void Observe<T>(GameObject go, string key) where T : Observer => go.AddComponent<T>().key = key;

    /// <summary>
    /// One sprite per language, in the same order as the dropdown's options: English first,
    /// Francais second.
    /// </summary>
    static Sprite[] PerLanguage(string name) => new[] { new Sprite(name + "_English"), new Sprite(name + "_Francais") };

    static void Menu()
    {
        GameObject audioObj = Make("Audio");
        Audio audio = audioObj.AddComponent<Audio>();
        audio.MenuGamePlay = Make("MenuGamePlay", audioObj).AddComponent<AudioSource>();
        audio.VehicleSound = Make("VehicleSound", audioObj).AddComponent<AudioSource>();
        audio.Effects = Make("Effects", audioObj).AddComponent<AudioSource>();
        audio.Menu = new AudioClip("Menu");
        audio.ButtonClip = new AudioClip("ButtonClip");
        audio.PlayerSafe = new AudioClip("PlayerSafe");
        audio.PlayerScreaming = new AudioClip("PlayerScreaming");
        // Four clips, so Audio.Expression accepts indices 0 to 3.
        audio.Expressions = Enumerable.Range(0, 4).Select(i => new AudioClip("Expression" + i)).ToArray();
        // The first LanguageHandler loads the language table in its Awake and is kept across
        // scenes like Audio.
        Make("LanguageHandler").AddComponent<LanguageHandler>();

        GameObject canvas = Ui("MenuCanvas", null);
        MenuHandler menu = canvas.AddComponent<MenuHandler>();
        menu.TotalCash = Label("TotalCash", canvas);
        GameObject play = Button("PlayButton", canvas);
        Observe<UITextObserver>(Label("PlayLabel", play).gameObject, "PLAY");
        Observe<UITextObserver>(Label("SettingsLabel", Button("SettingsButton", canvas)).gameObject, "SETTINGS");
        Observe<UITextObserver>(Label("StoreLabel", Button("StoreButton", canvas)).gameObject, "STORE");
        foreach (string b in new[] { "ShopButton", "AchievementsButton", "LeaderboardButton", "MoreGamesButton" }) Button(b, canvas);
        menu.RateButton = Button("RateButton", canvas);
        menu.SignInObj = Button("SignIn", canvas);
        menu.SignOutObj = Button("SignOut", canvas);
        GameObject logo = Ui("Logo", canvas);
        ImageObserver logoObserver = logo.AddComponent<ImageObserver>();
        logoObserver.key = "TITLE";
        logoObserver.targetImg = logo.AddComponent<Image>();
        logoObserver.sourceSprites = PerLanguage("Logo");

        menu.LanguagePopUp = Ui("LanguagePopUp", canvas);
        GameObject dropObj = Ui("LanguageDropdown", menu.LanguagePopUp);
        Dropdown drop = dropObj.AddComponent<Dropdown>();
        drop.options.AddRange(new[] { "English", "Francais" }.Select(n => new Dropdown.OptionData(n)));
        // The caption starts on the first option, English.
        drop.captionText = Label("Caption", dropObj, drop.options[0].text);
        SelectLanguageHandler select = menu.LanguagePopUp.AddComponent<SelectLanguageHandler>();
        select.dropDownListMultiLanguage = drop;
        // The chosen index is ignored; SelectLanguage reads the dropdown itself.
        drop.onValueChanged.Add(_ => select.SelectLanguage());

        // Panels made with active false start hidden; the handlers they hold stay on inactive
        // objects until shown.
        menu.SettingsBg = Ui("SettingsBg", canvas, false);
        SettingsHandler settings = menu.SettingsBg.AddComponent<SettingsHandler>();
        settings.VolumeOn = Button("VolumeOn", menu.SettingsBg);
        settings.VolumeOff = Button("VolumeOff", menu.SettingsBg);
        settings.PromoButton = Button("PrivacyButton", menu.SettingsBg);
        settings.CreditsBg = Ui("CreditsBg", menu.SettingsBg, false);
        Label("Credits", settings.CreditsBg, "Credits");
        // The third animated object is a home button made only for this array.
        settings.anims = new[] { settings.VolumeOn, settings.VolumeOff, Button("HomeButton", menu.SettingsBg) };

        menu.StoreBg = Store(canvas);

        menu.ShopBg = Ui("ShopBg", canvas, false);
        ShopHandler shop = menu.ShopBg.AddComponent<ShopHandler>();
        shop.NoadsButton = Button("NoAdsButton", menu.ShopBg);
        shop.AllVehiclesButton = Button("AllVehiclesButton", menu.ShopBg);
        shop.BunchOfSixButton = Button("BunchOfSixButton", menu.ShopBg);
        // Price labels in the same order as anims: no ads, all vehicles, bunch of six.
        shop.T = new[] { Label("NoAdsPrice", shop.NoadsButton), Label("AllVehiclesPrice", shop.AllVehiclesButton), Label("BunchOfSixPrice", shop.BunchOfSixButton) };
        shop.anims = new[] { shop.NoadsButton, shop.AllVehiclesButton, shop.BunchOfSixButton };

        menu.Loading = Ui("Loading", canvas, false);
        Observe<UITextObserver>(Label("LoadingLabel", menu.Loading).gameObject, "LOADING");
        menu.RateObj = Ui("RatePopUp", canvas, false);

        GameObject bonusObj = Ui("FirstBonus", canvas, false);
        FirstBonus bonus = bonusObj.AddComponent<FirstBonus>();
        Label("BonusText", bonusObj, "200");
        // The bonus panel and its claim button start hidden; MenuManager holds the panel below.
        bonus.anims = new[] { Button("ClaimButton", bonusObj) };

        GameObject social = Ui("SocialButtons", canvas);
        SB sb = social.AddComponent<SB>();
        sb.First = Ui("FacebookYoutube", social);
        sb.Second = Ui("TwitterInstagram", social);
        // Facebook and YouTube sit under First, Instagram and Twitter under Second.
        sb.SocialButtons = new[] { Button("Facebook", sb.First), Button("Instagram", sb.Second), Button("Twitter", sb.Second), Button("YouTube", sb.First) };

        GameObject manager = Make("MenuManager");
        MenuManager menuManager = manager.AddComponent<MenuManager>();
        menuManager.FirstBonus = bonusObj;
        menuManager.anims = new[] { play, menu.RateButton };
        GameObject character = Make("MenuCharacter");
        character.AddComponent<MenuCharaExpr>();
        menuManager.MenuChar = new[] { character };
        GameObject title = Make("Title", character);
        title.AddComponent<TextMesh>();
        // Both the title text and the sign sprite follow the "TITLE" key, so a language change
        // updates them together.
        Observe<TextObserver>(title, "TITLE");
        SpriteeObserver sign = Make("Sign", character).AddComponent<SpriteeObserver>();
        sign.key = "TITLE";
        sign.targetImg = sign.gameObject.AddComponent<SpriteRenderer>();
        sign.sourceSprites = PerLanguage("Sign");
    }

    /// <summary>
    /// Builds a fresh, hidden store panel under the given canvas; both the menu and the yard call
    /// it, so each scene gets its own copy. Each price label sits on its pack's button, and only
    /// the Mini and Mega labels are animated.
    /// </summary>
    static GameObject Store(GameObject canvas)
    {
        GameObject storeBg = Ui("StoreBg", canvas, false);
        StoreHandler store = storeBg.AddComponent<StoreHandler>();
        store.Mini = Label("MiniPrice", Button("MiniButton", storeBg));
        store.Maga = Label("MagaPrice", Button("MagaButton", storeBg));
        store.Saver = Label("SaverPrice", Button("SaverButton", storeBg));
        store.Pro = Label("ProPrice", Button("ProButton", storeBg));
        store.Ultra = Label("UltraPrice", Button("UltraButton", storeBg));
        store.Mega = Label("MegaPrice", Button("MegaButton", storeBg));
        store.TotalText = Label("StoreCash", storeBg);
        Button("FreeCashButton", storeBg);
        store.anims = new[] { store.Mini.gameObject, store.Mega.gameObject };
        return storeBg;
    }

    static void Yard()
    {
        GameObject player = Make("Player");
        // The "Player" tag is what GoTo and CamPositionChange look for.
        player.tag = "Player";
        ThirdPersonController tpc = player.AddComponent<ThirdPersonController>();
        tpc.BaseRotateSpeed = 2;
        tpc.CanInstantiate = true;
        tpc.Chest = Make("Chest", player);
        tpc.Chest.transform.position = new Vector3(0, 0.5f, 0);
        tpc.PlaneObj = Make("PlayerSpeech", player, false);
        tpc.TextObj = Make("PlayerText", tpc.PlaneObj);
        tpc.TextObj.AddComponent<TextMesh>();

        GameObject canvas = Ui("YardCanvas", null);
        tpc.TotalCost = Label("TotalCash", canvas);
        // Three unlock descriptions, each with a hidden child named Details. Only the third's
        // Details holds the price, buy button, video count and the watch and share buttons.
        tpc.UnlockDescriptions = new GameObject[3];
        for (int i = 0; i < 3; i++) tpc.UnlockDescriptions[i] = Ui("UnlockDescription" + i, canvas, false);
        GameObject details = Ui("Details", tpc.UnlockDescriptions[2], false);
        for (int i = 0; i < 2; i++) Ui("Details", tpc.UnlockDescriptions[i], false);
        tpc.VehicleAmount = Label("VehiclePrice", details);
        Button("BuyButton", details);
        tpc.WatchVideoCount = Label("VideosNeeded", details);
        tpc.WatchVideoButton = new[] { Button("WatchVideoButton", details), Button("WhatsAppShareButton", details), Button("FacebookShareButton", details) };
        tpc.PlayButton = Button("StartDriveButton", canvas, false);
        tpc.Loading = Ui("Loading", canvas, false);
        Observe<UITextObserver>(Label("LoadingLabel", tpc.Loading).gameObject, "LOADING");
        tpc.StoreBg = Store(canvas);
        tpc.WeekendOfferBG = Ui("WeekendOfferBG", canvas, false);
        Button("UnlockAllButton", tpc.WeekendOfferBG);
        tpc.BunchOfWheelsBg = Ui("BunchOfWheelsBg", canvas, false);
        tpc.BunchOfSixWheelsButton = Button("BunchOfSixButton", canvas);
        foreach (string b in new[] { "PlusButton", "HomeButton" }) Button(b, canvas);
        tpc.OurCamera = Make("OurCamera", null, true, typeof(Camera));
        // Two spots, twenty units apart on x and three units forward.
        tpc.WhaNFB = new[] { Make("SpotLeft"), Make("SpotRight") };
        tpc.WhaNFB[0].transform.position = new Vector3(-10, 0, 3);
        tpc.WhaNFB[1].transform.position = new Vector3(10, 0, 3);

        GameObject bonusObj = Make("DailyBonus");
        bonusObj.AddComponent<DailyBonus>().Controls = Ui("Controls", canvas, false);

        // Vehicles stand four units apart at z 10, with x = i * 4 - 42: WheelChair at -42 and
        // Train, index 21, at 42. Each box is 2 by 1 by 2, raised half a unit so it rests on the
        // ground.
        for (int i = 0; i < Vehicles.Length; i++)
        {
            GameObject vehicle = Make(Vehicles[i]);
            Make(Vehicles[i] + "Model", vehicle);
            vehicle.transform.position = new Vector3(i * 4 - 42, 0, 10);
            BoxCollider box = vehicle.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 0.5f, 0);
            box.size = new Vector3(2, 1, 2);
        }

        GameObject sales = Make("SalesPerson");
        SalesPersonsTextureChange girl = sales.AddComponent<SalesPersonsTextureChange>();
        girl.Mat = new Material { name = "SalesPersonMaterial" };
        girl.Tex = new[] { new Texture("SalesPersonRed"), new Texture("SalesPersonBlue"), new Texture("SalesPersonGreen") };
        girl.PlaneObj = Make("SalesSpeech", sales, false);
        girl.TextObj = Make("SalesText", girl.PlaneObj);
        girl.TextObj.AddComponent<TextMesh>();
        // The speech text has its MeshRenderer turned off.
        girl.TextObj.AddComponent<MeshRenderer>().enabled = false;
        // Nineteen hidden pitch objects, each with fixed text, indexed 0 to 18.
        girl.SalesGirlsTextsInAllLanguages = Enumerable.Range(0, 19).Select(i =>
        {
            GameObject text = Make("Pitch" + i, sales, false);
            text.AddComponent<TextMesh>().text = "Pitch " + i + " (prebuilt)";
            return text;
        }).ToArray();
        // The sales person and the particle are both kept as prefabs and handed to the controller.
        EngineLoop.KeepAsPrefab(sales);
        tpc.SalesPersons = sales;
        tpc.InstantiateParticle = Make("Particle");
        EngineLoop.KeepAsPrefab(tpc.InstantiateParticle);
    }

    static void World()
    {
        // Rigidbody and BoxCollider are added through the constructor, so PlayerMove.Awake finds
        // the Rigidbody when it is added next.
        GameObject player = Make("Player", null, true, typeof(Rigidbody), typeof(BoxCollider));
        player.tag = "Player";
        player.AddComponent<PlayerMove>();
        VehicleInst inst = player.AddComponent<VehicleInst>();
        // One child per vehicle name, matched by name in VehicleInst.Start; the engine clips line
        // up by index.
        inst.Vehicles = Vehicles.Select(v => Make(v, player)).ToArray();
        inst.VehicleSounds = Vehicles.Select(v => new AudioClip(v + "Engine")).ToArray();

        GameObject controls = Ui("ControlsCanvas", null);
        // PlayerMove reads throttle and steering from MobileControls.instance on every physics
        // step.
        controls.AddComponent<MobileControls>();
        foreach (string b in new[] { "AccelerateButton", "LeftButton", "RightButton" }) Button(b, controls);

        GameObject mainCamera = Make("Main Camera", null, true, typeof(Camera));
        // The start position equals the follow offset DistanceV.
        mainCamera.transform.position = new Vector3(0, 4, -8);
        SmoothFollow follow = mainCamera.AddComponent<SmoothFollow>();
        follow.DistanceV = new Vector3(0, 4, -8);
        GameObject otherCamera = Make("Second Camera", null, true, typeof(Camera));
        // The second camera exists but starts disabled.
        otherCamera.GetComponent<Camera>().enabled = false;
        CamChange change = Make("CamChange").AddComponent<CamChange>();
        change.MainCamera = mainCamera;
        change.OtherCamera = otherCamera;

        // The camera trigger sits at z 60 and the finish at z 120, both across the road.
        GameObject camTrigger = Make("CamPositionTrigger", null, true, typeof(CamPositionChange));
        Trigger(camTrigger, 60);
        GameObject finish = Make("FinishTrigger");
        Trigger(finish, 120);
        FinalCameraAngle final = finish.AddComponent<FinalCameraAngle>();
        // The ending camera starts hidden, and the controls canvas is the only canvas
        // FinalCameraAngle is given.
        final.CameraToShow = Make("EndingCamera", null, false, typeof(Camera));
        final.TotalCanvas = new[] { controls };

        GameObject ui = Ui("UICanvas", null);
        UIHandler handler = ui.AddComponent<UIHandler>();
        handler.TryAgainBg = Ui("TryAgainBg", ui, false);
        handler.LevelCompleteBg = Ui("LevelCompleteBg", ui, false);
        GameObject lc = handler.LevelCompleteBg;
        LevelCompleteHandler complete = lc.AddComponent<LevelCompleteHandler>();
        complete.RewardCashText = Label("RewardCash", lc);
        complete.TotalCash = Label("TotalCash", lc);
        complete.RewardStar1 = Ui("Star1", lc, false);
        complete.RewardStar2 = Ui("Star2", lc, false);
        // All three stars start hidden.
        complete.RewardStart3 = Ui("Star3", lc, false);
        complete.DoubleRewardButton = Button("DoubleRewardButton", lc);
        complete.UnlockAllVehicles = Button("UnlockAllVehiclesButton", lc);
        complete.PlayButton = Button("NextButton", lc, false);
        complete.CongratsBG = Ui("CongratsBg", lc, false);
        foreach (string b in new[] { "HomeButton", "FreeCashButton", "ShareButton", "LikeButton", "MoreGamesButton" }) Button(b, lc);
        complete.anims = new[] { complete.RewardCashText.gameObject, complete.DoubleRewardButton };

        // The parachute set is built only when ThirdPersonController.LevelNum is 3 or 4, at the
        // moment this world loads.
        if (ThirdPersonController.LevelNum == 3 || ThirdPersonController.LevelNum == 4)
        {
            GameObject parachute = Make("Parachute", null, true, typeof(Rigidbody));
            ParachuteOpen open = parachute.AddComponent<ParachuteOpen>();
            open.Rig = parachute.GetComponent<Rigidbody>();
            open.Paracute = Make("Canopy", parachute);
            open.Paracute.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            // Thirty units up and ten past the finish trigger; the canopy starts at a tenth of its
            // scale.
            parachute.transform.position = new Vector3(0, 30, 130);
            Button("OpenParachuteButton", Ui("ParachuteCanvas", null));
            Make("ParachuteCamera", null, true, typeof(Camera)).AddComponent<ParacuteCamera>().Distance = new Vector3(0, 2, -6);
        }
    }

    /// <summary>
    /// Each trigger is 400 wide, 50 high and 2 deep on z, so a player crossing that z passes
    /// through it wherever it is on x.
    /// </summary>
    static void Trigger(GameObject go, float z)
    {
        go.transform.position = new Vector3(0, 0, z);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(400, 50, 2);
    }
}
