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

static class MenuScene
{
    static readonly string[] JacketNames = { "Classic", "Street", "Storm", "Blaze", "Shadow", "Titan" };
    /// <summary>InAppChecker.OnBtnClick names, in product order (0-4 unlocks, 5-10 coin packs).</summary>
    static readonly string[] Products = { "Btn_UnlckLevels", "Btn_UnlockAllSpiderUpgrades", "Btn_UnlockAllSuperManUpgrades",
        "Btn_UnlockAllUpgrades", "Btn_UnlockAllLevelsUpgrades", "Btn_Pack1", "Btn_Pack2", "Btn_Pack3", "Btn_Pack4", "Btn_Pack5", "Btn_Pack6" };
    /// <summary>The UpgradeManager.BtnAct_Upgrades cases of each screen's tabs, in the order the screen builders list its parts.</summary>
    static readonly string[] SuperManTabs = { "HairBand_M", "Jackets_M", "Tattoo_M", "Gloves_M", "Shoe_M", "Stamina_M",
        "Punchval_SuperMan", "Health_SuperMan", "Shield_SuperMan", "HealthUpgrade_SuperMan" };
    static readonly string[] SpiderTabs = { "HairBand_M2", "Jackets_M2", "Tattoo_M2", "Gloves_M2", "Shoe_M2", "Stamina_M2",
        "Punchval_Spider", "Health_Spider", "Shield_Spider", "HealthUpgrade_Spider" };
    /// <summary>Which call each button field of an upgrade screen makes: the field's name holds the first word,
    /// the called method's name starts with the second.</summary>
    static readonly string[][] Handlers = { new[] { "Buy", "Purchase" }, new[] { "Video", "Call_Video" }, new[] { "Btn_Next", "BtnAct_UpgradeNext" },
        new[] { "Btn_Prev", "BtnAct_UpgradePrev" }, new[] { "Btn_Equip", "BtnAct_Equip" }, new[] { "Btn_FB", "BtnAct_FB" } };

    /// <summary>A menu fighter model and the parts the upgrade screens recolour or switch.</summary>
    class Model
    {
        public GameObject Root, Body, Hair, Tattoo, JacketBase, GloveBase, ShoeBase;
        public GameObject[] Hairs, Gloves, Shoes;
    }

