// The example's scenes: what the engine's scene files would hold, laid out in code. Scene 0 is the
// logo; scene 1 is the menu with the game panel. Objects carry the names the scripts switch on,
// and every field is wired as the scripts use it. The item catalogue and the case lists come
// from src/Data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the example's scenes in code: each object is made by the Add helpers below, given its
/// components, and its fields are set to the objects the scripts reach through them. Root objects
/// have no parent. Inactive objects start hidden until a script turns them on.
/// </summary>
public static class Scenes
{
    static readonly string[] Slots = { "Head", "Eyes", "Mask", "Torso", "Outer", "Hands", "Belt", "Legs", "Feet" };

    /// <summary>
    /// Program installs this as SceneManager.sceneLoaded. Only scene 1 builds anything here. Scene
    /// 0 is laid out by Program calling Logo directly, and any other scene number does nothing.
    /// </summary>
    public static void Load(int scene)
    {
        if (scene == 1) Menu();
    }

    public static GameObject Logo()
    {
        // The logo and the Appodeal object are both roots. The logo is returned so that the caller
        // can reach its Animator and play the end state that LogoEnd reacts to.
        GameObject logo = Add("Logo", null);
        logo.AddComponent<Animator>();
        logo.AddComponent<LogoEnd>();
        Add<AppodealCreate>("Appodeal", null);
        return logo;
    }

