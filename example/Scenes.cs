/*
 * Builds each scene's objects in code: RegisterScenes hands EngineHost one builder per scene name,
 * and BuildGame serves Game, Hunt and Battle. Each builder makes a 1920×1080 Canvas root and adds
 * the game's components with New. It then sets the fields that matter and wires button clicks
 * straight to component methods. Fill comes last and gives every still-empty field a placeholder
 * named after it. Fill skips any field that already holds a value, so each object's assignments
 * must come before its Fill. Levels, items and row templates come from the cached prefab content,
 * so the same instances are reused across rebuilds while they are still alive.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene builders: each makes a scene's objects as its scene file would (components, inspector
/// values and the editor's button wiring). Object names are what typed commands use.
/// </summary>
public static partial class ExampleHost
{
    public static void RegisterScenes()
    {
        EngineHost.RegisterScene("Start", BuildStart);
        EngineHost.RegisterScene("Level", BuildLevel);
        // The level list's levels play in "Game", the hunting levels in "Hunt", the battle in "Battle".
        EngineHost.RegisterScene("Game", BuildGame);
        EngineHost.RegisterScene("Hunt", BuildGame);
        EngineHost.RegisterScene("Battle", BuildGame);
    }

    static Transform Canvas()
    {
        // A root object: Obj with no parent. The host's show command starts from the object named
        // "Canvas" when no name is given.
        GameObject go = Obj("Canvas");
        // Adding Canvas gives the object a RectTransform in place of its Transform, which is why
        // the next line can fetch one.
        go.AddComponent<Canvas>();
        // The 1920×1080 size puts the board target at (960, 540) in its centre.
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        return go.transform;
    }

    /// <summary>The start screen, with the services object and the sound manager, both kept across scenes.</summary>
    static void BuildStart()
    {
        GameObject services = Obj("PluginManager");
        // Each of the ten service components is filled as soon as it is added, since none of their
        // fields are set by hand.
        foreach (Type t in new[] { typeof(PluginManager), typeof(BridgeManager_Caltavo), typeof(InappPurchaseHandler), typeof(GooglePlayGamesHandler),
            typeof(LocalNotificationHandler_CaltaVo), typeof(FacebookHandler_CaltaVo), typeof(GameDataHandler), typeof(ServerDataHandler),
            typeof(CrashlyticsHandler_CaltaVo), typeof(GameAnalytics_Handler_Caltavo) })
            Fill(services.AddComponent(t));
        Add<SoundManager>("SoundManager");
        // The start handler sits on the canvas itself, so its buttons are children of the canvas
        // and their clicks call its methods directly.
        LChandler start = Canvas().gameObject.AddComponent<LChandler>();
        Btn("PlayButton", start.transform, start.OnMainClick);
        Btn("MoreGamesButton", start.transform, start.OnMoreGamesClick);
    }

    /// <summary>The main menu: top bar, five tabs with their panels, and the pop-ups.</summary>
    static void BuildLevel()
    {
        Transform canvas = Canvas();
        MenuHandler menu = canvas.gameObject.AddComponent<MenuHandler>();
        menu.AllImages = Avatars;
        menu.AllAnimals = AnimalSprites;

        // Top bar.
        UI_MainTopUI top = New<UI_MainTopUI>("TopBar", canvas);
        // The name and avatar objects are also handed to NameCanvasHandler further down, so both
        // components share the same two objects.
        menu.PlayerNameInMenuu = New<Text>("PlayerName", top.transform).gameObject;
        menu.MainAvatarImg = New<Image>("MainAvatar", top.transform);
        top.moreCoinButton = Btn<GUI_Button>("MoreCoinsButton", top.transform);
        top.settingButton = Btn<GUI_Button>("GameSettingsButton", top.transform);
        Btn("SettingsButton", top.transform, top.OnSettingsClick);
        Btn("StoreButton", top.transform, menu.OnStoreClick);
        Btn("FreeCashButton", top.transform, menu.OnFreeCashClick);
        Btn("AchievementsButton", top.transform, menu.OnAch);
        Btn("LeaderboardButton", top.transform, menu.OnLB);
        // Fill runs first here; showType is an enum and is never touched by Fill, so setting it
        // afterwards is safe.
        Fill(New<UI_ShowVideoBounsInfo>("FreeCashInfo", top.transform)).showType = UI_ShowVideoBounsInfo.ShowType.Gold;

        // Tabs; every bottom button is turned off while a match is made.
        UI_ButtonTabGroup tabs = New<UI_ButtonTabGroup>("Tabs", canvas);
        tabs.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 120);
        tabs.buttons = new[] { "LevelsTab", "HuntTab", "BattleTab", "ArsenalTab", "StoreTab" }.Select((name, i) =>
        {
            UI_ButtonTab tab = Btn<UI_ButtonTab>(name, tabs.transform);
            // The tab type is the button's index: "ArsenalTab", at index 3, gets (UIType)3.
            // Reordering the names changes which tab shows which panel.
            tab.uiType = (UI_ButtonTab.UIType)i;
            return tab;
        }).ToArray();
        tabs.HeadingText = New<Text>("Heading", canvas);
        top.buttonGroup = tabs;

        // Levels panel: one page per group under LevelGroups, icons made from the LevelIcon template.
        UI_GameLevelListUI list = New<UI_GameLevelListUI>("LevelList", canvas);
        list.levelManager = LevelList;
        // Template caches by name: a later build of this scene gets the same LevelIcon prefab, and
        // the later call's set action and sizes are ignored. The ("stars", 3) size gives the icon
        // three star placeholders instead of one.
        list.levelIcon = Template<UI_GameLevel_LevelIcon>("LevelIcon", true, null, ("stars", 3));
        GUI_ScrollChildCenter scroll = New<GUI_ScrollChildCenter>("LevelScroll", list.transform);
        // GridLayoutGroup brings a RectTransform with it, so this object can serve as the scroll
        // content and as the level group root.
        scroll.content = New<GridLayoutGroup>("LevelGroups", scroll.transform).GetComponent<RectTransform>();
        list.levelGroupRoot = scroll.content;
        list.levelRoot = New<GridLayoutGroup>("LevelGroup1", scroll.content).transform;
        list.playButton = Btn<GUI_Button>("LevelPlayButton", list.transform);
        // Fill comes after the hand-set fields so that it only fills the rest. Its sizes give
        // starScoreText three entries and groupSprites two, in place of the default single entry.
        Fill(list, ("starScoreText", 3), ("groupSprites", 2));

        // Hunting panel: group buttons and level entries made from templates.
        UI_HuntUI hunt = New<UI_HuntUI>("Hunt", canvas);
        hunt.levelManager = HuntLevels;
        hunt.groupUI = Template<UI_Hunt_GroupUI>("HuntGroup", true);
        // This set action runs before the template is filled, so AnimalImageObj already holds the
        // object with five Animal images, and Fill leaves it in place.
        hunt.levelUI = Template<UI_Hunt_LevelUI>("HuntEntry", true, entry =>
        {
            entry.gameObject.AddComponent<GUI_Materials>();
            entry.AnimalImageObj = Obj("Animals", entry.transform);
            for (int i = 1; i <= 5; i++)
                New<Image>("Animal" + i, entry.AnimalImageObj.transform);
        });
        hunt.groupRoot = Obj("HuntGroups", hunt.transform).transform;
        hunt.levelRoot = Obj("HuntEntries", hunt.transform).transform;
        // ComingSoon is placed under the entry root, where the hunt UI's level entries are also
        // placed.
        hunt.comingSoonUI = Obj("ComingSoon", hunt.levelRoot).transform;
        hunt.unlockUI = Obj("unlockUI", hunt.transform);
        hunt.lockUI = Obj("lockUI", hunt.transform);
        hunt.playButton = Btn<GUI_Button>("HuntPlayButton", hunt.unlockUI.transform);
        hunt.lockText = New<Text>("lockText", hunt.lockUI.transform);
        Fill(hunt, ("starTexts", 3), ("groupSprites", 4), ("HuntingImages", 3));

        // Multiplayer panel, its difficulty boards (shown with a saved name) and the ranking list.
        UI_BattleUI battle = New<UI_BattleUI>("Battle", canvas);
        battle.levelManager = BattleLevels;
        // BattleLevels is built with one group of one level, so group 0, level 0 is its only
        // level.
        battle.gameLevel = BattleLevels.GetGroup(0).GetLevel(0);
        battle.battleStageManager = BattleStages;
        // The match panel starts inactive. Its cancel button is assigned before Fill(matchUI) so
        // that Fill does not give it a placeholder.
        battle.matchUI = New<UI_Battle_MatchPlayerUI>("MatchUI", battle.transform, false);
        battle.cancelConnectButton = Btn<GUI_Button>("CancelMatchButton", battle.matchUI.transform);
        Fill(battle.matchUI);
        battle.battleButton = Btn<GUI_Button>("BattleButton", battle.transform);
        battle.battleButton.gameObject.SetActive(false);
        battle.star = New<GUI_Materials>("Star", battle.transform).gameObject;
        battle.star.AddComponent<Image>();

        // Created inactive. The three difficulty buttons wire straight to this component's
        // handlers, and ModesBilin holds their objects.
        MultiPlayerSetUp modes = New<MultiPlayerSetUp>("GameModes", canvas, false);
        Transform boards = Obj("ModeButtons", modes.transform).transform;
        ModesBilin bilin = modes.gameObject.AddComponent<ModesBilin>();
        bilin.EasyBoard = Btn("EasyButton", boards, modes.OnEasyClick).gameObject;
        bilin.Medium = Btn("MediumButton", boards, modes.OnMediumClick).gameObject;
        bilin.Hard = Btn("HardButton", boards, modes.OnHardClick).gameObject;
        Fill(New<PlayerBoard>("PlayerBoard", modes.transform, false));
        // The same five tab buttons made above, as GameObjects.
        modes.AllDownButtons = tabs.buttons.Select(b => b.gameObject).ToArray();
        battle.MultiPlayerGameModeObj = modes.gameObject;
        // Filled only after matchUI, battleButton, star and MultiPlayerGameModeObj are set, so
        // that none of them is replaced by a placeholder.
        Fill(battle);

        UI_StageRankingUI ranking = New<UI_StageRankingUI>("Ranking", canvas, false);
        ranking.battleStageManager = BattleStages;
        ranking.itemUI = Template<UI_StageRanking_ItemUI>("RankingRow", false);
        Fill(ranking);
        // Opening and closing the ranking only toggles its active state, since these lambdas are
        // the whole handler.
        Btn("RankingButton", battle.transform, () => ranking.gameObject.SetActive(true));
        Btn("RankingCloseButton", ranking.transform, () => ranking.gameObject.SetActive(false));

        // Upgrades panel: rows made from the ArsenalItem template under ArsenalItems.
        UI_ArsenalManagerUI arsenal = New<UI_ArsenalManagerUI>("Arsenal", canvas);
        arsenal.itemUI = Template<UI_Arsenal_ItemUI>("ArsenalItem", true);
        arsenal.itemUIRoot = Obj("ArsenalItems", arsenal.transform).transform;
        arsenal.gunsPageButton = Btn<GUI_Button>("GunsPageButton", arsenal.transform);
        arsenal.redDotsPageButton = Btn<GUI_Button>("RedDotsPageButton", arsenal.transform);
        arsenal.bulletsPageButton = Btn<GUI_Button>("BulletsPageButton", arsenal.transform);
        arsenal.buyButton = Btn<GUI_Button>("BuyItemButton", arsenal.transform);
        arsenal.chooseButton = Btn<GUI_Button>("SelectItemButton", arsenal.transform);
        // Each list wraps the three cached item prefabs, the first of which costs 0. ItemDatas
        // builds a new list on every call.
        arsenal.gunDatas = ItemDatas(Guns);
        arsenal.redDotDatas = ItemDatas(RedDots);
        arsenal.bulletDatas = ItemDatas(Bullets);
        Fill(arsenal);

        // Store tab: rows made from the StoreItem template under StoreItems.
        UI_StoreManagerUI store = New<UI_StoreManagerUI>("Store", canvas);
        store.itemUI = Template<UI_Store_ItemUI>("StoreItem", false);
        store.itemRoot = Obj("StoreItems", store.transform).transform;
        // StoreItems returns a new list of eight entries: five coin packs bought with money, then
        // three boosters bought with coins.
        store.items = StoreItems();
        Fill(store);

        // Game settings panel (hides itself at start; the top bar's GameSettingsButton opens it).
        UI_GameSettingUI settings = New<UI_GameSettingUI>("GameSettings", canvas);
        settings.closeButton = Btn<GUI_Button>("GameSettingsCloseButton", settings.transform);
        settings.dropdown = New<Dropdown>("OperatingDropdown", settings.transform);
        // The host's set command changes a dropdown's value or a toggle's isOn, which raises
        // onValueChanged and so reaches these handlers.
        settings.dropdown.onValueChanged.AddListener(settings.OnOperatingChange);
        settings.soundToggle = New<Toggle>("SoundToggle", settings.transform);
        settings.soundToggle.onValueChanged.AddListener(settings.OnSoundToggleChange);
        settings.musicToggle = New<Toggle>("MusicToggle", settings.transform);
        settings.musicToggle.onValueChanged.AddListener(settings.OnMusicToggleChange);
        Fill(settings);

        // Pop-ups, hidden until the menu shows them.
        NameCanvasHandler names = New<NameCanvasHandler>("NameCanvas", canvas, false);
        // The name pop-up is given the menu's own name and avatar objects instead of copies, so
        // its edits show in the top bar.
        names.PlayerNameInMenu = menu.PlayerNameInMenuu;
        names.MainAvatarImg = menu.MainAvatarImg;
        names.MultiPlayerGameModeObj = modes.gameObject;
        names.TextFromInputField = New<Text>("NameInput", names.transform).gameObject;
        names.Avatar = Enumerable.Range(0, 10).Select(i =>
        {
            // The lambda's i is the Select parameter, so each avatar button passes its own index
            // from 0 to 9.
            Button avatar = Btn("Avatar" + (i + 1), names.transform, () => names.OnAvatarClick(i));
            avatar.GetComponent<Image>().sprite = Avatars[i];
            // Btn has already added a child named Text; moving Selected to index 0 makes Avatar3/1
            // find Selected and Avatar3/2 find the label.
            Obj("Selected", avatar.transform).transform.SetSiblingIndex(0);
            return avatar.gameObject;
        }).ToArray();
        Btn("OkButton", names.transform, names.OnOkClick);
        menu.PlayerNameCanvas = names.gameObject;

        WelcomeBonusHandler welcome = New<WelcomeBonusHandler>("WelcomeBonus", canvas, false);
        welcome.ClaimButton = Btn("ClaimButton", welcome.transform, welcome.OnClaimClick).gameObject;
        menu.WelcomeBonusBg = Fill(welcome).gameObject;

        DailyBonusHandler daily = New<DailyBonusHandler>("DailyBonus", canvas, false);
        daily.DaysClaimButtons = Enumerable.Range(0, 7).Select(i =>
        {
            Button day = Btn("Day" + (i + 1), daily.transform, () => daily.ClaimButtonClick(i));
            // The days start non-interactable, and the host's tap refuses them until the script
            // turns them on.
            day.interactable = false;
            return day.gameObject;
        }).ToArray();
        Btn("DailyCloseButton", daily.transform, () => daily.gameObject.SetActive(false));
        // The sizes give the daily bonus four anims entries; the pop-up object becomes the menu's
        // DailyBonusBg.
        menu.DailyBonusBg = Fill(daily, ("anims", 4)).gameObject;

        SettingsHandler sound = New<SettingsHandler>("Settings", canvas, false);
        sound.VolumeOn = Label("VolumeOn", sound.transform, "Sound: on");
        sound.VolumeOff = Label("VolumeOff", sound.transform, "Sound: off");
        Btn("VolumeButton", sound.transform, sound.OnVolumeButtonClick);
        Btn("PrivacyButton", sound.transform, sound.PrivacyPolicyClick);
        Btn("SettingsMoreGamesButton", sound.transform, sound.OnMoreGamesClick);
        Btn("SettingsCloseButton", sound.transform, sound.OnCloseClick);
        top.SettingsBg = Fill(sound).gameObject;

        StoreHandler shop = New<StoreHandler>("StorePopup", canvas, false);
        for (int i = 0; i < 4; i++)
        {
            // A copy is needed because a for loop's i is one variable shared by all the lambdas;
            // without it every button would pass 4 once the loop ends.
            int n = i;
            Btn(new[] { "BuyNoAds", "BuyAllLevels", "BuyAllGuns", "BuyAllUpgrades" }[i], shop.transform, () => shop.OnBuyClick(n));
        }
        Btn("StoreCloseButton", shop.transform, shop.OnCloseClick);
        menu.StoreBg = Fill(shop).gameObject;

        DiscountHandler discount = New<DiscountHandler>("DiscountPopup", canvas, false);
        Btn("DiscountBuyButton", discount.transform, discount.OnDiscountClick);
        Btn("DiscountCloseButton", discount.transform, discount.Close);
        menu.DiscountPopUp = Fill(discount).gameObject;

        // Each call builds a new inactive pop-up. BuildGame builds its own pair, so the two scenes
        // do not share them.
        GameObject unlockLevels = UnlockPopup("UnlockLevelsPopup", canvas, true);
        GameObject unlockGuns = UnlockPopup("UnlockGunsPopup", canvas, false);
        Btn("UnlockLevelsButton", top.transform, () => unlockLevels.SetActive(true));
        Btn("UnlockGunsButton", top.transform, () => unlockGuns.SetActive(true));

        // The top bar and menu are filled last because SettingsBg, StoreBg and the other pop-up
        // fields are only assigned above. Filling earlier would leave placeholder children behind
        // when those fields are overwritten.
        Fill(top);
        Fill(menu);
        Fill(New<UI_TipsUI>("Tips", canvas));
        // The music object is a plain AudioSource with ThemeSounds added to it, with no Fill.
        New<AudioSource>("ThemeMusic", canvas).gameObject.AddComponent<ThemeSounds>();
    }

    static GameObject Label(string name, Transform parent, string text)
    {
        // New does not fill, so the Text keeps only the caption set here.
        Text label = New<Text>(name, parent);
        label.text = text;
        return label.gameObject;
    }

    static GameObject UnlockPopup(string name, Transform parent, bool levels)
    {
        UnlockAllLevelsAndGuns popup = New<UnlockAllLevelsAndGuns>(name, parent, false);
        popup.IsUnlockAllLevels = levels;
        // The buy button passes 0 for the levels pop-up and 1 for the guns pop-up.
        popup.BuyButton = Btn(name + "Buy", popup.transform, () => popup.OnBuyClick(levels ? 0 : 1)).gameObject;
        Btn(name + "Close", popup.transform, popup.OnCloseClick);
        // The sizes give the pop-up three anims entries. The GameObject is returned so callers can
        // show it with SetActive(true).
        return Fill(popup, ("anims", 3)).gameObject;
    }

    /// <summary>
    /// A game scene: the chosen level's targets under GameController, the player with its aiming
    /// overlay, the HUD, and the pause, result and revive panels.
    /// </summary>
    static void BuildGame()
    {
        Transform canvas = Canvas();
        GamePlayManager manager = New<GamePlayManager>("GamePlayManager", null);
        Transform scenery = Obj("Scenery").transform;
        // Three inactive scenery sets under one root; these objects are the manager's
        // AllSetsInScene.
        manager.AllSetsInScene = new[] { "Forest", "Desert", "Snow" }.Select(n => Obj(n, scenery, false)).ToArray();
        // One builder serves all three scene names, so the manager and the controller below get
        // LevelList's content in each of them.
        manager.levelManager = LevelList;
        manager.gunDatas = ItemDatas(Guns);
        manager.redDotDatas = ItemDatas(RedDots);

        GameController game = New<GameController>("GameController", null);
        // The level list's first level, from group 0.
        game.gameLevel = LevelList.GetGroup(0).GetLevel(0);

        ShootingPlayerController player = New<ShootingPlayerController>("Player", canvas);
        // RedDots[0] is the free red dot, with zoom 0.
        player.redDot = RedDots[0];
        UI_RedDotUI redDot = New<UI_RedDotUI>("RedDotUI", player.transform);
        redDot.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        Fill(redDot);

        // HUD: the panels for the level's mode, limit and goal, with their info labels.
        UI_GameUI hud = New<UI_GameUI>("GameUI", canvas);
        hud.windUI = New<Jun_TweenRuntime>("Wind", hud.transform).gameObject;
        hud.windText = New<Text>("WindText", hud.windUI.transform);
        hud.scoreHUDUI = New<Jun_TweenRuntime>("ShotResult", hud.transform).gameObject;
        hud.hitScoreText = New<Text>("HitScore", hud.scoreHUDUI.transform);
        // Info returns the panel rather than the label: BulletsLeft holds the UI_ShowGameInfo, and
        // bulletUI is the BulletPanel object.
        hud.bulletUI = Info("BulletsLeft", Obj("BulletPanel", hud.transform).transform, UI_ShowGameInfo.InfoType.Bullet);
        hud.timeRaceUI = Info("TimeLeft", Obj("TimePanel", hud.transform).transform, UI_ShowGameInfo.InfoType.TimeLeft);
        hud.killUI = Info("Kills", Obj("KillPanel", hud.transform).transform, UI_ShowGameInfo.InfoType.KillInfo);
        hud.battleUI = Info("RoundsLeft", Obj("BattlePanel", hud.transform).transform, UI_ShowGameInfo.InfoType.RoundLeft);
        hud.scoreUI = Info("Score", Obj("ScorePanel", hud.transform).transform, UI_ShowGameInfo.InfoType.Score);
        // BestScore's return value is dropped; its label only needs to live inside ScorePanel next
        // to Score.
        Info("BestScore", hud.scoreUI.transform, UI_ShowGameInfo.InfoType.BestScore);
        hud.scoreText = New<Text>("ScoreText", hud.scoreUI.transform);
        hud.scoreSlider = New<Slider>("ScoreSlider", hud.scoreUI.transform);
        hud.scoreSlider.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 20);
        hud.pauseButton = Btn<GUI_Button>("PauseButton", hud.transform);
        // Each booster button gets its own ShootingGameBooster of the given type; the
        // UI_GameUI_GameBoosterUI component itself is not filled.
        hud.clearWindButton = Booster("ClearWindButton", hud.transform, ShootingGameBooster.BoosterType.ClearWind);
        hud.maxZoomButton = Booster("MaxZoomButton", hud.transform, ShootingGameBooster.BoosterType.MaxZoom);
        hud.scoreBounsButton = Booster("ScoreBonusButton", hud.transform, ShootingGameBooster.BoosterType.ScoreBouns);
        // The on-screen aim controls of the Button operating type (Touch aims with the pointer).
        Btn("AimButton", hud.transform, player.StartAim);
        Btn("FireButton", hud.transform, player.Fire);
        // Each tap moves the aim 20 units along one axis: up and right are positive, down and left
        // negative.
        Btn("AimUp", hud.transform, () => player.MoveAim(0, 20));
        Btn("AimDown", hud.transform, () => player.MoveAim(0, -20));
        Btn("AimLeft", hud.transform, () => player.MoveAim(-20, 0));
        Btn("AimRight", hud.transform, () => player.MoveAim(20, 0));
        Fill(hud, ("stars", 3));

        UI_PauseUI pause = New<UI_PauseUI>("PauseMenu", canvas);
        pause.mainButton = Btn<GUI_Button>("PauseMainButton", pause.transform);
        pause.restartButton = Btn<GUI_Button>("ResumeButton", pause.transform);
        Btn("PauseMoreGamesButton", pause.transform, pause.OnMoreGamesClick);

        // Level won: the level result or, in a battle, the battle result.
        UI_LevelCompleteUI complete = New<UI_LevelCompleteUI>("LevelComplete", canvas);
        complete.mainButton = Btn<GUI_Button>("CompleteMainButton", complete.transform);
        complete.restartButton = Btn<GUI_Button>("RestartButton", complete.transform);
        complete.nextButton = Btn<GUI_Button>("NextButton", complete.transform);
        complete.gameLevelUI = Info("RewardCoin", Obj("LevelResult", complete.transform).transform, UI_ShowGameInfo.InfoType.RewardCoin);
        Info("RewardExp", complete.gameLevelUI.transform, UI_ShowGameInfo.InfoType.RewardExp);
        complete.scoreText = New<Text>("ResultScore", complete.gameLevelUI.transform);
        UI_Game_BattleCompleteUI battle = New<UI_Game_BattleCompleteUI>("BattleResult", complete.transform);
        // Fill's sizes make ten AllSprites and three trophys entries for each player's result
        // panel.
        battle.mPlayerUI = Fill(New<UI_Game_BattlePlayerUI>("MyResult", battle.transform), ("AllSprites", 10), ("trophys", 3));
        battle.oPlayerUI = New<UI_Game_BattlePlayerUI>("OpponentResult", battle.transform);
        // IsAi is set before Fill; Fill never touches it.
        battle.oPlayerUI.IsAi = true;
        Fill(battle.oPlayerUI, ("AllSprites", 10), ("trophys", 3));
        // Costs gets three placeholder objects and CostsInOurLc four; the loop below hides all
        // seven, since Obj creates them active.
        Fill(battle, ("Costs", 3), ("CostsInOurLc", 4));
        foreach (GameObject reward in battle.Costs.Concat(battle.CostsInOurLc))
            reward.SetActive(false);
        complete.battleUI = battle.gameObject;
        complete.UnlockAllLevels = Btn("CompleteUnlockLevels", complete.transform, complete.OnUnlockAllLevelsClick).gameObject;
        complete.UnlockAllGuns = Btn("CompleteUnlockGuns", complete.transform, complete.OnUnlockAllGunsClick).gameObject;
        // StarSprites holds three placeholders, Stars1 to Stars3.
        complete.starLevelIcon = StarSprites;
        // The audio setting is assigned by hand, so the Fill below sees a non-null value and
        // leaves it alone.
        complete.completeAudio = new Jun_AudioSetting { clip = new AudioClip { name = "LevelComplete" } };
        Fill(complete);

        // Level lost: the continue offer once, then game over.
        UI_LevelLoseUI lose = New<UI_LevelLoseUI>("LevelLose", canvas);
        lose.watchVideoUI = Obj("ContinueOffer", lose.transform);
        lose.watchVideoButton = Btn<GUI_Button>("WatchVideoButton", lose.watchVideoUI.transform);
        lose.gameOverUI = Obj("GameOver", lose.transform);
        lose.mainButton = Btn<GUI_Button>("LoseMainButton", lose.transform);
        lose.restartButton = Btn<GUI_Button>("LoseRestartButton", lose.transform);
        lose.UnlockAllLevels = Btn("LoseUnlockLevels", lose.transform, lose.OnUnlockAllLevelsClick).gameObject;
        lose.UnlockAllGuns = Btn("LoseUnlockGuns", lose.transform, lose.OnUnlockAllGunsClick).gameObject;
        Btn("LoseMoreGamesButton", lose.transform, lose.OnMoreGamesClick);
        lose.loseAudio = new Jun_AudioSetting { clip = new AudioClip { name = "LevelLose" } };
        // The lose screen gets its own levels and guns unlock pop-ups, built fresh for this scene.
        lose.UnlockAllLevelsAndGuns = new[] { UnlockPopup("UnlockLevelsPopup", canvas, true), UnlockPopup("UnlockGunsPopup", canvas, false) };
        Fill(lose);

        // The revive offer: a video gives two more shots, close shows the lose screen.
        RewardHandler revive = New<RewardHandler>("RevivePanel", canvas, false);
        revive.GetButton = Btn("ReviveVideoButton", revive.transform, revive.OnRequestVideo).gameObject;
        Btn("ReviveCloseButton", revive.transform, revive.OnCloseClick);
        game.rewardHandler = revive;
        // The controller is filled last so that gameLevel and rewardHandler, both set above, keep
        // their values.
        Fill(game);
        New<AudioSource>("ThemeMusic", canvas).gameObject.AddComponent<ThemeSounds>();
    }

    /// <summary>An info label (UI_ShowGameInfo with its Text) under parent; returns the parent object.</summary>
    static GameObject Info(string name, Transform parent, UI_ShowGameInfo.InfoType type)
    {
        UI_ShowGameInfo info = New<UI_ShowGameInfo>(name, parent);
        info.infoType = type;
        // The Text sits on the same object as UI_ShowGameInfo, and info.text points to it.
        info.text = info.gameObject.AddComponent<Text>();
        return parent.gameObject;
    }

    static GUI_Button Booster(string name, Transform parent, ShootingGameBooster.BoosterType type)
    {
        GUI_Button button = Btn<GUI_Button>(name, parent);
        // The booster UI is added to the button's own object, and its booster field holds only the
        // type.
        button.gameObject.AddComponent<UI_GameUI_GameBoosterUI>().booster = new ShootingGameBooster { type = type };
        return button;
    }
}