    public static void Build()
    {
        GameObject managers = B.Obj("MenuManagers");
        GameObject ui = B.Obj("MenuCanvas");
        GameObject models = B.Obj("MenuModels");

        Image bg = B.Image("MenuBG", ui);
        SetThemeBG theme = bg.gameObject.AddComponent<SetThemeBG>();
        theme.BG = bg.gameObject;
        theme.BGSprites = B.Sprites("ThemeBG", 6);
        theme.Is_NeedBGChange = true;

        Model spider = MakeModel("SpiderModel", models), superMan = MakeModel("SuperManModel", models);

        // Main menu. The black screen fades out as the menu opens; Tween_Mode and Tween_SelectLevel fade it back in.
        Tween_Menu menu = B.Comp<Tween_Menu>("Tween_Menu", ui);
        menu.BlackAlpha = B.Fade("BlackAlpha", ui);
        menu.BlackAlpha.SetActive(true);
        menu.BlackAlpha.GetComponent<Image>().color = new Color(0, 0, 0, 1);
        menu.SuperMan = Zero(B.Image("SuperManArt", ui).gameObject);
        menu.SpiderMan = B.Image("SpiderManArt", ui).gameObject;
        menu.SpiderMan.transform.localScale = new Vector3(1, 0, 1);
        menu.Ttl = B.Panel("MainMenu", ui);
        B.Text("Title", menu.Ttl, Application.productName);
        menu.Btn_Play = B.Button("Btn_Play", menu.Ttl);
        menu.Btn_Play.transform.localPosition = new Vector3(0, -1500, 0);
        GameObject rate = B.Button("Btn_Rate", menu.Ttl), signIn = B.Button("Btn_SignIn", menu.Ttl);
        Text gpSign = B.Text("Text_GPSign", signIn, "Sign In");
        menu.Btns = new[] { B.Button("Btn_Settings", menu.Ttl), B.Button("Btn_Store", menu.Ttl), B.Button("Btn_FreeVideo", menu.Ttl), rate,
            B.Button("Btn_MG", menu.Ttl), signIn, B.Button("Btn_Ach", menu.Ttl), B.Button("Btn_LB", menu.Ttl) };
        GameObject[] menuOnClick = menu.Btns.Skip(2).ToArray();
        foreach (GameObject b in menu.Btns) Zero(b);
        menu.Players = new[] { spider.Root, superMan.Root };
        menu.Panel_Coins = B.Image("CoinsPanel", ui).gameObject;
        Text coins = B.Text("Coins", menu.Panel_Coins);

        // Mode select.
        Tween_Mode mode = B.Comp<Tween_Mode>("Tween_Mode", ui);
        mode.BG = FadingBG("ModeBG", ui);
        GameObject modes = B.Panel("ModeSelect", ui);
        GameObject[] modeBtns = B.Many(4, i => B.Button(new[] { "Btn_Story", "Btn_Survival", "Btn_TimerAttack", "Btn_Back" }[i], modes));
        mode.Btns = new[] { modes };

        // Level select: the tiles sit under the background that Tween_SelectLevel switches on, so each refreshes on open.
        Tween_SelectLevel select = B.Comp<Tween_SelectLevel>("Tween_SelectLevel", ui);
        select.BlackAlpha = B.Fade("LevelSelectAlpha", ui);
        select.BG = FadingBG("LevelSelectBG", ui);
        GameObject levels = B.Panel("LevelSelect", ui);
        select.Btns = new[] { levels };
        LevelSelManager ls = B.Comp<LevelSelManager>("LevelSelManager", managers);
        ls.TotalLevels = 30;
        ls.LevelSet = B.Obj("LevelSet", select.BG);
        ls.LevelsObjs = B.Many(30, i => Tile(i + 1, ls.LevelSet));
        ls.LevelLock = B.Sprite("LevelLock");
        ls.Btn_NextLS = B.OnClick(B.Button("Btn_NextLS", levels), ls, "BtnAct_Next");
        ls.Btn_PrevLS = B.OnClick(B.Button("Btn_PrevLS", levels), ls, "BtnAct_Prev");
        GameObject levelsBack = B.Button("Btn_Back", levels);
        GameObject levelsUnlock = B.Button("Btn_UnlockAllLevels", levels);

        // Popups.
        Tween_Welcome welcome = B.Comp<Tween_Welcome>("Tween_Welcome", ui);
        welcome.BlackAlpha = B.Fade("WelcomeAlpha", ui);
        welcome.Panel = B.Panel("WelcomePopup", ui);
        B.Text("WelcomeText", welcome.Panel, "Welcome! Collect your reward of 500 Cash.");
        B.OnClick(B.Button("Btn_Collect", welcome.Panel), welcome, "Tween_Out");

        Tween_DailyBonus daily = B.Comp<Tween_DailyBonus>("Tween_DailyBonus", ui);
        daily.BlackAlpha = B.Fade("DailyBonusAlpha", ui);
        daily.BlackAlpha.GetComponent<Image>().color = new Color(0, 0, 0, 0.95f);
        GameObject dailyPanel = B.Panel("DailyBonusPopup", ui);
        B.Text("DailyBonusText", dailyPanel, "Daily Bonus! Come back every day for more Cash.");
        B.OnClick(B.Button("Btn_Claim", dailyPanel), daily, "Tween_Out");
        daily.Btns = new[] { dailyPanel };
        B.Comp<DailyBonusManager>("DailyBonusManager", managers);

        Tween_DiscountPopup discount = B.Comp<Tween_DiscountPopup>("Tween_DiscountPopup", ui);
        discount.BlackAlpha = B.Fade("DiscountAlpha", ui);
        discount.Panel = B.Panel("DiscountPopup", ui);
        Text discountText = B.Text("Text_Discount", discount.Panel), discountPrice = B.Text("Text_PriceDiscount", discount.Panel);
        GameObject[] discountBtns = { B.Button("Btn_Discount", discount.Panel), B.Button("Btn_CancelDiscount", discount.Panel) };

        Tween_GotoCoins gotoCoins = B.Comp<Tween_GotoCoins>("Tween_GotoCoins", ui);
        gotoCoins.BlackAlpha = B.Fade("GetCoinsAlpha", ui);
        GameObject getCoins = B.Panel("GetCoinsPopup", ui);
        B.Text("GetCoinsText", getCoins, "Not enough Cash! Get more in the store.");
        B.OnClick(B.Button("Btn_Close", getCoins), gotoCoins, "Tween_Out");
        GameObject gotoStore = B.OnClick(B.Button("Btn_GotoStore", getCoins), gotoCoins, "Tween_Out");
        gotoCoins.Btns = new[] { getCoins };

        Tween_UnlckUpgrade unlocked = B.Comp<Tween_UnlckUpgrade>("Tween_UnlckUpgrade", ui);
        unlocked.BlackAlpha = B.Fade("UnlockedAlpha", ui);
        unlocked.Panel = B.Panel("UnlockedPopup", ui);
        B.Text("UnlockedText", unlocked.Panel, "Upgrade unlocked!");
        B.OnClick(B.Button("Btn_OK", unlocked.Panel), unlocked, "Tween_Out");

        // Store: unlock-all and coin pack buttons with their price labels, paged by Next/Prev.
        Tween_Store store = B.Comp<Tween_Store>("Tween_Store", ui);
        GameObject storePanel = B.Panel("Store", ui);
        store.Btns = new[] { storePanel };
        store.StoreObj = B.Obj("StoreItems", storePanel);
        store.Btn_NextStore = B.OnClick(B.Button("Btn_NextStore", storePanel), store, "BtnActNext_Free");
        store.Btn_PrevStore = B.OnClick(B.Button("Btn_PrevStore", storePanel), store, "BtnActBack_Free");
        GameObject[] items = B.Many(Products.Length, i => B.Button(Products[i], store.StoreObj));
        Text[] prices = new Text[12];
        for (int i = 0; i < items.Length; i++) prices[i] = B.Text(Products[i].Substring(4) + "Price", items[i]);
        prices[11] = discountPrice;
        GameObject storeVideo = B.Button("Btn_WatchVideo", store.StoreObj);
        B.OnClick(B.Button("Btn_Back", storePanel), store, "Tween_Out");
        GameObject coinPacks = B.Button("Btn_CoinPacks", storePanel);
        Text storeCoins = B.Text("StoreCoins", storePanel);

        // The older coin-pack pages: their root switches itself off on wake and the store button switches it on again.
        PacksManager packs = B.Comp<PacksManager>("PacksManager", ui);
        GameObject pr = packs.gameObject;
        packs.AlphaBG = B.Fade("PacksAlpha", pr);
        packs.Btn_Pack = Zero(B.OnClick(B.Button("Btn_PackTab", pr), packs, "BtnAct_Page", 1));
        packs.Btn_Free = Zero(B.OnClick(B.Button("Btn_FreeTab", pr), packs, "BtnAct_Page", 2));
        packs.Btn_Bundles = Zero(B.OnClick(B.Button("Btn_BundlesTab", pr), packs, "BtnAct_Page", 3));
        packs.Btn_Back = Zero(B.OnClick(B.Button("Btn_Back", pr), packs, "Pages_Out"));
        packs.SGrey = B.Sprite("TabGrey");
        packs.SRed = B.Sprite("TabRed");
        packs.PackPage = B.Panel("CoinPacks", pr);
        packs.PacksObj = B.Obj("PacksItems", packs.PackPage);
        GameObject[] packItems = B.Many(6, i => B.Button("Btn_Pack" + (i + 1), packs.PacksObj));
        packs.Btn_NextPack = B.OnClick(B.Button("Btn_NextPack", packs.PackPage), packs, "BtnActNext_Pack");
        packs.Btn_PrevPack = B.OnClick(B.Button("Btn_PrevPack", packs.PackPage), packs, "BtnActBack_Pack");
        packs.FreePage = B.Panel("FreeCash", pr);
        packs.FreesObj = B.Obj("FreeItems", packs.FreePage);
        packs.Btn_NextFree = B.OnClick(B.Button("Btn_NextFree", packs.FreePage), packs, "BtnActNext_Free");
        packs.Btn_PrevFree = B.OnClick(B.Button("Btn_PrevFree", packs.FreePage), packs, "BtnActBack_Free");
        packs.BundlePage = B.Panel("Bundles", pr);
        packs.BundleObj = B.Obj("BundleItems", packs.BundlePage);
        packs.Btn_NextBundle = B.OnClick(B.Button("Btn_NextBundle", packs.BundlePage), packs, "BtnActNext_Bundle");
        packs.Btn_PrevBundle = B.OnClick(B.Button("Btn_PrevBundle", packs.BundlePage), packs, "BtnActBack_Bundle");
        // The store's button opens the first page, then switches the pages' root on.
        B.OnClick(B.OnClick(coinPacks, packs, "BtnAct_Page", 1), pr, "SetActive", true);
        packs.Ttl1 = Zero(B.Text("Ttl1", pr, "Coin Packs").gameObject);
        packs.Ttl2 = Zero(B.Text("Ttl2", pr, "Free Cash").gameObject);
        packs.Ttl3 = Zero(B.Text("Ttl3", pr, "Bundles").gameObject);
        packs.TextMsg = Zero(B.Text("TextMsg", pr, "Get more Cash!").gameObject);
        packs.CoinsPanel = Zero(B.Image("PacksCoinsPanel", pr).gameObject);
        Text packsCoins = B.Text("PacksCoins", packs.CoinsPanel);

        // Settings, credits and the rate panels.
        Tween_Set set = B.Comp<Tween_Set>("Tween_Set", ui);
        set.SuperMan = menu.SuperMan;
        GameObject settings = B.Panel("Settings", ui);
        GameObject promo = B.Button("Btn_PromoCode", settings);
        GameObject rateUs = B.Button("Btn_RateUs", settings);
        GameObject creditsBtn = B.Button("Btn_Credits", settings);
        B.OnClick(B.Button("Btn_Back", settings), set, "Tween_Out");
        set.Btns = new[] { settings };

        Tween_Credits credits = B.Comp<Tween_Credits>("Tween_Credits", ui);
        GameObject creditsPanel = B.Panel("Credits", ui);
        B.Text("CreditsText", creditsPanel, "Thanks for playing!");
        B.OnClick(B.Button("Btn_Back", creditsPanel), credits, "Tween_Out");
        B.OnClick(creditsBtn, credits, "Tween_In");
        credits.Btns = new[] { creditsPanel };

        RateManager rater = B.Comp<RateManager>("RateManager", ui);
        rater.BtnRate = rateUs;
        rater.BlackAlpha = B.Fade("RateAlpha", ui);
        rater.Panel_Enjoy = B.Panel("EnjoyPanel", ui);
        B.Text("EnjoyText", rater.Panel_Enjoy, "Enjoying the game?");
        B.OnClick(rateUs, rater, "TweenEnjoy_In");
        B.OnClick(B.Button("Btn_Yes", rater.Panel_Enjoy), rater, "TweenRate_In");
        B.OnClick(B.Button("Btn_No", rater.Panel_Enjoy), rater, "Tween_Out");
        rater.Panel_Rate = B.Panel("RatePanel", ui);
        B.Text("RateText", rater.Panel_Rate, "Please rate us!");
        B.OnClick(B.OnClick(B.Button("Btn_RateNow", rater.Panel_Rate), rater, "BtnAct_Rate"), rater, "Tween_Out");
        B.OnClick(B.Button("Btn_Later", rater.Panel_Rate), rater, "Tween_Out");

        // Upgrade screens. The character switch (survival) is shared by both.
        UpgradeManager um = B.Comp<UpgradeManager>("UpgradeManager", managers);
        um.Players = new[] { spider.Root, superMan.Root };
        um.Btn_SelectSpiderMan = B.OnClick(B.Button("Btn_SelectSpiderMan", ui, false), um, "SelectSpiderMan");
        um.Btn_SelectSuperMan = B.OnClick(B.Button("Btn_SelectSuperMan", ui, false), um, "SelectSuperMan");
        um.Btn_Selector = B.Image("Btn_Selector", um.Btn_SelectSuperMan).gameObject;
        um.Panel_UpgradesM = new GameObject[0];
        um.Panel_UpgradesM2 = new GameObject[0];
        um.Btn_UpgradeTypesM = new GameObject[0];
        um.Btn_UpgradeTypesM2 = new GameObject[0];
        um.BtnSprites = B.Sprites("UpgradeTab", 2);
        // Videos still to watch per item: jackets 1 (worn) and 2 (share) need none; stats by level; cosmetics after the first.
        um.UnlockVideoCount_JacketM = um.UnlockVideoCount_JacketM2 = "003333";
        um.UnlockVideoCount_StaminaM = um.UnlockVideoCount_StaminaM2 = "12345";
        um.UnlockVideoCount_PunchvalSpider = um.UnlockVideoCount_PunchvalSuperMan = "12345";
        um.UnlockVideoCount_HealthUpSpider = um.UnlockVideoCount_HealthUpSuperMan = "12345";
        um.UnlockVideoCount_HairM = um.UnlockVideoCount_GloveM = um.UnlockVideoCount_TattooM = um.UnlockVideoCount_ShoeM = "03333";
        um.UnlockVideoCount_HairM2 = um.UnlockVideoCount_GloveM2 = um.UnlockVideoCount_TattooM2 = um.UnlockVideoCount_ShoeM2 = "03333";

        Tween_UpgradeM upM = B.Comp<Tween_UpgradeM>("Tween_UpgradeM", ui);
        upM.BG = B.Fade("UpgradeBG_SuperMan", ui);
        upM.Player = superMan.Root;
        GameObject sm = B.Panel("UpgradeSuperMan", ui);
        upM.Btns = new[] { sm };
        GameObject smFight = B.Button("Btn_Fight", sm);
        B.OnClick(B.Button("Btn_Back", sm), upM, "Tween_Out");
        GameObject smUnlock = B.Button("Btn_UnlockAllSuperManUpgrades", sm);
        SuperManUpgrades(sm, superMan, um);

        Tween_UpgradeM2 upM2 = B.Comp<Tween_UpgradeM2>("Tween_UpgradeM2", ui);
        upM2.BG = B.Fade("UpgradeBG_Spider", ui);
        upM2.Player = spider.Root;
        GameObject sp = B.Panel("UpgradeSpider", ui);
        upM2.Btns = new[] { sp };
        GameObject spFight = B.Button("Btn_Fight", sp);
        B.OnClick(B.Button("Btn_Back", sp), upM2, "Tween_Out");
        GameObject spUnlock = B.Button("Btn_UnlockAllSpiderUpgrades", sp);
        SpiderUpgrades(sp, spider, um);

        // Managers.
        MenuManager mm = B.Comp<MenuManager>("MenuManager", managers);
        // The buttons wired to the managers (Play, the modes and the Backs to several calls).
        B.OnClick(B.OnClick(B.OnClick(menu.Btn_Play, mm, "CheckForTutorial"), menu, "Tween_Out"), mode, "Tween_In");
        B.OnClick(B.OnClick(B.OnClick(modeBtns[0], mm, "Check_GameMode", 0), mode, "Tween_Out"), select, "Tween_In");
        B.OnClick(B.OnClick(B.OnClick(modeBtns[1], mm, "Check_GameMode", 1), mode, "Tween_Out"), ls, "BtnAct_SurvivalMode");
        B.OnClick(B.OnClick(B.OnClick(modeBtns[2], mm, "Check_GameMode", 2), mode, "Tween_Out"), ls, "BtnAct_TimerAttackMode");
        B.OnClick(B.OnClick(modeBtns[3], mode, "Tween_Out"), menu, "Tween_In2");
        B.OnClick(B.OnClick(levelsBack, select, "Tween_Out"), mode, "Tween_In");
        B.OnClick(menu.Btns[0], set, "Tween_In");
        B.OnClick(menu.Btns[1], store, "Tween_In");
        foreach (GameObject b in menuOnClick) B.OnClick(b, mm, "OnBtnClick", b.name);
        B.OnClick(promo, mm, "OnBtnClick", promo.name);
        B.OnClick(discountBtns[1], mm, "OnBtnClick", discountBtns[1].name);
        foreach (GameObject t in ls.LevelsObjs) B.OnClick(t.GetComponent<LevelDetails>().Btn_Skip, mm, "VideoSucces_UnlockLevel");
        B.OnClick(smFight, mm, "LoadGame");
        B.OnClick(spFight, mm, "LoadGame");
        B.OnClick(gotoStore, store, "Tween_In");
        mm.Text_TotalCash = new[] { coins, storeCoins, packsCoins };
        mm.Texts_InApp = prices;
        mm.Btn_Rate = rate;
        mm.SignInImage = signIn.GetComponent<Image>();
        mm.Text_GPSign = gpSign;
        mm.GPSignSprites = B.Sprites("GPSign", 2);
        mm.SocialButtons = new GameObject[0];
        mm.Text_Discount = discountText;
        mm.Text_PriceDiscount = discountPrice;

        InAppChecker iap = B.Comp<InAppChecker>("InAppChecker", managers);
        iap.Btn_UnlockAllLevels = new[] { items[0], levelsUnlock };
        iap.Btn_UnlockAllJackssUpgrade = new[] { items[1], spUnlock };
        iap.Btn_UnlockAllRandysUpgrade = new[] { items[2], smUnlock };
        iap.Btn_UnlockAllUpgrades = new[] { items[3] };
        iap.Btn_UnlockAllLevelsUpgrades = items[4];
        iap.Btn_Bundle1 = new GameObject[0];
        iap.Btn_Bundle2 = new GameObject[0];
        iap.Btn_Bundle3 = new GameObject[0];
        iap.Btn_Bundle4 = new GameObject[0];
        iap.Btn_Bundle5 = new GameObject[0];
        iap.Btn_Bundle6 = new GameObject[0];
        foreach (GameObject b in items.Concat(packItems).Concat(new[] { storeVideo, discountBtns[0], smUnlock, spUnlock }))
            B.OnClick(b, iap, "OnBtnClick", b.name);
        B.OnClick(levelsUnlock, iap, "OnBtnClick", "Btn_UnlckLevels");
    }