    /// <summary>Lays out scene 1 and returns its root, "Menu".</summary>
    public static GameObject Menu()
    {
        // Every object of scene 1 hangs under this root except Templates and TimerReward, which
        // are roots of their own.
        GameObject menu = Add("Menu", null);
        // Templates is inactive, so the CaseItem, Item and EnemyPanel objects built under it are
        // not active in the hierarchy. Program.Click cannot find them. They serve only as the
        // prefab fields they are assigned to.
        GameObject templates = Add("Templates", null, false);
        // The same MenuSound object is handed to MusicOnOff, LoadStatistics and StartGame.
        AudioSource menuSound = Add<AudioSource>("MenuSound", menu);

        // The store first, so that LoadStatistics finds it ready.
        PurchaseManager purchaseManager = Add<PurchaseManager>("PurchaseManager", menu);
        // PurchaseGame sits on the same object as PurchaseManager.
        purchaseManager.gameObject.AddComponent<PurchaseGame>();
        // The four pack buttons live under the inactive ShopPanel, and each holds the one
        // PurchaseManager above.
        GameObject shopPanel = Add("ShopPanel", menu, false);
        foreach (string pack in new[] { "Starter_pack", "Veteran_pack", "Pro_pack", "No_ads" })
            Add<Purchase_item>(pack, shopPanel).PurchaseManager = purchaseManager;

        ItemDatabase itemDatabase = Add<ItemDatabase>("ItemDatabase", menu);
        itemDatabase.Item = ReadItems();

        // RECEIVED and RECEIVEDbonus both start inactive, and each has a child named Image with a
        // child named CancelButton. CancelButton is also used under an item's CasePanel and under
        // ConcedeMenu. A click on one of these must therefore use a path, such as
        // "RECEIVED/Image/CancelButton", since a bare name gives the first active match.
        GameObject received = Add("RECEIVED", menu, false);
        GameObject receivedImage = Add("Image", received);
        Add<Image>("icon_case", receivedImage);
        Add<Image>("quality_item", receivedImage);
        AddText("name_item", receivedImage);
        Add<CloseRewards>("CancelButton", receivedImage).gameObject.AddComponent<Image>();
        GameObject receivedBonus = Add("RECEIVEDbonus", menu, false);
        GameObject receivedBonusImage = Add("Image", receivedBonus);
        Add<Image>("icon_case_bonus", receivedBonusImage);
        AddText("name_item_bonus", receivedBonusImage);
        Add<CloseRewards>("CancelButton", receivedBonusImage).gameObject.AddComponent<Image>();

        // Item views are laid out where deact_collider leaves them clickable: cases and keys at
        // y -3, other items at y 0.
        GameObject inventoryPanel = Add("InventoryPanel", menu, false);
        GameObject caseSortingPanel = Add("CaseSortingPanel", menu, false);
        caseSortingPanel.transform.localPosition = new Vector3(0, -3, 0);
        GameObject itemSortingPanel = Add("ItemSortingPanel", menu, false);
        GameObject itemScriptSystem = Add("ItemScriptSystem", menu, false);
        // The inventory's parallel arrays all take the catalogue's length: one blank Item per
        // catalogue entry in ItemPlayer, and an empty items_prefab array of the same size.
        InventorySystemScript inventory = itemScriptSystem.AddComponent<InventorySystemScript>();
        inventory.SlotNumber = itemDatabase.Item.Length;
        inventory.ItemPlayer = itemDatabase.Item.Select(item => new Item()).ToArray();
        inventory.items_prefab = new GameObject[inventory.SlotNumber];
        inventory.ItemData = itemDatabase;
        // Item views are meant to be created under Items, inside ItemSortingPanel. Cases and keys
        // go under Cases, inside the lowered CaseSortingPanel.
        inventory.parentItem = Add("Items", itemSortingPanel).transform;
        inventory.parentCase = Add("Cases", caseSortingPanel).transform;
        // Add_item and Remove_item start as blank Items rather than null.
        inventory.Add_item = new Item();
        inventory.Remove_item = new Item();

        // CaseSystem stays active. It carries the case creator and the randomiser on one object,
        // and the randomiser is wired to both RECEIVED panels.
        GameObject caseSystem = Add("CaseSystem", menu);
        CaseSystemItemCreate caseCreate = caseSystem.AddComponent<CaseSystemItemCreate>();
        CaseSystemRandom caseRandom = caseSystem.AddComponent<CaseSystemRandom>();
        caseRandom.Inventory = inventory;
        caseRandom.CaseSystem = caseCreate;
        caseRandom.ItemDatabase = itemDatabase;
        caseRandom.ReceivedPanel = received;
        caseRandom.ReceivedPanelBonus = receivedBonus;
        GameObject casePreview = Add("CasePreview", menu);
        caseCreate.ItemDatabase = itemDatabase;
        caseCreate.ParentItem = Add("ParentItem", casePreview).transform;
        caseCreate.ParentItemBonus = Add("ParentItemBonus", casePreview).transform;
        caseCreate.ParentCaseBonus = Add("ParentCaseBonus", casePreview).transform;
        // A fixed array of 30 empty slots. It does not depend on how many case lists Cases.csv
        // holds.
        caseCreate.prefab_CaseItem = new GameObject[30];
        // Each data row after the header becomes one CaseItem, in file order. The second comma
        // field is split on single spaces and each part is read as an int. For example, a row "A,3
        // 17 42" gives { 3, 17, 42 }. A double or trailing space in that field gives an empty
        // part, and int.Parse then throws.
        caseCreate.CaseItems = File.ReadLines(DataFile("Cases.csv")).Skip(1)
            .Select(line => new CaseItem { Case_IdItem = line.Split(',')[1].Split(' ').Select(int.Parse).ToArray() }).ToList();
        GameObject caseItem = Add("CaseItem", templates);
        Add<Image>("Image_item", caseItem);
        Add<Image>("Quality_item", caseItem);
        caseCreate.ItemPrefab = caseItem;
        // The item template is built last in this group because its buttons need the inventory,
        // the database and caseRandom, all of which already exist by this point.
        inventory.ItemPrefab = ItemTemplate(templates, inventory, itemDatabase, caseRandom);

        // LoadInventory starts before InventoryPrice, and both before LoadStatistics reports the
        // inventory's value.
        Add<LoadInventory>("LoadInventory", menu).ItemScript = itemScriptSystem;
        Add<InventoryPrice>("InventoryPrice", menu).Inventory = inventory;

        GameObject rewardsPanel = Add("RewardsPanel", menu, false);
        // The two price Texts are shared: TimerReward and both receive buttons hold the same
        // objects.
        Text randomPrice = AddText("RandomCratePrice", rewardsPanel);
        Text gamescomPrice = AddText("GamescomCratePrice", rewardsPanel);
        // TimerReward asks to outlive scene loads, so it stands on a root of its own.
        TimerReward timer = Add<TimerReward>("TimerReward", null);
        timer.Random_case = AddText("RandomCrateTimer", rewardsPanel);
        timer.Gamescom_case = AddText("GamescomCrateTimer", rewardsPanel);
        // Both timer Texts start hidden while the price Texts show.
        timer.Random_case.gameObject.SetActive(false);
        timer.Gamescom_case.gameObject.SetActive(false);
        timer.Randomcase_price = randomPrice;
        timer.Gamescomcase_price = gamescomPrice;
        foreach (string button in new[] { "ReceiveButtonRewardsRandomCrate", "ReceiveButtonRewardsGamescom" })
        {
            // The two receive buttons get identical fields and differ only in their names.
            ReceiveButton receive = Add<ReceiveButton>(button, rewardsPanel);
            receive.gameObject.AddComponent<Image>();
            receive.RandomCratePrice = randomPrice;
            receive.GamescomPrice = gamescomPrice;
            receive.Inventory = inventory;
            receive.CaseRandom = caseRandom;
            receive.Timer = timer;
        }

        GameObject settingsPanel = Add("SettingsPanel", menu, false);
        MusicOnOff musicOnOff = settingsPanel.AddComponent<MusicOnOff>();
        // Program.Click flips a Toggle's isOn. Through these listeners, that calls music() or
        // sound(). The new value is dropped, so the handler gets no argument.
        musicOnOff.Music = Add<Toggle>("Music", settingsPanel);
        musicOnOff.Sound = Add<Toggle>("Sound", settingsPanel);
        musicOnOff.MenuSound = menuSound.gameObject;
        musicOnOff.Music.onValueChanged.AddListener(isOn => musicOnOff.music());
        musicOnOff.Sound.onValueChanged.AddListener(isOn => musicOnOff.sound());

        GameObject statisticsPanel = Add("StatisticsPanel", menu, false);
        statisticsPanel.AddComponent<Animator>();
        Add<LeaderboardScript>("LeaderboardButton", statisticsPanel).gameObject.AddComponent<Image>();
        LoadStatistics statistics = Add<LoadStatistics>("LoadStatistics", menu);
        statistics.BattlePoints = AddText("BattlePoints", statisticsPanel);
        statistics.Games = AddText("Games", statisticsPanel);
        statistics.Wins = AddText("Wins", statisticsPanel);
        statistics.Top10 = AddText("Top10", statisticsPanel);
        statistics.Top50 = AddText("Top50", statisticsPanel);
        statistics.Kills = AddText("Kills", statisticsPanel);
        statistics.MostKills = AddText("MostKills", statisticsPanel);
        statistics.KDRatio = AddText("KDRatio", statisticsPanel);
        statistics.SkillPoint = AddText("SkillPoint", statisticsPanel);
        // LoadStatistics holds the very same Toggles as MusicOnOff, so both scripts see one on/off
        // state.
        statistics.Music = musicOnOff.Music;
        statistics.Sound = musicOnOff.Sound;
        statistics.MenuSound = menuSound.gameObject;
        // RateThisApp is an inactive child of the menu itself, not of the statistics panel.
        statistics.RateThisApp = Add("RateThisApp", menu, false);

        GameObject battlePointsPanel = Add("BattlePointsPanel", menu);
        // Both counters start at "0" until their scripts write to them.
        battlePointsPanel.AddComponent<BattlePointsText>().Text = AddText("BattlePointsText", battlePointsPanel, "0");
        GameObject dollarsPanel = Add("DollarsPanel", menu);
        dollarsPanel.AddComponent<DollarsScript>().Text = AddText("DollarsText", dollarsPanel, "0");

        GameObject sortingPanel = Add("SortingPanel", inventoryPanel, false);
        Text textSort = AddText("TextSort", sortingPanel);
        GameObject exitSort = Add("ExitSort", sortingPanel);
        GameObject[] slotIcons = Slots.Select(slot => Add<SpriteRenderer>(slot + "Sprite", inventoryPanel).gameObject).ToArray();
        GameObject sellMenu = Add("SellMenu", inventoryPanel);
        // Index 0 is Apply and index 1 is Cancel. Both sell buttons get a SellPanelScript wired to
        // the same pair and the same SellMenu.
        GameObject[] sellButtons = { Add<SpriteRenderer>("SellButtonApply", sellMenu).gameObject, Add<SpriteRenderer>("SellButtonCancel", sellMenu).gameObject };
        foreach (GameObject button in sellButtons)
        {
            SellPanelScript sell = button.AddComponent<SellPanelScript>();
            sell.SellMenu = sellMenu;
            sell.ApplyButton = sellButtons[0];
            sell.CancelButton = sellButtons[1];
        }

        GameObject casePanel = Add("CasePanel", menu);
        casePanel.AddComponent<Animator>();
        GameObject playButton = Add("PlayButton", menu);
        playButton.AddComponent<Animator>();
        // The tab order matters: the PlayOn fields at 257 to 261 read Home, Inventory, Rewards,
        // Statistics and Settings from indexes 0 to 4.
        GameObject[] tabs = new[] { "HomeButton", "InventoryButton", "RewardsButton", "StatisticsButton", "SettingsButton" }
            .Select(tab => Add<SpriteRenderer>(tab, menu).gameObject).ToArray();
        GameObject howToPlay = Add<Image>("HowToPlayButton", menu).gameObject;
        GameObject howToPlayPanel = Add("HowToPlayPanel", menu, false);
        GameObject shopButton = Add<Image>("ShopButton", menu).gameObject;
        // The game panel is built before PanelStarting and the PlayOn loop because StartGame and
        // every PlayOn hold a reference to it.
        GameObject gamePanel = GamePanel(menu, templates);

        GameObject panelStarting = Add("PanelStarting", menu, false);
        StartGame startGame = panelStarting.AddComponent<StartGame>();
        startGame.SecondStart = AddText("SecondStart", panelStarting);
        startGame.Textmatching = AddText("Textmatching", panelStarting, "MATCHING");
        startGame.TimeMatchingText = AddText("TimeMatchingText", panelStarting);
        startGame.PanelStarting = panelStarting;
        startGame.PlayButton = playButton;
        startGame.GamePanel = gamePanel;
        startGame.PLAYBUTTONANIM = playButton.GetComponent<Animator>();
        startGame.MenuSound = menuSound.gameObject;

        // 4 objects plus 5 tabs plus 9 slot icons give 18 PlayOn components. All of them are wired
        // identically, so the only thing telling them apart is the object each sits on.
        foreach (GameObject button in new[] { playButton, howToPlay, shopButton, sortingPanel }.Concat(tabs).Concat(slotIcons))
        {
            PlayOn playOn = button.AddComponent<PlayOn>();
            playOn.PLAYBUTTONANIM = playButton.GetComponent<Animator>();
            playOn.StatisticPanelAnim = statisticsPanel.GetComponent<Animator>();
            playOn.TextSort = textSort;
            playOn.GamePanel = gamePanel;
            playOn.PlayButton = playButton;
            playOn.CasePanel = casePanel;
            playOn.HomeButton = tabs[0];
            playOn.InventoryButton = tabs[1];
            playOn.RewardsButton = tabs[2];
            playOn.StatisticsButton = tabs[3];
            playOn.SettingsButton = tabs[4];
            playOn.BattlePointsPanel = battlePointsPanel;
            playOn.DollarsPanel = dollarsPanel;
            playOn.Sortingpanel = sortingPanel;
            playOn.ExitSort = exitSort;
            playOn.PanelStarting = panelStarting;
            playOn.inventorypanel = inventoryPanel;
            playOn.headsprite = slotIcons[0];
            playOn.eyessprite = slotIcons[1];
            playOn.masksprite = slotIcons[2];
            playOn.torsosprite = slotIcons[3];
            playOn.outersprite = slotIcons[4];
            playOn.handssprite = slotIcons[5];
            playOn.beltsprite = slotIcons[6];
            playOn.legssprite = slotIcons[7];
            playOn.feetsprite = slotIcons[8];
            playOn.StatisticsPanel = statisticsPanel;
            playOn.ItemScriptSystem = itemScriptSystem;
            playOn.ItemScript = inventory;
            playOn.CaseSortingPanel = caseSortingPanel;
            playOn.ItemSortingPanel = itemSortingPanel;
            playOn.RewardsPanel = rewardsPanel;
            playOn.SettingsPanel = settingsPanel;
            playOn.HowToPlay = howToPlay;
            playOn.HowToPlayPanel = howToPlayPanel;
            playOn.ShopButton = shopButton;
            playOn.ShopPanel = shopPanel;
            playOn.RECEIVED = received;
            playOn.RECEIVEDbonus = receivedBonus;
        }
        return menu;
    }

