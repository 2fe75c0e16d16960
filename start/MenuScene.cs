/*
 * Builds the Menu scene as its scene file would: the menu managers; the main menu, mode select and
 * level select (30 tiles); the upgrade screens of SuperMan and Spider, with the legacy cosmetics behind
 * their tabs; the store, the coin packs, settings, credits, rate and the popups; the menu character
 * models. Every Tween_* sits on an active object and what it shows starts hidden: a panel at scale 0,
 * a fade or a background switched off. Every button is wired to the calls the game gives it. Art is
 * blank placeholders; prices are plain increasing numbers.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole Menu scene in code and is registered in GameStart as the Menu's scene builder.
/// Build makes three roots: managers, the UI canvas and the fighter models. It then lays out each
/// screen and, at the end, wires every button to the managers, because that wiring refers to
/// buttons from every section. The upgrade screens are filled by reflection (Fill, Stat, Tabs).
/// Those helpers only fill fields that are still null, so anything a screen needs preset must be
/// assigned before its Fill call.
/// </summary>
static class MenuScene
{
    /// <summary>
    /// Six names to match the six jacket previews and six jacket materials. Each jacket screen gets
    /// its own Clone, so the two screens never share one array.
    /// </summary>
    static readonly string[] JacketNames = { "Classic", "Street", "Storm", "Blaze", "Shadow", "Titan" };
    /// <summary>InAppChecker.OnBtnClick names, in product order (0-4 unlocks, 5-10 coin packs).</summary>
    static readonly string[] Products = { "Btn_UnlckLevels", "Btn_UnlockAllSpiderUpgrades", "Btn_UnlockAllSuperManUpgrades",
        "Btn_UnlockAllUpgrades", "Btn_UnlockAllLevelsUpgrades", "Btn_Pack1", "Btn_Pack2", "Btn_Pack3", "Btn_Pack4", "Btn_Pack5", "Btn_Pack6" };
    /// <summary>The UpgradeManager.BtnAct_Upgrades cases of each screen's tabs, in the order the screen builders list its parts.</summary>
    static readonly string[] SuperManTabs = { "HairBand_M", "Jackets_M", "Tattoo_M", "Gloves_M", "Shoe_M", "Stamina_M",
        "Punchval_SuperMan", "Health_SuperMan", "Shield_SuperMan", "HealthUpgrade_SuperMan" };
    /// <summary>
    /// Index i of this array and of SuperManTabs pairs with parts[i] in the Tabs calls, which list
    /// hair, jacket, tattoo, gloves, shoe, stamina, punch, health, shield, healthUp. Reordering one
    /// side without the other wires a tab to the wrong part.
    /// </summary>
    static readonly string[] SpiderTabs = { "HairBand_M2", "Jackets_M2", "Tattoo_M2", "Gloves_M2", "Shoe_M2", "Stamina_M2",
        "Punchval_Spider", "Health_Spider", "Shield_Spider", "HealthUpgrade_Spider" };
    /// <summary>Which call each button field of an upgrade screen makes: the field's name holds the first word,
    /// the called method's name starts with the second.</summary>
    static readonly string[][] Handlers = { new[] { "Buy", "Purchase" }, new[] { "Video", "Call_Video" }, new[] { "Btn_Next", "BtnAct_UpgradeNext" },
        new[] { "Btn_Prev", "BtnAct_UpgradePrev" }, new[] { "Btn_Equip", "BtnAct_Equip" }, new[] { "Btn_FB", "BtnAct_FB" } };

    /// <summary>A menu fighter model and the parts the upgrade screens recolour or switch.</summary>
    class Model
    {
        /// <summary>
        /// Root carries the Animator and IdleBlend; Body, Hair and Tattoo are SkinnedMeshRenderer
        /// objects made by Skin; the three Base objects are empty holders.
        /// </summary>
        public GameObject Root, Body, Hair, Tattoo, JacketBase, GloveBase, ShoeBase;
        /// <summary>
        /// Six children each. The SuperMan hair screen takes materials instead, while the Spider
        /// hair screen takes Hairs as its Upgrade_BandsMatM.
        /// </summary>
        public GameObject[] Hairs, Gloves, Shoes;
    }

    /// <summary>
    /// The order inside Build matters where a later step reads an earlier result. The menu buttons
    /// must exist before Skip(2) copies them. UpgradeManager must exist before the upgrade screens,
    /// whose Tabs wire to it. Every button must exist before the manager section wires it.
    /// </summary>
    public static void Build()
    {
        // Managers, UI and models are separate roots, so the manager components sit apart from
        // anything a tween scales or switches off.
        GameObject managers = SceneParts.Obj("MenuManagers");
        GameObject ui = SceneParts.Obj("MenuCanvas");
        GameObject models = SceneParts.Obj("MenuModels");

        Image bg = SceneParts.Image("MenuBG", ui);
        // BG points back at the very object that carries SetThemeBG, and that object is given six
        // ThemeBG sprites.
        SetThemeBG theme = bg.gameObject.AddComponent<SetThemeBG>();
        theme.BG = bg.gameObject;
        theme.BGSprites = SceneParts.Sprites("ThemeBG", 6);
        theme.Is_NeedBGChange = true;

        // Spider is made first, and every array of the two models keeps the same order, spider
        // then SuperMan (menu.Players, um.Players).
        Model spider = MakeModel("SpiderModel", models), superMan = MakeModel("SuperManModel", models);

        // Main menu. The black screen fades out as the menu opens; Tween_Mode and Tween_SelectLevel fade it back in.
        Tween_Menu menu = SceneParts.Comp<Tween_Menu>("Tween_Menu", ui);
        menu.BlackAlpha = SceneParts.Fade("BlackAlpha", ui);
        // Forced active and fully opaque, so the menu's first frame is black until Tween_Menu
        // fades it. The other fades are left as SceneParts.Fade makes them.
        menu.BlackAlpha.SetActive(true);
        menu.BlackAlpha.GetComponent<Image>().color = new Color(0, 0, 0, 1);
        menu.SuperMan = Zero(SceneParts.Image("SuperManArt", ui).gameObject);
        menu.SpiderMan = SceneParts.Image("SpiderManArt", ui).gameObject;
        // Only y is zeroed here. GameStart.Visible treats an object as hidden only when both x and
        // y scale are under 0.01, so `show` still counts this art as visible.
        menu.SpiderMan.transform.localScale = new Vector3(1, 0, 1);
        menu.Ttl = SceneParts.Panel("MainMenu", ui);
        SceneParts.Text("Title", menu.Ttl, Application.productName);
        menu.Btn_Play = SceneParts.Button("Btn_Play", menu.Ttl);
        // Placed 1500 units below the panel centre. Visible checks scale and activity, not
        // position, so `tap` can press Play wherever it sits.
        menu.Btn_Play.transform.localPosition = new Vector3(0, -1500, 0);
        GameObject rate = SceneParts.Button("Btn_Rate", menu.Ttl), signIn = SceneParts.Button("Btn_SignIn", menu.Ttl);
        Text gpSign = SceneParts.Text("Text_GPSign", signIn, "Sign In");
        // The order is fixed. Index 0 (Settings) and 1 (Store) open their tweens, and the last six
        // go to MenuManager.OnBtnClick with their own names.
        menu.Btns = new[] { SceneParts.Button("Btn_Settings", menu.Ttl), SceneParts.Button("Btn_Store", menu.Ttl), SceneParts.Button("Btn_FreeVideo", menu.Ttl), rate,
            SceneParts.Button("Btn_MG", menu.Ttl), signIn, SceneParts.Button("Btn_Ach", menu.Ttl), SceneParts.Button("Btn_LB", menu.Ttl) };
        // A new array holding the same six objects, taken so the later loop wires only the buttons
        // after Settings and Store.
        GameObject[] menuOnClick = menu.Btns.Skip(2).ToArray();
        // All eight start at scale 0, hidden from `show` and `tap` until Tween_Menu scales them
        // up.
        foreach (GameObject b in menu.Btns) Zero(b);
        menu.Players = new[] { spider.Root, superMan.Root };
        menu.Panel_Coins = SceneParts.Image("CoinsPanel", ui).gameObject;
        // The first of the three labels in mm.Text_TotalCash.
        Text coins = SceneParts.Text("Coins", menu.Panel_Coins);

        // Mode select.
        Tween_Mode mode = SceneParts.Comp<Tween_Mode>("Tween_Mode", ui);
        // FadingBG creates the background switched off; Tween_Mode switches it on.
        mode.BG = FadingBG("ModeBG", ui);
        GameObject modes = SceneParts.Panel("ModeSelect", ui);
        // Names are picked by index. modeBtns[0..2] become story, survival and timer attack with
        // Check_GameMode 0, 1 and 2, and [3] is Back.
        GameObject[] modeBtns = SceneParts.Many(4, i => SceneParts.Button(new[] { "Btn_Story", "Btn_Survival", "Btn_TimerAttack", "Btn_Back" }[i], modes));
        // The tween is given the panel, not its buttons, so scaling the panel shows or hides all
        // four at once.
        mode.Btns = new[] { modes };

        // Level select: the tiles sit under the background that Tween_SelectLevel switches on, so each refreshes on open.
        Tween_SelectLevel select = SceneParts.Comp<Tween_SelectLevel>("Tween_SelectLevel", ui);
        // Each popup and screen gets its own fade object rather than sharing one.
        select.BlackAlpha = SceneParts.Fade("LevelSelectAlpha", ui);
        select.BG = FadingBG("LevelSelectBG", ui);
        GameObject levels = SceneParts.Panel("LevelSelect", ui);
        select.Btns = new[] { levels };
        LevelSelManager ls = SceneParts.Comp<LevelSelManager>("LevelSelManager", managers);
        // Must equal the 30 tiles made below.
        ls.TotalLevels = 30;
        // LevelSet sits under select.BG, which starts switched off, so no tile is active until
        // Tween_SelectLevel switches the background on.
        ls.LevelSet = SceneParts.Obj("LevelSet", select.BG);
        // Tiles are numbered 1..30, so Tile sees n = i + 1.
        ls.LevelsObjs = SceneParts.Many(30, i => Tile(i + 1, ls.LevelSet));
        ls.LevelLock = SceneParts.Sprite("LevelLock");
        // SceneParts.OnClick returns the same button, which is why its result is stored in
        // GameObject fields and why calls can be chained.
        ls.Btn_NextLS = SceneParts.OnClick(SceneParts.Button("Btn_NextLS", levels), ls, "BtnAct_Next");
        ls.Btn_PrevLS = SceneParts.OnClick(SceneParts.Button("Btn_PrevLS", levels), ls, "BtnAct_Prev");
        // Wired at the end: select out, then mode in.
        GameObject levelsBack = SceneParts.Button("Btn_Back", levels);
        // Wired at the end with the product name Btn_UnlckLevels rather than its own name, and
        // listed under iap.Btn_UnlockAllLevels.
        GameObject levelsUnlock = SceneParts.Button("Btn_UnlockAllLevels", levels);

        // Popups.
        Tween_Welcome welcome = SceneParts.Comp<Tween_Welcome>("Tween_Welcome", ui);
        welcome.BlackAlpha = SceneParts.Fade("WelcomeAlpha", ui);
        welcome.Panel = SceneParts.Panel("WelcomePopup", ui);
        SceneParts.Text("WelcomeText", welcome.Panel, "Welcome! Collect your reward of 500 Cash.");
        // Collect only closes the popup through Tween_Out.
        SceneParts.OnClick(SceneParts.Button("Btn_Collect", welcome.Panel), welcome, "Tween_Out");

        Tween_DailyBonus daily = SceneParts.Comp<Tween_DailyBonus>("Tween_DailyBonus", ui);
        daily.BlackAlpha = SceneParts.Fade("DailyBonusAlpha", ui);
        // 0.95 alpha, nearly opaque, unlike the other fades.
        daily.BlackAlpha.GetComponent<Image>().color = new Color(0, 0, 0, 0.95f);
        GameObject dailyPanel = SceneParts.Panel("DailyBonusPopup", ui);
        SceneParts.Text("DailyBonusText", dailyPanel, "Daily Bonus! Come back every day for more Cash.");
        SceneParts.OnClick(SceneParts.Button("Btn_Claim", dailyPanel), daily, "Tween_Out");
        daily.Btns = new[] { dailyPanel };
        // Created with no fields set.
        SceneParts.Comp<DailyBonusManager>("DailyBonusManager", managers);

        Tween_DiscountPopup discount = SceneParts.Comp<Tween_DiscountPopup>("Tween_DiscountPopup", ui);
        discount.BlackAlpha = SceneParts.Fade("DiscountAlpha", ui);
        discount.Panel = SceneParts.Panel("DiscountPopup", ui);
        // discountPrice is also stored as prices[11] and as mm.Text_PriceDiscount, so a single
        // label shows the discounted price in both places.
        Text discountText = SceneParts.Text("Text_Discount", discount.Panel), discountPrice = SceneParts.Text("Text_PriceDiscount", discount.Panel);
        // [0] is wired to InAppChecker.OnBtnClick("Btn_Discount") and [1] to
        // MenuManager.OnBtnClick("Btn_CancelDiscount").
        GameObject[] discountBtns = { SceneParts.Button("Btn_Discount", discount.Panel), SceneParts.Button("Btn_CancelDiscount", discount.Panel) };

        Tween_GotoCoins gotoCoins = SceneParts.Comp<Tween_GotoCoins>("Tween_GotoCoins", ui);
        gotoCoins.BlackAlpha = SceneParts.Fade("GetCoinsAlpha", ui);
        GameObject getCoins = SceneParts.Panel("GetCoinsPopup", ui);
        SceneParts.Text("GetCoinsText", getCoins, "Not enough Cash! Get more in the store.");
        SceneParts.OnClick(SceneParts.Button("Btn_Close", getCoins), gotoCoins, "Tween_Out");
        // Closes the popup here; the store's Tween_In is added as a second call near the end of
        // Build.
        GameObject gotoStore = SceneParts.OnClick(SceneParts.Button("Btn_GotoStore", getCoins), gotoCoins, "Tween_Out");
        gotoCoins.Btns = new[] { getCoins };

        Tween_UnlckUpgrade unlocked = SceneParts.Comp<Tween_UnlckUpgrade>("Tween_UnlckUpgrade", ui);
        unlocked.BlackAlpha = SceneParts.Fade("UnlockedAlpha", ui);
        unlocked.Panel = SceneParts.Panel("UnlockedPopup", ui);
        SceneParts.Text("UnlockedText", unlocked.Panel, "Upgrade unlocked!");
        SceneParts.OnClick(SceneParts.Button("Btn_OK", unlocked.Panel), unlocked, "Tween_Out");

        // Store: unlock-all and coin pack buttons with their price labels, paged by Next/Prev.
        Tween_Store store = SceneParts.Comp<Tween_Store>("Tween_Store", ui);
        GameObject storePanel = SceneParts.Panel("Store", ui);
        store.Btns = new[] { storePanel };
        store.StoreObj = SceneParts.Obj("StoreItems", storePanel);
        // The store pages with Tween_Store's BtnActNext_Free and BtnActBack_Free.
        store.Btn_NextStore = SceneParts.OnClick(SceneParts.Button("Btn_NextStore", storePanel), store, "BtnActNext_Free");
        store.Btn_PrevStore = SceneParts.OnClick(SceneParts.Button("Btn_PrevStore", storePanel), store, "BtnActBack_Free");
        // One button per Products entry, named after it, so the OnBtnClick wiring at the end sends
        // the product name as its argument.
        GameObject[] items = SceneParts.Many(Products.Length, i => SceneParts.Button(Products[i], store.StoreObj));
        // Eleven product labels plus the discount label in slot 11, in the order mm.Texts_InApp
        // reads them.
        Text[] prices = new Text[12];
        // Substring(4) drops "Btn_", e.g. "Btn_Pack1" gives a label named "Pack1Price".
        for (int i = 0; i < items.Length; i++) prices[i] = SceneParts.Text(Products[i].Substring(4) + "Price", items[i]);
        prices[11] = discountPrice;
        // Wired with the purchase buttons to InAppChecker.OnBtnClick("Btn_WatchVideo").
        GameObject storeVideo = SceneParts.Button("Btn_WatchVideo", store.StoreObj);
        SceneParts.OnClick(SceneParts.Button("Btn_Back", storePanel), store, "Tween_Out");
        GameObject coinPacks = SceneParts.Button("Btn_CoinPacks", storePanel);
        Text storeCoins = SceneParts.Text("StoreCoins", storePanel);

        // The older coin-pack pages: their root switches itself off on wake and the store button switches it on again.
        PacksManager packs = SceneParts.Comp<PacksManager>("PacksManager", ui);
        // The pages' root is the PacksManager's own object, so every page, tab and title below
        // lives under it.
        GameObject pr = packs.gameObject;
        packs.AlphaBG = SceneParts.Fade("PacksAlpha", pr);
        // The three tabs pass pages 1, 2 and 3 to BtnAct_Page. They and Back start at scale 0.
        packs.Btn_Pack = Zero(SceneParts.OnClick(SceneParts.Button("Btn_PackTab", pr), packs, "BtnAct_Page", 1));
        packs.Btn_Free = Zero(SceneParts.OnClick(SceneParts.Button("Btn_FreeTab", pr), packs, "BtnAct_Page", 2));
        packs.Btn_Bundles = Zero(SceneParts.OnClick(SceneParts.Button("Btn_BundlesTab", pr), packs, "BtnAct_Page", 3));
        packs.Btn_Back = Zero(SceneParts.OnClick(SceneParts.Button("Btn_Back", pr), packs, "Pages_Out"));
        packs.SGrey = SceneParts.Sprite("TabGrey");
        packs.SRed = SceneParts.Sprite("TabRed");
        packs.PackPage = SceneParts.Panel("CoinPacks", pr);
        packs.PacksObj = SceneParts.Obj("PacksItems", packs.PackPage);
        // Named Btn_Pack1..Btn_Pack6, the same names as Products[5..10]. A pack bought from either
        // page reaches InAppChecker with the same argument, and `show` lists such a pair once.
        GameObject[] packItems = SceneParts.Many(6, i => SceneParts.Button("Btn_Pack" + (i + 1), packs.PacksObj));
        packs.Btn_NextPack = SceneParts.OnClick(SceneParts.Button("Btn_NextPack", packs.PackPage), packs, "BtnActNext_Pack");
        packs.Btn_PrevPack = SceneParts.OnClick(SceneParts.Button("Btn_PrevPack", packs.PackPage), packs, "BtnActBack_Pack");
        packs.FreePage = SceneParts.Panel("FreeCash", pr);
        packs.FreesObj = SceneParts.Obj("FreeItems", packs.FreePage);
        packs.Btn_NextFree = SceneParts.OnClick(SceneParts.Button("Btn_NextFree", packs.FreePage), packs, "BtnActNext_Free");
        packs.Btn_PrevFree = SceneParts.OnClick(SceneParts.Button("Btn_PrevFree", packs.FreePage), packs, "BtnActBack_Free");
        packs.BundlePage = SceneParts.Panel("Bundles", pr);
        packs.BundleObj = SceneParts.Obj("BundleItems", packs.BundlePage);
        packs.Btn_NextBundle = SceneParts.OnClick(SceneParts.Button("Btn_NextBundle", packs.BundlePage), packs, "BtnActNext_Bundle");
        packs.Btn_PrevBundle = SceneParts.OnClick(SceneParts.Button("Btn_PrevBundle", packs.BundlePage), packs, "BtnActBack_Bundle");
        // The store's button opens the first page, then switches the pages' root on.
        SceneParts.OnClick(SceneParts.OnClick(coinPacks, packs, "BtnAct_Page", 1), pr, "SetActive", true);
        // The titles, the message and the coins panel start at scale 0.
        packs.Ttl1 = Zero(SceneParts.Text("Ttl1", pr, "Coin Packs").gameObject);
        packs.Ttl2 = Zero(SceneParts.Text("Ttl2", pr, "Free Cash").gameObject);
        packs.Ttl3 = Zero(SceneParts.Text("Ttl3", pr, "Bundles").gameObject);
        packs.TextMsg = Zero(SceneParts.Text("TextMsg", pr, "Get more Cash!").gameObject);
        packs.CoinsPanel = Zero(SceneParts.Image("PacksCoinsPanel", pr).gameObject);
        // The third label in mm.Text_TotalCash.
        Text packsCoins = SceneParts.Text("PacksCoins", packs.CoinsPanel);

        // Settings, credits and the rate panels.
        Tween_Set set = SceneParts.Comp<Tween_Set>("Tween_Set", ui);
        // Shares the main menu's SuperManArt object, so both tweens move the same art.
        set.SuperMan = menu.SuperMan;
        GameObject settings = SceneParts.Panel("Settings", ui);
        // Sends its own name to MenuManager.OnBtnClick.
        GameObject promo = SceneParts.Button("Btn_PromoCode", settings);
        // This Rate Us lives in settings and opens the enjoy panel. The main menu's Btn_Rate
        // instead goes to MenuManager.
        GameObject rateUs = SceneParts.Button("Btn_RateUs", settings);
        GameObject creditsBtn = SceneParts.Button("Btn_Credits", settings);
        SceneParts.OnClick(SceneParts.Button("Btn_Back", settings), set, "Tween_Out");
        set.Btns = new[] { settings };

        Tween_Credits credits = SceneParts.Comp<Tween_Credits>("Tween_Credits", ui);
        GameObject creditsPanel = SceneParts.Panel("Credits", ui);
        SceneParts.Text("CreditsText", creditsPanel, "Thanks for playing!");
        SceneParts.OnClick(SceneParts.Button("Btn_Back", creditsPanel), credits, "Tween_Out");
        // The credits button lives in settings, but the credits panel is its own tween.
        SceneParts.OnClick(creditsBtn, credits, "Tween_In");
        credits.Btns = new[] { creditsPanel };

        // The rate flow: Rate Us opens Enjoy; Yes opens Rate and No closes; Rate Now calls
        // BtnAct_Rate then closes; Later closes.
        RateManager rater = SceneParts.Comp<RateManager>("RateManager", ui);
        rater.BtnRate = rateUs;
        rater.BlackAlpha = SceneParts.Fade("RateAlpha", ui);
        rater.Panel_Enjoy = SceneParts.Panel("EnjoyPanel", ui);
        SceneParts.Text("EnjoyText", rater.Panel_Enjoy, "Enjoying the game?");
        SceneParts.OnClick(rateUs, rater, "TweenEnjoy_In");
        SceneParts.OnClick(SceneParts.Button("Btn_Yes", rater.Panel_Enjoy), rater, "TweenRate_In");
        SceneParts.OnClick(SceneParts.Button("Btn_No", rater.Panel_Enjoy), rater, "Tween_Out");
        rater.Panel_Rate = SceneParts.Panel("RatePanel", ui);
        SceneParts.Text("RateText", rater.Panel_Rate, "Please rate us!");
        // BtnAct_Rate is wired before Tween_Out.
        SceneParts.OnClick(SceneParts.OnClick(SceneParts.Button("Btn_RateNow", rater.Panel_Rate), rater, "BtnAct_Rate"), rater, "Tween_Out");
        SceneParts.OnClick(SceneParts.Button("Btn_Later", rater.Panel_Rate), rater, "Tween_Out");

        // Upgrade screens. The character switch (survival) is shared by both.
        UpgradeManager um = SceneParts.Comp<UpgradeManager>("UpgradeManager", managers);
        um.Players = new[] { spider.Root, superMan.Root };
        // Both select buttons are created switched off and sit directly on the canvas.
        um.Btn_SelectSpiderMan = SceneParts.OnClick(SceneParts.Button("Btn_SelectSpiderMan", ui, false), um, "SelectSpiderMan");
        um.Btn_SelectSuperMan = SceneParts.OnClick(SceneParts.Button("Btn_SelectSuperMan", ui, false), um, "SelectSuperMan");
        // The selector image is a child of the SuperMan select button.
        um.Btn_Selector = SceneParts.Image("Btn_Selector", um.Btn_SelectSuperMan).gameObject;
        // These panel and tab arrays are left empty; the per-screen tabs come from Tabs.
        um.Panel_UpgradesM = new GameObject[0];
        um.Panel_UpgradesM2 = new GameObject[0];
        um.Btn_UpgradeTypesM = new GameObject[0];
        um.Btn_UpgradeTypesM2 = new GameObject[0];
        um.BtnSprites = SceneParts.Sprites("UpgradeTab", 2);
        // Videos still to watch per item: jackets 1 (worn) and 2 (share) need none; stats by level; cosmetics after the first.
        um.UnlockVideoCount_JacketM = um.UnlockVideoCount_JacketM2 = "003333";
        um.UnlockVideoCount_StaminaM = um.UnlockVideoCount_StaminaM2 = "12345";
        um.UnlockVideoCount_PunchvalSpider = um.UnlockVideoCount_PunchvalSuperMan = "12345";
        um.UnlockVideoCount_HealthUpSpider = um.UnlockVideoCount_HealthUpSuperMan = "12345";
        um.UnlockVideoCount_HairM = um.UnlockVideoCount_GloveM = um.UnlockVideoCount_TattooM = um.UnlockVideoCount_ShoeM = "03333";
        um.UnlockVideoCount_HairM2 = um.UnlockVideoCount_GloveM2 = um.UnlockVideoCount_TattooM2 = um.UnlockVideoCount_ShoeM2 = "03333";

        // Player is the SuperMan model, the same object as um.Players[1].
        Tween_UpgradeM upM = SceneParts.Comp<Tween_UpgradeM>("Tween_UpgradeM", ui);
        upM.BG = SceneParts.Fade("UpgradeBG_SuperMan", ui);
        upM.Player = superMan.Root;
        GameObject sm = SceneParts.Panel("UpgradeSuperMan", ui);
        upM.Btns = new[] { sm };
        // Wired at the end to MenuManager.LoadGame.
        GameObject smFight = SceneParts.Button("Btn_Fight", sm);
        SceneParts.OnClick(SceneParts.Button("Btn_Back", sm), upM, "Tween_Out");
        // Named after Products[2], so it sends that product name to InAppChecker. It is also
        // listed in iap.Btn_UnlockAllRandysUpgrade.
        GameObject smUnlock = SceneParts.Button("Btn_UnlockAllSuperManUpgrades", sm);
        // Both screens name their children alike (e.g. "Jacket.Btn_Buy"). `tap` still tells them
        // apart because a button's name is its handler class, and the SuperMan and Spider screens
        // use different classes.
        SuperManUpgrades(sm, superMan, um);

        // Mirrors the SuperMan screen with the Spider model. Its unlock button matches Products[1]
        // and goes into iap.Btn_UnlockAllJackssUpgrade.
        Tween_UpgradeM2 upM2 = SceneParts.Comp<Tween_UpgradeM2>("Tween_UpgradeM2", ui);
        upM2.BG = SceneParts.Fade("UpgradeBG_Spider", ui);
        upM2.Player = spider.Root;
        GameObject sp = SceneParts.Panel("UpgradeSpider", ui);
        upM2.Btns = new[] { sp };
        GameObject spFight = SceneParts.Button("Btn_Fight", sp);
        SceneParts.OnClick(SceneParts.Button("Btn_Back", sp), upM2, "Tween_Out");
        GameObject spUnlock = SceneParts.Button("Btn_UnlockAllSpiderUpgrades", sp);
        SpiderUpgrades(sp, spider, um);

        // Managers.
        MenuManager mm = SceneParts.Comp<MenuManager>("MenuManager", managers);
        // The buttons wired to the managers (Play, the modes and the Backs to several calls).
        SceneParts.OnClick(SceneParts.OnClick(SceneParts.OnClick(menu.Btn_Play, mm, "CheckForTutorial"), menu, "Tween_Out"), mode, "Tween_In");
        // Story: set mode 0, close mode select, open level select.
        SceneParts.OnClick(SceneParts.OnClick(SceneParts.OnClick(modeBtns[0], mm, "Check_GameMode", 0), mode, "Tween_Out"), select, "Tween_In");
        // Survival and timer attack skip level select and call LevelSelManager's mode handler
        // directly.
        SceneParts.OnClick(SceneParts.OnClick(SceneParts.OnClick(modeBtns[1], mm, "Check_GameMode", 1), mode, "Tween_Out"), ls, "BtnAct_SurvivalMode");
        SceneParts.OnClick(SceneParts.OnClick(SceneParts.OnClick(modeBtns[2], mm, "Check_GameMode", 2), mode, "Tween_Out"), ls, "BtnAct_TimerAttackMode");
        // Back reopens the main menu through Tween_In2, not Tween_In.
        SceneParts.OnClick(SceneParts.OnClick(modeBtns[3], mode, "Tween_Out"), menu, "Tween_In2");
        SceneParts.OnClick(SceneParts.OnClick(levelsBack, select, "Tween_Out"), mode, "Tween_In");
        SceneParts.OnClick(menu.Btns[0], set, "Tween_In");
        SceneParts.OnClick(menu.Btns[1], store, "Tween_In");
        // Each of FreeVideo, Rate, MG, SignIn, Ach and LB sends its own object name.
        foreach (GameObject b in menuOnClick) SceneParts.OnClick(b, mm, "OnBtnClick", b.name);
        SceneParts.OnClick(promo, mm, "OnBtnClick", promo.name);
        SceneParts.OnClick(discountBtns[1], mm, "OnBtnClick", discountBtns[1].name);
        // Every one of the 30 tiles' skip buttons calls VideoSucces_UnlockLevel without an
        // argument.
        foreach (GameObject t in ls.LevelsObjs) SceneParts.OnClick(t.GetComponent<LevelDetails>().Btn_Skip, mm, "VideoSucces_UnlockLevel");
        SceneParts.OnClick(smFight, mm, "LoadGame");
        SceneParts.OnClick(spFight, mm, "LoadGame");
        SceneParts.OnClick(gotoStore, store, "Tween_In");
        // The order is main menu, store, then coin-pack pages.
        mm.Text_TotalCash = new[] { coins, storeCoins, packsCoins };
        mm.Texts_InApp = prices;
        mm.Btn_Rate = rate;
        mm.SignInImage = signIn.GetComponent<Image>();
        mm.Text_GPSign = gpSign;
        mm.GPSignSprites = SceneParts.Sprites("GPSign", 2);
        mm.SocialButtons = new GameObject[0];
        mm.Text_Discount = discountText;
        mm.Text_PriceDiscount = discountPrice;

        InAppChecker iap = SceneParts.Comp<InAppChecker>("InAppChecker", managers);
        // Each unlock-all field pairs the store item with the matching button on its own screen.
        iap.Btn_UnlockAllLevels = new[] { items[0], levelsUnlock };
        iap.Btn_UnlockAllJackssUpgrade = new[] { items[1], spUnlock };
        iap.Btn_UnlockAllRandysUpgrade = new[] { items[2], smUnlock };
        iap.Btn_UnlockAllUpgrades = new[] { items[3] };
        // A single GameObject, not an array.
        iap.Btn_UnlockAllLevelsUpgrades = items[4];
        // The six bundle arrays are left empty; no bundle buttons are built.
        iap.Btn_Bundle1 = new GameObject[0];
        iap.Btn_Bundle2 = new GameObject[0];
        iap.Btn_Bundle3 = new GameObject[0];
        iap.Btn_Bundle4 = new GameObject[0];
        iap.Btn_Bundle5 = new GameObject[0];
        iap.Btn_Bundle6 = new GameObject[0];
        // 11 store items, 6 pack items and 4 others, 21 buttons in all, each passing its own
        // object name as the product name.
        foreach (GameObject b in items.Concat(packItems).Concat(new[] { storeVideo, discountBtns[0], smUnlock, spUnlock }))
            SceneParts.OnClick(b, iap, "OnBtnClick", b.name);
        // This button's own name, Btn_UnlockAllLevels, is not a product name, so Products[0] is
        // passed explicitly.
        SceneParts.OnClick(levelsUnlock, iap, "OnBtnClick", "Btn_UnlckLevels");
    }

    /// <summary>
    /// Builds the ten SuperMan parts under the panel, presets what Fill must not overwrite, then
    /// calls Tabs in SuperManTabs order.
    /// </summary>
    static void SuperManUpgrades(GameObject panel, Model m, UpgradeManager um)
    {
        Upgrade_JacketM jacket = SceneParts.Comp<Upgrade_JacketM>("Jacket", panel);
        // The body object the jacket screen recolours with the six materials below.
        jacket.mg_SuperMan = m.Body;
        jacket.Upgrades_Jackets = Previews(jacket, 6);
        jacket.SuperMan_JacketMat = SceneParts.Materials("SuperManJacket", 6);
        // Prices(500) gives 500, 1000, 1500, 2000, 2500.
        jacket.Price_JacketsM = Prices(500);
        jacket.JacketsNamesM = (string[])JacketNames.Clone();
        jacket.Upgrade_JacketObjM = new GameObject[0];
        // Not hidden, so the jacket's buttons are active from the start and Tabs adds no SetActive
        // to the jacket tab.
        Fill(jacket);

        // The level prices come from the step: stamina 200..1000, punch 300..1500, health-up
        // 250..1250.
        Component stamina = Stat(typeof(Upgrade_StaminaM), "Stamina", panel, 200);
        Component punch = Stat(typeof(Upgrade_PunchvalSuperMan), "Punch", panel, 300);
        Component healthUp = Stat(typeof(Upgrade_HealthCharSuperMan), "HealthUp", panel, 250);

        Upgrade_HealthvalSuperMan health = SceneParts.Comp<Upgrade_HealthvalSuperMan>("Health", panel);
        // A single fixed price, set before Fill so it is kept.
        health.mi_HealthPrice = 500;
        Fill(health);
        Upgrade_ShieldvalSuperMan shield = SceneParts.Comp<Upgrade_ShieldvalSuperMan>("Shield", panel);
        shield.mi_ShieldPrice = 500;
        Fill(shield);

        // Legacy cosmetics: their buttons wait for their tab (UpgradeManager.BtnAct_Upgrades).
        Upgrade_HairBandM hair = SceneParts.Comp<Upgrade_HairBandM>("HairBand", panel);
        // Five previews, while the materials below number six.
        hair.Upgrades_Bands = Previews(hair, 5);
        hair.Price_HairBandM = Prices(100);
        hair.HairNamesM = Names("Hair");
        hair.HairBandObjM = m.Hair;
        hair.Upgrade_BandsMatM = SceneParts.Materials("SuperManHair", 6);
        // Hidden, so the hair buttons are created switched off. Tabs then makes the hair tab
        // switch on its Next and Prev buttons.
        Fill(hair, true);
        Upgrade_GlovesM gloves = SceneParts.Comp<Upgrade_GlovesM>("Gloves", panel);
        gloves.Upgrades_Gloves = Previews(gloves, 5);
        gloves.Price_GlovesM = Prices(100);
        gloves.GlovesNamesM = Names("Gloves");
        gloves.GloveBaseObjM = m.GloveBase;
        gloves.Upgrade_GloveObjM = m.Gloves;
        Fill(gloves, true);
        Upgrade_ShoeM shoe = SceneParts.Comp<Upgrade_ShoeM>("Shoe", panel);
        shoe.Upgrades_Shoes = Previews(shoe, 5);
        shoe.Price_ShoesM = Prices(100);
        shoe.ShoesNamesM = Names("Shoes");
        shoe.ShoeBaseObjM = m.ShoeBase;
        shoe.Upgrade_ShoebjM = m.Shoes;
        Fill(shoe, true);
        Upgrade_TattooM tattoo = SceneParts.Comp<Upgrade_TattooM>("Tattoo", panel);
        tattoo.Upgrades_Tattos = Previews(tattoo, 5);
        tattoo.Price_TattoosM = Prices(100);
        tattoo.TattosNamesM = Names("Tattoo");
        tattoo.TattoBaseObjM = m.Tattoo;
        // The tattoo screen takes materials in the field its name gives as objects.
        tattoo.Upgrade_TattoObjM = SceneParts.Materials("SuperManTattoo", 6);
        Fill(tattoo, true);
        // Each part must sit at the index of its case in SuperManTabs.
        Tabs(panel, um, SuperManTabs, new Component[] { hair, jacket, tattoo, gloves, shoe, stamina, punch, health, shield, healthUp });
    }

    /// <summary>
    /// Mirrors SuperManUpgrades with the Spider classes and SpiderTabs. The differences are that
    /// the jacket also gets JacketBase and the hair screen gets the model's six Hair objects.
    /// </summary>
    static void SpiderUpgrades(GameObject panel, Model m, UpgradeManager um)
    {
        Upgrade_JacketM2 jacket = SceneParts.Comp<Upgrade_JacketM2>("Jacket", panel);
        jacket.mg_SpiderMan = m.Body;
        jacket.JacketBaseObjM = m.JacketBase;
        jacket.Upgrades_Jackets = Previews(jacket, 6);
        jacket.Spider_JacketMat = SceneParts.Materials("SpiderJacket", 6);
        jacket.Price_JacketsM = Prices(500);
        jacket.JacketsNamesM = (string[])JacketNames.Clone();
        jacket.Upgrade_JacketObjM = new GameObject[0];
        Fill(jacket);

        Component stamina = Stat(typeof(Upgrade_StaminaM2), "Stamina", panel, 200);
        Component punch = Stat(typeof(Upgrade_PunchvalSpider), "Punch", panel, 300);
        Component healthUp = Stat(typeof(Upgrade_HealthCharSPider), "HealthUp", panel, 250);

        Upgrade_HealthvalSpider health = SceneParts.Comp<Upgrade_HealthvalSpider>("Health", panel);
        health.mi_HealthPrice = 500;
        Fill(health);
        Upgrade_ShieldvalSpider shield = SceneParts.Comp<Upgrade_ShieldvalSpider>("Shield", panel);
        shield.mi_ShieldPrice = 500;
        Fill(shield);

        Upgrade_HairBandM2 hair = SceneParts.Comp<Upgrade_HairBandM2>("HairBand", panel);
        hair.Upgrades_Bands = Previews(hair, 5);
        hair.Price_HairBandM = Prices(100);
        hair.HairNamesM = Names("Hair");
        hair.HairBandObjM = m.Hair;
        hair.Upgrade_BandsMatM = m.Hairs;
        Fill(hair, true);
        Upgrade_GlovesM2 gloves = SceneParts.Comp<Upgrade_GlovesM2>("Gloves", panel);
        gloves.Upgrades_Gloves = Previews(gloves, 5);
        gloves.Price_GlovesM = Prices(100);
        gloves.GlovesNamesM = Names("Gloves");
        gloves.GloveBaseObjM = m.GloveBase;
        gloves.Upgrade_GloveObjM = m.Gloves;
        Fill(gloves, true);
        Upgrade_ShoeM2 shoe = SceneParts.Comp<Upgrade_ShoeM2>("Shoe", panel);
        shoe.Upgrades_Shoes = Previews(shoe, 5);
        shoe.Price_ShoesM = Prices(100);
        shoe.ShoesNamesM = Names("Shoes");
        shoe.ShoeBaseObjM = m.ShoeBase;
        shoe.Upgrade_ShoebjM = m.Shoes;
        Fill(shoe, true);
        Upgrade_TattooM2 tattoo = SceneParts.Comp<Upgrade_TattooM2>("Tattoo", panel);
        tattoo.Upgrades_Tattos = Previews(tattoo, 5);
        tattoo.Price_TattoosM = Prices(100);
        tattoo.TattosNamesM = Names("Tattoo");
        tattoo.TattoBaseObjM = m.Tattoo;
        tattoo.Upgrade_TattoObjM = SceneParts.Materials("SpiderTattoo", 6);
        Fill(tattoo, true);
        Tabs(panel, um, SpiderTabs, new Component[] { hair, jacket, tattoo, gloves, shoe, stamina, punch, health, shield, healthUp });
    }

    /// <summary>A model with an Animator (IdleBlend drives its float) and its switchable parts.</summary>
    static Model MakeModel(string name, GameObject parent)
    {
        var m = new Model { Root = SceneParts.Obj(name, parent) };
        // Both models sit at the same spot, y = -5.47, under MenuModels.
        m.Root.transform.localPosition = new Vector3(0, -5.47f, 0);
        m.Root.AddComponent<Animator>();
        // IdleBlend sits beside the Animator it drives.
        m.Root.AddComponent<IdleBlend>();
        m.Body = Skin("Body", m.Root);
        m.Hair = Skin("Hair", m.Root);
        m.Tattoo = Skin("Tattoo", m.Root);
        m.JacketBase = SceneParts.Obj("JacketBase", m.Root);
        m.GloveBase = SceneParts.Obj("GloveBase", m.Root);
        m.ShoeBase = SceneParts.Obj("ShoeBase", m.Root);
        // Each of these makes six children named after the kind.
        m.Hairs = SceneParts.Objs("Hair", m.Root, 6);
        m.Gloves = SceneParts.Objs("Gloves", m.Root, 6);
        m.Shoes = SceneParts.Objs("Shoes", m.Root, 6);
        return m;
    }

    static GameObject Skin(string name, GameObject parent)
    {
        SkinnedMeshRenderer r = SceneParts.Comp<SkinnedMeshRenderer>(name, parent);
        // The material is named parent plus part, e.g. "SpiderModelBody".
        r.material = SceneParts.Material(parent.name + name);
        return r.gameObject;
    }

    /// <summary>A background switched on by its tween, whose BGFade cycles four pictures.</summary>
    static GameObject FadingBG(string name, GameObject parent)
    {
        // Created switched off; the tween that owns it switches it on.
        GameObject bg = SceneParts.Image(name, parent, false).gameObject;
        BGFade fade = bg.AddComponent<BGFade>();
        fade.BG = bg;
        // The four sprites are named after the background, e.g. "ModeBG".
        fade.BGSpirites = SceneParts.Sprites(name, 4);
        return bg;
    }

    /// <summary>A level tile; LevelSet moves 995 to the left per page of five.</summary>
    static GameObject Tile(int n, GameObject levelSet)
    {
        GameObject t = SceneParts.Button("Level " + n, levelSet);
        // Pages sit 995 apart and tiles 180 apart around the centre. Level 1: 0 + 180 × (0 − 2) =
        // −360. Level 7: 995 × 1 + 180 × (1 − 2) = 815.
        t.transform.localPosition = new Vector3(995 * ((n - 1) / 5) + 180 * ((n - 1) % 5 - 2), 0, 0);
        LevelDetails d = t.AddComponent<LevelDetails>();
        // The tile wires its own LevelDetails, which then gets the number, stars and icons.
        SceneParts.OnClick(t, d, "BtnAct_Level");
        d.LevelNo = n;
        d.Text_LevelNo = SceneParts.Text("Text_Level" + n, t);
        d.Stars = SceneParts.Many(3, i => SceneParts.Image("Star" + (i + 1), t).gameObject);
        d.LevelIcon = SceneParts.Image("Icon", t).gameObject;
        d.LockIcon = SceneParts.Image("Lock", t).gameObject;
        // Wired in Build to MenuManager.VideoSucces_UnlockLevel.
        d.Btn_Skip = SceneParts.Button("Btn_SkipLevel", t);
        return t;
    }

    /// <summary>Item pictures of an upgrade screen, scaled in one at a time as the player pages.</summary>
    static GameObject[] Previews(Component c, int count)
    {
        // Named after the screen, e.g. "Jacket.Item1". Each starts at scale 0.
        return SceneParts.Many(count, i => Zero(SceneParts.Image(c.name + ".Item" + (i + 1), c.gameObject).gameObject));
    }

    /// <summary>Gives every unset GameObject, Text and Image field of an upgrade screen a child named
    /// Screen.Field: a button for a Btn_* field, wired to the screen's handler (switched off when hidden,
    /// to wait for its tab), an image otherwise; a price or video-count text sits under its button.</summary>
    static void Fill(Component c, bool hidden = false)
    {
        // Only public instance fields still null are taken. Value-type fields are never null, and
        // arrays or prices set earlier are skipped. A null field of another type than GameObject,
        // Text or Image is left as it is.
        FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null).ToArray();
        // All buttons are made first so the second loop can put price and video texts under them.
        foreach (FieldInfo f in fields.Where(f => f.FieldType == typeof(GameObject) && f.Name.StartsWith("Btn_")))
        {
            GameObject b = SceneParts.Button(c.name + "." + f.Name, c.gameObject, !hidden);
            // A field with "Equiped" gets no call. Otherwise the first Handlers pair whose first
            // word the field name contains decides the call. For example, a field named Btn_Buy
            // gets the method whose name starts with Purchase.
            string[] h = f.Name.Contains("Equiped") ? null : Handlers.FirstOrDefault(x => f.Name.Contains(x[0]));
            // Only a method declared on the screen's own type counts. With none the button stays
            // unwired, and GameStart.Buttons then leaves it out of `show` and `tap`.
            MethodInfo m = h == null ? null : c.GetType().GetMethods().FirstOrDefault(x => x.Name.StartsWith(h[1]) && x.DeclaringType == c.GetType());
            if (m != null) SceneParts.OnClick(b, c, m.Name);
            f.SetValue(c, b);
        }
        foreach (FieldInfo f in fields)
        {
            // "Price" texts go under the Buy button and "Video" texts under the Video button. This
            // reads the buttons the first loop just stored in fields listed before they were set.
            string name = c.name + "." + f.Name, under = f.Name.Contains("Price") ? "Buy" : f.Name.Contains("Video") ? "Video" : null;
            FieldInfo button = under == null ? null : fields.FirstOrDefault(x => x.Name.StartsWith("Btn_") && x.Name.Contains(under));
            GameObject parent = button == null ? c.gameObject : (GameObject)button.GetValue(c);
            // Only a Text uses the button as parent; images always sit under the screen object.
            if (f.FieldType == typeof(Text)) f.SetValue(c, SceneParts.Text(name, parent));
            else if (f.FieldType == typeof(Image)) f.SetValue(c, SceneParts.Image(name, c.gameObject));
            else if (f.FieldType == typeof(GameObject) && !f.Name.StartsWith("Btn_")) f.SetValue(c, SceneParts.Image(name, c.gameObject).gameObject);
        }
    }

    /// <summary>A tab button per part of an upgrade screen, wired to UpgradeManager.BtnAct_Upgrades; a cosmetic
    /// part's tab also switches its next and prev buttons on.</summary>
    static void Tabs(GameObject panel, UpgradeManager um, string[] cases, Component[] parts)
    {
        // cases drives the loop, so parts needs at least as many entries, index for index.
        for (int i = 0; i < cases.Length; i++)
        {
            GameObject tab = SceneParts.OnClick(SceneParts.Button("Tab_" + cases[i], panel), um, "BtnAct_Upgrades", cases[i]);
            // For hidden cosmetics, the tab adds SetActive(true) on each switched-off Next or Prev
            // button. Active buttons of other parts get nothing added, and nothing here switches
            // the buttons off again.
            foreach (FieldInfo f in parts[i].GetType().GetFields().Where(f => f.Name.StartsWith("Btn_Next") || f.Name.StartsWith("Btn_Prev")))
                if (!((GameObject)f.GetValue(parts[i])).activeSelf) SceneParts.OnClick(tab, (GameObject)f.GetValue(parts[i]), "SetActive", true);
        }
    }

    /// <summary>A stat screen (stamina, punch, health-up): 5 levels priced by step, each +5 %, bars
    /// 2/12 .. 12/12, its texts and buttons filled, "Full" hidden.</summary>
    static Component Stat(System.Type type, string name, GameObject panel, int step)
    {
        // AddComponent by Type, so one helper serves the six stat classes.
        Component c = SceneParts.Obj(name, panel).AddComponent(type);
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Any field starting "Total" gets the five levels. Prices_ gets step × 1..5,
            // mi_Increaseval gets 5, 10, 15, 20, 25, and BarUpgradeValues gets Bars().
            if (f.Name.StartsWith("Total")) f.SetValue(c, 5);
            else if (f.Name.StartsWith("Prices_")) f.SetValue(c, Prices(step));
            else if (f.Name == "mi_Increaseval") f.SetValue(c, Prices(5));
            else if (f.Name == "BarUpgradeValues") f.SetValue(c, Bars());
        }
        // Runs after the presets so Fill keeps them. The stat screen is not hidden, so its buttons
        // start active.
        Fill(c);
        ((GameObject)type.GetField("Btn_PowerFull").GetValue(c)).SetActive(false);
        return c;
    }

    /// <summary>
    /// Five values, step × 1 to step × 5; Prices(100) gives 100, 200, 300, 400, 500.
    /// </summary>
    static int[] Prices(int step) { return SceneParts.Many(5, i => step * (i + 1)); }
    /// <summary>
    /// Five names, e.g. "Hair 1" to "Hair 5".
    /// </summary>
    static string[] Names(string kind) { return SceneParts.Many(5, i => kind + " " + (i + 1)); }
    /// <summary>Bar fill per level 0..5, matching the "2/12" .. "12/12" labels.</summary>
    static float[] Bars() { return SceneParts.Many(6, i => (i + 1) * 2 / 12f); }

    /// <summary>
    /// Returns the object it scaled so it can wrap an expression. At scale zero GameStart.Visible
    /// treats the object and its children as hidden.
    /// </summary>
    static GameObject Zero(GameObject go)
    {
        go.transform.localScale = Vector3.zero;
        return go;
    }
}