    static void SuperManUpgrades(GameObject panel, Model m, UpgradeManager um)
    {
        Upgrade_JacketM jacket = B.Comp<Upgrade_JacketM>("Jacket", panel);
        jacket.mg_SuperMan = m.Body;
        jacket.Upgrades_Jackets = Previews(jacket, 6);
        jacket.SuperMan_JacketMat = B.Materials("SuperManJacket", 6);
        jacket.Price_JacketsM = Prices(500);
        jacket.JacketsNamesM = (string[])JacketNames.Clone();
        jacket.Upgrade_JacketObjM = new GameObject[0];
        Fill(jacket);

        Component stamina = Stat(typeof(Upgrade_StaminaM), "Stamina", panel, 200);
        Component punch = Stat(typeof(Upgrade_PunchvalSuperMan), "Punch", panel, 300);
        Component healthUp = Stat(typeof(Upgrade_HealthCharSuperMan), "HealthUp", panel, 250);

        Upgrade_HealthvalSuperMan health = B.Comp<Upgrade_HealthvalSuperMan>("Health", panel);
        health.mi_HealthPrice = 500;
        Fill(health);
        Upgrade_ShieldvalSuperMan shield = B.Comp<Upgrade_ShieldvalSuperMan>("Shield", panel);
        shield.mi_ShieldPrice = 500;
        Fill(shield);

        // Legacy cosmetics: their buttons wait for their tab (UpgradeManager.BtnAct_Upgrades).
        Upgrade_HairBandM hair = B.Comp<Upgrade_HairBandM>("HairBand", panel);
        hair.Upgrades_Bands = Previews(hair, 5);
        hair.Price_HairBandM = Prices(100);
        hair.HairNamesM = Names("Hair");
        hair.HairBandObjM = m.Hair;
        hair.Upgrade_BandsMatM = B.Materials("SuperManHair", 6);
        Fill(hair, true);
        Upgrade_GlovesM gloves = B.Comp<Upgrade_GlovesM>("Gloves", panel);
        gloves.Upgrades_Gloves = Previews(gloves, 5);
        gloves.Price_GlovesM = Prices(100);
        gloves.GlovesNamesM = Names("Gloves");
        gloves.GloveBaseObjM = m.GloveBase;
        gloves.Upgrade_GloveObjM = m.Gloves;
        Fill(gloves, true);
        Upgrade_ShoeM shoe = B.Comp<Upgrade_ShoeM>("Shoe", panel);
        shoe.Upgrades_Shoes = Previews(shoe, 5);
        shoe.Price_ShoesM = Prices(100);
        shoe.ShoesNamesM = Names("Shoes");
        shoe.ShoeBaseObjM = m.ShoeBase;
        shoe.Upgrade_ShoebjM = m.Shoes;
        Fill(shoe, true);
        Upgrade_TattooM tattoo = B.Comp<Upgrade_TattooM>("Tattoo", panel);
        tattoo.Upgrades_Tattos = Previews(tattoo, 5);
        tattoo.Price_TattoosM = Prices(100);
        tattoo.TattosNamesM = Names("Tattoo");
        tattoo.TattoBaseObjM = m.Tattoo;
        tattoo.Upgrade_TattoObjM = B.Materials("SuperManTattoo", 6);
        Fill(tattoo, true);
        Tabs(panel, um, SuperManTabs, new Component[] { hair, jacket, tattoo, gloves, shoe, stamina, punch, health, shield, healthUp });
    }