    /// <summary>
    /// The item view: the children InventorySystemScript fills, and the case panel with its
    /// OpenButton and CancelButton (OpenCaseScript) and the key buttons (BuyKeysSystem).
    /// </summary>
    static GameObject ItemTemplate(GameObject templates, InventorySystemScript inventory, ItemDatabase itemDatabase, CaseSystemRandom caseRandom)
    {
        // The item view's BoxCollider2D is what Program.Click checks: once it is disabled, a click
        // sends nothing to the view.
        GameObject item = Add("Item", templates);
        item.AddComponent<BoxCollider2D>();
        item.AddComponent<Animator>();
        Add<Image>("Image", item);
        Add<Image>("Quality_item", item);
        AddText("Stack Amount", item);
        Text name = AddText("NameItemText", item);
        GameObject sellPanel = Add("SellPanel", item, false);
        // PriceText occurs three times in this view, and SellItemDollars twice. Only their parents
        // tell them apart.
        AddText("NameItemText2", Add("Image", sellPanel));
        AddText("PriceText", Add("SellItem", sellPanel));
        AddText("PriceText", Add("SellItemDollars", sellPanel));
        GameObject casePanel = Add("CasePanel", item);
        AddText("PriceText", Add("SellItemDollars", casePanel));
        // The three key Texts start at their shown initial values until BuyKeysSystem writes them.
        Text keys = AddText("CountKeys", casePanel, "x0");
        Text numberKeys = AddText("NumberKeysBuy", casePanel, "1");
        Text priceKeys = AddText("PriceKeysBuy", casePanel, "BUY KEY $2.5");
        // Both buttons carry an OpenCaseScript with the same fields.
        foreach (string button in new[] { "OpenButton", "CancelButton" })
        {
            OpenCaseScript open = Add<OpenCaseScript>(button, casePanel);
            open.gameObject.AddComponent<Image>();
            open.CasePanel = casePanel;
            open.Inventory = inventory;
            open.Name_case = name;
            open.CaseRandom = caseRandom;
        }
        // OpenButton1 starts inactive. It is the object every BuyKeysSystem holds as OpenButton.
        GameObject openWithKey = Add<Image>("OpenButton1", casePanel, false).gameObject;
        GameObject[] keyButtons = { casePanel.transform.Find("CancelButton").gameObject, Add<Image>("plus_keys", casePanel).gameObject,
            Add<Image>("minus_keys", casePanel).gameObject, Add<Image>("Buy_key_button", casePanel).gameObject, openWithKey };
        foreach (GameObject button in keyButtons)
        {
            BuyKeysSystem keySystem = button.AddComponent<BuyKeysSystem>();
            keySystem.Inventory = inventory;
            keySystem.ItemDatabase = itemDatabase;
            keySystem.NameCaseText = name;
            keySystem.CountKeysPlayer = keys;
            keySystem.NumberKeysBuy = numberKeys;
            keySystem.PriceKeysBuy = priceKeys;
            keySystem.OpenButton = openWithKey;
            keySystem.CasePanel = casePanel;
            keySystem.CaseRandom = caseRandom;
        }
        return item;
    }