    static void SpiderUpgrades(GameObject panel, Model m, UpgradeManager um)
    {
        Upgrade_JacketM2 jacket = B.Comp<Upgrade_JacketM2>("Jacket", panel);
        jacket.mg_SpiderMan = m.Body;
        jacket.JacketBaseObjM = m.JacketBase;
        jacket.Upgrades_Jackets = Previews(jacket, 6);
        jacket.Spider_JacketMat = B.Materials("SpiderJacket", 6);
        jacket.Price_JacketsM = Prices(500);
        jacket.JacketsNamesM = (string[])JacketNames.Clone();
        jacket.Upgrade_JacketObjM = new GameObject[0];
        Fill(jacket);

        Component stamina = Stat(typeof(Upgrade_StaminaM2), "Stamina", panel, 200);
        Component punch = Stat(typeof(Upgrade_PunchvalSpider), "Punch", panel, 300);
        Component healthUp = Stat(typeof(Upgrade_HealthCharSPider), "HealthUp", panel, 250);

        Upgrade_HealthvalSpider health = B.Comp<Upgrade_HealthvalSpider>("Health", panel);
        health.mi_HealthPrice = 500;
        Fill(health);
        Upgrade_ShieldvalSpider shield = B.Comp<Upgrade_ShieldvalSpider>("Shield", panel);
        shield.mi_ShieldPrice = 500;
        Fill(shield);

        Upgrade_HairBandM2 hair = B.Comp<Upgrade_HairBandM2>("HairBand", panel);
        hair.Upgrades_Bands = Previews(hair, 5);
        hair.Price_HairBandM = Prices(100);
        hair.HairNamesM = Names("Hair");
        hair.HairBandObjM = m.Hair;
        hair.Upgrade_BandsMatM = m.Hairs;
        Fill(hair, true);
        Upgrade_GlovesM2 gloves = B.Comp<Upgrade_GlovesM2>("Gloves", panel);
        gloves.Upgrades_Gloves = Previews(gloves, 5);
        gloves.Price_GlovesM = Prices(100);
        gloves.GlovesNamesM = Names("Gloves");
        gloves.GloveBaseObjM = m.GloveBase;
        gloves.Upgrade_GloveObjM = m.Gloves;
        Fill(gloves, true);
        Upgrade_ShoeM2 shoe = B.Comp<Upgrade_ShoeM2>("Shoe", panel);
        shoe.Upgrades_Shoes = Previews(shoe, 5);
        shoe.Price_ShoesM = Prices(100);
        shoe.ShoesNamesM = Names("Shoes");
        shoe.ShoeBaseObjM = m.ShoeBase;
        shoe.Upgrade_ShoebjM = m.Shoes;
        Fill(shoe, true);
        Upgrade_TattooM2 tattoo = B.Comp<Upgrade_TattooM2>("Tattoo", panel);
        tattoo.Upgrades_Tattos = Previews(tattoo, 5);
        tattoo.Price_TattoosM = Prices(100);
        tattoo.TattosNamesM = Names("Tattoo");
        tattoo.TattoBaseObjM = m.Tattoo;
        tattoo.Upgrade_TattoObjM = B.Materials("SpiderTattoo", 6);
        Fill(tattoo, true);
        Tabs(panel, um, SpiderTabs, new Component[] { hair, jacket, tattoo, gloves, shoe, stamina, punch, health, shield, healthUp });
    }