    /// <summary>The match: inactive until StartGame opens it.</summary>
    static GameObject GamePanel(GameObject menu, GameObject templates)
    {
        // Every match object hangs under this inactive panel, so none of them is clickable until
        // the panel is turned on.
        GameObject gamePanel = Add("GamePanel", menu, false);
        Animator gamePanelAnimator = gamePanel.AddComponent<Animator>();
        Zone zone = Add<Zone>("Zone", gamePanel);
        zone.Timerbluezone = AddText("TimerBlueZone", gamePanel);
        zone.NumberZoneText = AddText("NumberZone", gamePanel);
        zone.MovingBlueZoneCenter = Add("MovingBlueZoneCenter", gamePanel);
        EnemyDatabase enemies = Add<EnemyDatabase>("EnemyDatabase", gamePanel);
        for (int i = 0; i < 99; i++) enemies.Enemy.Add(new Enemy());
        Text alive = AddText("AliveText", gamePanel, "100");
        alive.gameObject.AddComponent<Animator>();
        Text kills = AddText("KillText", gamePanel, "0");

        GameObject enemyPanels = Add("EnemyPanels", gamePanel);
        Add<SoundTapRandom>("SoundRandom", enemyPanels);
        Add<AudioSource>("m4shot", enemyPanels);
        Add<AudioSource>("Akm_shot", enemyPanels);
        GameObject enemyPanel = Add("EnemyPanel", templates);
        enemyPanel.AddComponent<EnemyTap>();
        enemyPanel.AddComponent<Animator>();
        AddText("TapToKillText", enemyPanel);
        AddText("TimeToDieText", enemyPanel);

        GameObject dieZonePanel = Add("DieZonePanel", gamePanel, false);
        dieZonePanel.AddComponent<Animator>();
        // PlayerGamePlay sits on the object named RunButton and holds that same object as
        // RunButton, so a click on RunButton reaches it directly.
        PlayerGamePlay player = Add<PlayerGamePlay>("RunButton", gamePanel);
        player.Player = new Player();
        player.Zone = zone;
        player.Enemy = enemies;
        player.PlayerMark = Add("PlayerMark", gamePanel);
        player.RunButton = player.gameObject;
        player.RunButtonanim = player.gameObject.AddComponent<Animator>();
        player.DieZonePanel = dieZonePanel;
        player.DieZonePanelAnim = dieZonePanel.GetComponent<Animator>();
        player.SecToDieText = AddText("SecToDie", dieZonePanel, "30");
        player.EnemyPlayersPrefab = enemyPanel;
        player.EnemyPlayers = new GameObject[99];
        player.parentEnemy = enemyPanels.transform;
        player.MusicRun = Add<AudioSource>("MusicRun", gamePanel).gameObject;
        player.MusicDie = Add<AudioSource>("MusicDie", gamePanel).gameObject;
        player.GamePanelAnim = gamePanelAnimator;
        player.PlayerKillText = kills;

        EnemyGamePlay bots = Add<EnemyGamePlay>("EnemyGamePlay", gamePanel);
        bots.Zone = zone;
        bots.Enemy = enemies;
        bots.TextNumberEnemy = alive;
        bots.TextNumberAnim = alive.GetComponent<Animator>();
        // Both counters are sized 100, not 99.
        bots.NumberEnemyAlive = new int[100];
        bots.NumberAliveTest = new int[100];

        GameObject endPanel = Add("EndPanel", gamePanel, false);
        EndGame end = Add<EndGame>("EndGame", gamePanel);
        end.Player = player;
        end.GamePanel = gamePanelAnimator;
        end.EndPanel = endPanel.AddComponent<Animator>();
        end.EndPanelObject = endPanel;
        end.WinText = AddText("WinText", endPanel);
        end.KillPlayer = AddText("KillPlayer", endPanel);
        end.NumberTop = AddText("NumberTop", endPanel);
        end.NumberTopTOP = AddText("NumberTopTOP", endPanel);
        end.Rewards = AddText("Rewards", endPanel, "0");
        end.AlivePanelText = alive;
        end.KillText = kills;
        // DoubleBPButton starts inactive. OpenDoubleBpButton on EndPanel holds it, and RewardBP is
        // the same Rewards Text that EndGame writes.
        GameObject doubleButton = Add("DoubleBPButton", endPanel, false);
        doubleButton.AddComponent<DoubleBpScript>().RewardBP = end.Rewards;
        endPanel.AddComponent<OpenDoubleBpButton>().DoubleBPButton = doubleButton;

        GameObject concedeMenu = Add("ConcedeMenu", gamePanel, false);
        // The four buttons sit under three parents: ConcedeButton under the panel, Apply and
        // Cancel under the inactive ConcedeMenu, and ExitToLobby under EndPanel. Each gets a
        // ConcedeMenuScript wired by the same index order.
        GameObject[] concedeButtons = { Add<SpriteRenderer>("ConcedeButton", gamePanel).gameObject, Add<SpriteRenderer>("ApplyButton", concedeMenu).gameObject,
            Add<SpriteRenderer>("CancelButton", concedeMenu).gameObject, Add<SpriteRenderer>("ExitToLobbySprite", endPanel).gameObject };
        foreach (GameObject button in concedeButtons)
        {
            ConcedeMenuScript concede = button.AddComponent<ConcedeMenuScript>();
            concede.ConcedeButton1 = concedeButtons[0];
            concede.ApplyButton = concedeButtons[1];
            concede.CancelButton = concedeButtons[2];
            concede.ExittoLobby = concedeButtons[3];
            concede.ConcedeMenu = concedeMenu;
        }
        return gamePanel;
    }