    /// <summary>A model with an Animator (IdleBlend drives its float) and its switchable parts.</summary>
    static Model MakeModel(string name, GameObject parent)
    {
        var m = new Model { Root = B.Obj(name, parent) };
        m.Root.transform.localPosition = new Vector3(0, -5.47f, 0);
        m.Root.AddComponent<Animator>();
        m.Root.AddComponent<IdleBlend>();
        m.Body = Skin("Body", m.Root);
        m.Hair = Skin("Hair", m.Root);
        m.Tattoo = Skin("Tattoo", m.Root);
        m.JacketBase = B.Obj("JacketBase", m.Root);
        m.GloveBase = B.Obj("GloveBase", m.Root);
        m.ShoeBase = B.Obj("ShoeBase", m.Root);
        m.Hairs = B.Objs("Hair", m.Root, 6);
        m.Gloves = B.Objs("Gloves", m.Root, 6);
        m.Shoes = B.Objs("Shoes", m.Root, 6);
        return m;
    }

    static GameObject Skin(string name, GameObject parent)
    {
        SkinnedMeshRenderer r = B.Comp<SkinnedMeshRenderer>(name, parent);
        r.material = B.Material(parent.name + name);
        return r.gameObject;
    }

    /// <summary>A background switched on by its tween, whose BGFade cycles four pictures.</summary>
    static GameObject FadingBG(string name, GameObject parent)
    {
        GameObject bg = B.Image(name, parent, false).gameObject;
        BGFade fade = bg.AddComponent<BGFade>();
        fade.BG = bg;
        fade.BGSpirites = B.Sprites(name, 4);
        return bg;
    }