    /// <summary>The catalogue: ids 1 to 93 in order, each with a blank icon.</summary>
    static Item[] ReadItems()
    {
        // After the header, each row is split into at most 7 fields, so any commas after the sixth
        // stay inside the name. For example, "5,1,100,2.5,Rare,Torso,Red, blue" gives the name
        // "Red, blue". PriceDollars is read with the invariant culture, so "2.5" parses the same
        // under any locale. A row with fewer than 7 fields throws.
        return File.ReadLines(DataFile("Items.csv")).Skip(1).Select(line => line.Split(',', 7)).Select(field => new Item
        {
            id = int.Parse(field[0]),
            Amount = int.Parse(field[1]),
            Price = int.Parse(field[2]),
            PriceDollars = float.Parse(field[3], CultureInfo.InvariantCulture),
            quality = field[4],
            sorting_name = field[5],
            name = field[6],
            item_icon = new Sprite(),
        }).ToArray();
    }

    static string DataFile(string name)
    {
        // Files are looked up in a Data folder beside the built program, not in the working
        // directory, so the run location does not matter.
        return Path.Combine(AppContext.BaseDirectory, "Data", name);
    }

    static GameObject Add(string name, GameObject parent, bool active = true)
    {
        var gameObject = new GameObject(name);
        // A null parent leaves the object as a root. The parent is set before the object is
        // activated or deactivated.
        if (parent != null) gameObject.transform.SetParent(parent.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        // The new() constraint limits T to components that have a parameterless constructor.
        return Add(name, parent, active).AddComponent<T>();
    }

    static Text AddText(string name, GameObject parent, string text = "")
    {
        // Every Text is created active, and its text starts empty unless one is given.
        Text added = Add<Text>(name, parent);
        added.text = text;
        return added;
    }
}