    /// <summary>A level tile; LevelSet moves 995 to the left per page of five.</summary>
    static GameObject Tile(int n, GameObject levelSet)
    {
        GameObject t = B.Button("Level " + n, levelSet);
        t.transform.localPosition = new Vector3(995 * ((n - 1) / 5) + 180 * ((n - 1) % 5 - 2), 0, 0);
        LevelDetails d = t.AddComponent<LevelDetails>();
        B.OnClick(t, d, "BtnAct_Level");
        d.LevelNo = n;
        d.Text_LevelNo = B.Text("Text_Level" + n, t);
        d.Stars = B.Many(3, i => B.Image("Star" + (i + 1), t).gameObject);
        d.LevelIcon = B.Image("Icon", t).gameObject;
        d.LockIcon = B.Image("Lock", t).gameObject;
        d.Btn_Skip = B.Button("Btn_SkipLevel", t);
        return t;
    }

    /// <summary>Item pictures of an upgrade screen, scaled in one at a time as the player pages.</summary>
    static GameObject[] Previews(Component c, int count)
    {
        return B.Many(count, i => Zero(B.Image(c.name + ".Item" + (i + 1), c.gameObject).gameObject));
    }

    /// <summary>Gives every unset GameObject, Text and Image field of an upgrade screen a child named
    /// Screen.Field: a button for a Btn_* field, wired to the screen's handler (switched off when hidden,
    /// to wait for its tab), an image otherwise; a price or video-count text sits under its button.</summary>
    static void Fill(Component c, bool hidden = false)
    {
        FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null).ToArray();
        foreach (FieldInfo f in fields.Where(f => f.FieldType == typeof(GameObject) && f.Name.StartsWith("Btn_")))
        {
            GameObject b = B.Button(c.name + "." + f.Name, c.gameObject, !hidden);
            string[] h = f.Name.Contains("Equiped") ? null : Handlers.FirstOrDefault(x => f.Name.Contains(x[0]));
            MethodInfo m = h == null ? null : c.GetType().GetMethods().FirstOrDefault(x => x.Name.StartsWith(h[1]) && x.DeclaringType == c.GetType());
            if (m != null) B.OnClick(b, c, m.Name);
            f.SetValue(c, b);
        }
        foreach (FieldInfo f in fields)
        {
            string name = c.name + "." + f.Name, under = f.Name.Contains("Price") ? "Buy" : f.Name.Contains("Video") ? "Video" : null;
            FieldInfo button = under == null ? null : fields.FirstOrDefault(x => x.Name.StartsWith("Btn_") && x.Name.Contains(under));
            GameObject parent = button == null ? c.gameObject : (GameObject)button.GetValue(c);
            if (f.FieldType == typeof(Text)) f.SetValue(c, B.Text(name, parent));
            else if (f.FieldType == typeof(Image)) f.SetValue(c, B.Image(name, c.gameObject));
            else if (f.FieldType == typeof(GameObject) && !f.Name.StartsWith("Btn_")) f.SetValue(c, B.Image(name, c.gameObject).gameObject);
        }
    }

    /// <summary>A tab button per part of an upgrade screen, wired to UpgradeManager.BtnAct_Upgrades; a cosmetic
    /// part's tab also switches its next and prev buttons on.</summary>
    static void Tabs(GameObject panel, UpgradeManager um, string[] cases, Component[] parts)
    {
        for (int i = 0; i < cases.Length; i++)
        {
            GameObject tab = B.OnClick(B.Button("Tab_" + cases[i], panel), um, "BtnAct_Upgrades", cases[i]);
            foreach (FieldInfo f in parts[i].GetType().GetFields().Where(f => f.Name.StartsWith("Btn_Next") || f.Name.StartsWith("Btn_Prev")))
                if (!((GameObject)f.GetValue(parts[i])).activeSelf) B.OnClick(tab, (GameObject)f.GetValue(parts[i]), "SetActive", true);
        }
    }

    /// <summary>A stat screen (stamina, punch, health-up): 5 levels priced by step, each +5 %, bars
    /// 2/12 .. 12/12, its texts and buttons filled, "Full" hidden.</summary>
    static Component Stat(System.Type type, string name, GameObject panel, int step)
    {
        Component c = B.Obj(name, panel).AddComponent(type);
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.Name.StartsWith("Total")) f.SetValue(c, 5);
            else if (f.Name.StartsWith("Prices_")) f.SetValue(c, Prices(step));
            else if (f.Name == "mi_Increaseval") f.SetValue(c, Prices(5));
            else if (f.Name == "BarUpgradeValues") f.SetValue(c, Bars());
        }
        Fill(c);
        ((GameObject)type.GetField("Btn_PowerFull").GetValue(c)).SetActive(false);
        return c;
    }

    static int[] Prices(int step) { return B.Many(5, i => step * (i + 1)); }
    static string[] Names(string kind) { return B.Many(5, i => kind + " " + (i + 1)); }
    /// <summary>Bar fill per level 0..5, matching the "2/12" .. "12/12" labels.</summary>
    static float[] Bars() { return B.Many(6, i => (i + 1) * 2 / 12f); }

    static GameObject Zero(GameObject go)
    {
        go.transform.localScale = Vector3.zero;
        return go;
    }
}
