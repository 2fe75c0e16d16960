/*
 * Builds the Menu scene as its scene file would: the menu managers; the main menu, mode select and
 * level select (30 tiles); the upgrade screens of SuperMan and Spider, with the legacy cosmetics, and
 * the unreachable Lara screen; the store, the coin packs, settings, credits, rate and the popups; the
 * menu character models. Every Tween_* sits on an active object and what it shows starts hidden: a
 * panel at scale 0, a fade or a background switched off. Art is blank placeholders; prices are plain
 * increasing numbers.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class MenuScene
{
    static readonly string[] JacketNames = { "Classic", "Street", "Storm", "Blaze", "Shadow", "Titan" };
    /// <summary>InAppChecker.OnBtnClick names, in product order (0-4 unlocks, 5-10 coin packs).</summary>
    static readonly string[] Products = { "Btn_UnlckLevels", "Btn_UnlockAllSpiderUpgrades", "Btn_UnlockAllSuperManUpgrades",
        "Btn_UnlockAllUpgrades", "Btn_UnlockAllLevelsUpgrades", "Btn_Pack1", "Btn_Pack2", "Btn_Pack3", "Btn_Pack4", "Btn_Pack5", "Btn_Pack6" };
    /// <summary>Lara's upgrade tabs, in UpgradeManager.Check_UpgradeTypeF order.</summary>
    static readonly string[] LaraTabs = { "Hair", "Jacket", "Tattoo", "Gloves", "Shoe", "Stamina" };

    /// <summary>A menu fighter model and the parts the upgrade screens recolour or switch.</summary>
    class Model
    {
        public GameObject Root, Body, Hair, Tattoo, Tattoo2, JacketBase, GloveBase, ShoeBase, ShoeBase2;
        public GameObject[] Hairs, Jackets, Gloves, Shoes;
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

        Model spider = MakeModel("SpiderModel", models, 0f), superMan = MakeModel("SuperManModel", models, 0f);
        Model lara = MakeModel("LaraModel", models, -100f);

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
        ls.Btn_NextLS = B.Button("Btn_NextLS", levels);
        ls.Btn_PrevLS = B.Button("Btn_PrevLS", levels);
        B.Button("Btn_SkipLevel", levels);
        GameObject levelsBack = B.Button("Btn_Back", levels);
        GameObject levelsUnlock = B.Button("Btn_UnlockAllLevels", levels);

        // Popups.
        Tween_Welcome welcome = B.Comp<Tween_Welcome>("Tween_Welcome", ui);
        welcome.BlackAlpha = B.Fade("WelcomeAlpha", ui);
        welcome.Panel = B.Panel("WelcomePopup", ui);
        B.Text("WelcomeText", welcome.Panel, "Welcome! Collect your reward of 500 Cash.");
        B.Button("Btn_Collect", welcome.Panel);

        Tween_DailyBonus daily = B.Comp<Tween_DailyBonus>("Tween_DailyBonus", ui);
        daily.BlackAlpha = B.Fade("DailyBonusAlpha", ui);
        daily.BlackAlpha.GetComponent<Image>().color = new Color(0, 0, 0, 0.95f);
        GameObject dailyPanel = B.Panel("DailyBonusPopup", ui);
        B.Text("DailyBonusText", dailyPanel, "Daily Bonus! Come back every day for more Cash.");
        B.Button("Btn_Claim", dailyPanel);
        daily.Btns = new[] { dailyPanel };
        B.Comp<DailyBonusManager>("DailyBonusManager", managers);

        Tween_DiscountPopup discount = B.Comp<Tween_DiscountPopup>("Tween_DiscountPopup", ui);
        discount.BlackAlpha = B.Fade("DiscountAlpha", ui);
        discount.Panel = B.Panel("DiscountPopup", ui);
        Text discountText = B.Text("Text_Discount", discount.Panel), discountPrice = B.Text("Text_PriceDiscount", discount.Panel);
        B.Button("Btn_Discount", discount.Panel);
        B.Button("Btn_CancelDiscount", discount.Panel);

        Tween_GotoCoins gotoCoins = B.Comp<Tween_GotoCoins>("Tween_GotoCoins", ui);
        gotoCoins.BlackAlpha = B.Fade("GetCoinsAlpha", ui);
        GameObject getCoins = B.Panel("GetCoinsPopup", ui);
        B.Text("GetCoinsText", getCoins, "Not enough Cash! Get more in the store.");
        B.Button("Btn_GotoStore", getCoins);
        B.Button("Btn_Close", getCoins);
        gotoCoins.Btns = new[] { getCoins };

        Tween_UnlckUpgrade unlocked = B.Comp<Tween_UnlckUpgrade>("Tween_UnlckUpgrade", ui);
        unlocked.BlackAlpha = B.Fade("UnlockedAlpha", ui);
        unlocked.Panel = B.Panel("UnlockedPopup", ui);
        B.Text("UnlockedText", unlocked.Panel, "Upgrade unlocked!");
        B.Button("Btn_OK", unlocked.Panel);

        // Store: unlock-all and coin pack buttons with their price labels, paged by Next/Prev.
        Tween_Store store = B.Comp<Tween_Store>("Tween_Store", ui);
        GameObject storePanel = B.Panel("Store", ui);
        store.Btns = new[] { storePanel };
        store.StoreObj = B.Obj("StoreItems", storePanel);
        store.Btn_NextStore = B.Button("Btn_NextStore", storePanel);
        store.Btn_PrevStore = B.Button("Btn_PrevStore", storePanel);
        GameObject[] items = B.Many(Products.Length, i => B.Button(Products[i], store.StoreObj));
        Text[] prices = new Text[12];
        for (int i = 0; i < items.Length; i++) prices[i] = B.Text(Products[i].Substring(4) + "Price", items[i]);
        prices[11] = discountPrice;
        B.Button("Btn_WatchVideo", store.StoreObj);
        B.Button("Btn_Back", storePanel);
        Text storeCoins = B.Text("StoreCoins", storePanel);

        // The older coin-pack pages: their root switches itself off on wake and the store button switches it on again.
        PacksManager packs = B.Comp<PacksManager>("PacksManager", ui);
        GameObject pr = packs.gameObject;
        packs.AlphaBG = B.Fade("PacksAlpha", pr);
        packs.Btn_Pack = Zero(B.Button("Btn_PackTab", pr));
        packs.Btn_Free = Zero(B.Button("Btn_FreeTab", pr));
        packs.Btn_Bundles = Zero(B.Button("Btn_BundlesTab", pr));
        packs.Btn_Back = Zero(B.Button("Btn_Back", pr));
        packs.SGrey = B.Sprite("TabGrey");
        packs.SRed = B.Sprite("TabRed");
        packs.PackPage = B.Panel("CoinPacks", pr);
        packs.PacksObj = B.Obj("PacksItems", packs.PackPage);
        packs.Btn_NextPack = B.Button("Btn_NextPack", packs.PackPage);
        packs.Btn_PrevPack = B.Button("Btn_PrevPack", packs.PackPage);
        packs.FreePage = B.Panel("FreeCash", pr);
        packs.FreesObj = B.Obj("FreeItems", packs.FreePage);
        packs.Btn_NextFree = B.Button("Btn_NextFree", packs.FreePage);
        packs.Btn_PrevFree = B.Button("Btn_PrevFree", packs.FreePage);
        packs.BundlePage = B.Panel("Bundles", pr);
        packs.BundleObj = B.Obj("BundleItems", packs.BundlePage);
        packs.Btn_NextBundle = B.Button("Btn_NextBundle", packs.BundlePage);
        packs.Btn_PrevBundle = B.Button("Btn_PrevBundle", packs.BundlePage);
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
        B.Button("Btn_PromoCode", settings);
        GameObject rateUs = B.Button("Btn_RateUs", settings);
        B.Button("Btn_Credits", settings);
        B.Button("Btn_Back", settings);
        set.Btns = new[] { settings };

        Tween_Credits credits = B.Comp<Tween_Credits>("Tween_Credits", ui);
        GameObject creditsPanel = B.Panel("Credits", ui);
        B.Text("CreditsText", creditsPanel, "Thanks for playing!");
        B.Button("Btn_Back", creditsPanel);
        credits.Btns = new[] { creditsPanel };

        RateManager rater = B.Comp<RateManager>("RateManager", ui);
        rater.BtnRate = rateUs;
        rater.BlackAlpha = B.Fade("RateAlpha", ui);
        rater.Panel_Enjoy = B.Panel("EnjoyPanel", ui);
        B.Text("EnjoyText", rater.Panel_Enjoy, "Enjoying the game?");
        B.Button("Btn_Yes", rater.Panel_Enjoy);
        B.Button("Btn_No", rater.Panel_Enjoy);
        rater.Panel_Rate = B.Panel("RatePanel", ui);
        B.Text("RateText", rater.Panel_Rate, "Please rate us!");
        B.Button("Btn_RateNow", rater.Panel_Rate);
        B.Button("Btn_Later", rater.Panel_Rate);

        // Upgrade screens. The character switch (survival) is shared by both.
        UpgradeManager um = B.Comp<UpgradeManager>("UpgradeManager", managers);
        um.Players = new[] { spider.Root, superMan.Root };
        um.Btn_SelectSpiderMan = B.Button("Btn_SelectSpiderMan", ui, false);
        um.Btn_SelectSuperMan = B.Button("Btn_SelectSuperMan", ui, false);
        um.Btn_Selector = B.Image("Btn_Selector", um.Btn_SelectSuperMan).gameObject;
        um.Panel_UpgradesM = new GameObject[0];
        um.Panel_UpgradesM2 = new GameObject[0];
        um.Btn_UpgradeTypesM = new GameObject[0];
        um.Btn_UpgradeTypesM2 = new GameObject[0];
        um.BtnSprites = B.Sprites("UpgradeTab", 2);
        // Videos still to watch per item: jackets 1 (worn) and 2 (share) need none; stats by level; cosmetics after the first.
        um.UnlockVideoCount_JacketM = um.UnlockVideoCount_JacketM2 = "003333";
        um.UnlockVideoCount_StaminaM = um.UnlockVideoCount_StaminaM2 = um.UnlockVideoCount_StaminaF = "12345";
        um.UnlockVideoCount_PunchvalSpider = um.UnlockVideoCount_PunchvalSuperMan = "12345";
        um.UnlockVideoCount_HealthUpSpider = um.UnlockVideoCount_HealthUpSuperMan = "12345";
        um.UnlockVideoCount_HairM = um.UnlockVideoCount_GloveM = um.UnlockVideoCount_TattooM = um.UnlockVideoCount_ShoeM = "03333";
        um.UnlockVideoCount_HairM2 = um.UnlockVideoCount_GloveM2 = um.UnlockVideoCount_TattooM2 = um.UnlockVideoCount_ShoeM2 = "03333";
        um.UnlockVideoCount_HairF = um.UnlockVideoCount_GloveF = um.UnlockVideoCount_JacketF = um.UnlockVideoCount_TattooF = um.UnlockVideoCount_ShoeF = "03333";

        Tween_UpgradeM upM = B.Comp<Tween_UpgradeM>("Tween_UpgradeM", ui);
        upM.BG = B.Fade("UpgradeBG_SuperMan", ui);
        upM.Player = superMan.Root;
        GameObject sm = B.Panel("UpgradeSuperMan", ui);
        upM.Btns = new[] { sm };
        B.Button("Btn_Fight", sm);
        B.Button("Btn_Back", sm);
        GameObject smUnlock = B.Button("Btn_UnlockAllSuperManUpgrades", sm);
        SuperManUpgrades(sm, superMan);

        Tween_UpgradeM2 upM2 = B.Comp<Tween_UpgradeM2>("Tween_UpgradeM2", ui);
        upM2.BG = B.Fade("UpgradeBG_Spider", ui);
        upM2.Player = spider.Root;
        GameObject sp = B.Panel("UpgradeSpider", ui);
        upM2.Btns = new[] { sp };
        B.Button("Btn_Fight", sp);
        B.Button("Btn_Back", sp);
        GameObject spUnlock = B.Button("Btn_UnlockAllSpiderUpgrades", sp);
        SpiderUpgrades(sp, spider);

        Tween_UpgradeF upF = B.Comp<Tween_UpgradeF>("Tween_UpgradeF", ui);
        upF.Player = lara.Root;
        GameObject lp = B.Panel("UpgradeLara", ui);
        upF.Btns = new[] { lp };
        B.Button("Btn_Back", lp);
        um.Panel_UpgradesF = B.Many(LaraTabs.Length, i => B.Panel("Lara" + LaraTabs[i], lp));
        um.Btn_UpgradeTypesF = B.Many(LaraTabs.Length, i => B.Button("Btn_Lara" + LaraTabs[i], lp));
        LaraUpgrades(um.Panel_UpgradesF, lara);

        // Managers.
        MenuManager mm = B.Comp<MenuManager>("MenuManager", managers);
        // The buttons whose click is wired to several calls.
        B.OnClick(B.OnClick(B.OnClick(menu.Btn_Play, mm, "CheckForTutorial"), menu, "Tween_Out"), mode, "Tween_In");
        B.OnClick(B.OnClick(B.OnClick(modeBtns[0], mm, "Check_GameMode", 0), mode, "Tween_Out"), select, "Tween_In");
        B.OnClick(B.OnClick(B.OnClick(modeBtns[1], mm, "Check_GameMode", 1), mode, "Tween_Out"), ls, "BtnAct_SurvivalMode");
        B.OnClick(B.OnClick(B.OnClick(modeBtns[2], mm, "Check_GameMode", 2), mode, "Tween_Out"), ls, "BtnAct_TimerAttackMode");
        B.OnClick(B.OnClick(modeBtns[3], mode, "Tween_Out"), menu, "Tween_In2");
        B.OnClick(B.OnClick(levelsBack, select, "Tween_Out"), mode, "Tween_In");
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
    }

    static void SuperManUpgrades(GameObject panel, Model m)
    {
        Upgrade_JacketM jacket = B.Comp<Upgrade_JacketM>("Jacket", panel);
        jacket.mg_SuperMan = m.Body;
        jacket.Upgrades_Jackets = Previews(jacket, 6);
        jacket.SuperMan_JacketMat = B.Materials("SuperManJacket", 6);
        jacket.Price_JacketsM = Prices(500);
        jacket.JacketsNamesM = (string[])JacketNames.Clone();
        jacket.Upgrade_JacketObjM = new GameObject[0];
        Fill(jacket);

        Stat(typeof(Upgrade_StaminaM), "Stamina", panel, 200);
        Stat(typeof(Upgrade_PunchvalSuperMan), "Punch", panel, 300);
        Stat(typeof(Upgrade_HealthCharSuperMan), "HealthUp", panel, 250);

        Upgrade_HealthvalSuperMan health = B.Comp<Upgrade_HealthvalSuperMan>("Health", panel);
        health.mi_HealthPrice = 500;
        Fill(health);
        Upgrade_ShieldvalSuperMan shield = B.Comp<Upgrade_ShieldvalSuperMan>("Shield", panel);
        shield.mi_ShieldPrice = 500;
        Fill(shield);

        // Legacy cosmetics (reached only through UpgradeManager.BtnAct_Upgrades).
        Upgrade_HairBandM hair = B.Comp<Upgrade_HairBandM>("HairBand", panel);
        hair.Upgrades_Bands = Previews(hair, 5);
        hair.Price_HairBandM = Prices(100);
        hair.HairNamesM = Names("Hair");
        hair.HairBandObjM = m.Hair;
        hair.Upgrade_BandsMatM = B.Materials("SuperManHair", 6);
        Fill(hair);
        Upgrade_GlovesM gloves = B.Comp<Upgrade_GlovesM>("Gloves", panel);
        gloves.Upgrades_Gloves = Previews(gloves, 5);
        gloves.Price_GlovesM = Prices(100);
        gloves.GlovesNamesM = Names("Gloves");
        gloves.GloveBaseObjM = m.GloveBase;
        gloves.Upgrade_GloveObjM = m.Gloves;
        Fill(gloves);
        Upgrade_ShoeM shoe = B.Comp<Upgrade_ShoeM>("Shoe", panel);
        shoe.Upgrades_Shoes = Previews(shoe, 5);
        shoe.Price_ShoesM = Prices(100);
        shoe.ShoesNamesM = Names("Shoes");
        shoe.ShoeBaseObjM = m.ShoeBase;
        shoe.Upgrade_ShoebjM = m.Shoes;
        Fill(shoe);
        Upgrade_TattooM tattoo = B.Comp<Upgrade_TattooM>("Tattoo", panel);
        tattoo.Upgrades_Tattos = Previews(tattoo, 5);
        tattoo.Price_TattoosM = Prices(100);
        tattoo.TattosNamesM = Names("Tattoo");
        tattoo.TattoBaseObjM = m.Tattoo;
        tattoo.Upgrade_TattoObjM = B.Materials("SuperManTattoo", 6);
        Fill(tattoo);
    }

    static void SpiderUpgrades(GameObject panel, Model m)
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

        Stat(typeof(Upgrade_StaminaM2), "Stamina", panel, 200);
        Stat(typeof(Upgrade_PunchvalSpider), "Punch", panel, 300);
        Stat(typeof(Upgrade_HealthCharSPider), "HealthUp", panel, 250);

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
        Fill(hair);
        Upgrade_GlovesM2 gloves = B.Comp<Upgrade_GlovesM2>("Gloves", panel);
        gloves.Upgrades_Gloves = Previews(gloves, 5);
        gloves.Price_GlovesM = Prices(100);
        gloves.GlovesNamesM = Names("Gloves");
        gloves.GloveBaseObjM = m.GloveBase;
        gloves.Upgrade_GloveObjM = m.Gloves;
        Fill(gloves);
        Upgrade_ShoeM2 shoe = B.Comp<Upgrade_ShoeM2>("Shoe", panel);
        shoe.Upgrades_Shoes = Previews(shoe, 5);
        shoe.Price_ShoesM = Prices(100);
        shoe.ShoesNamesM = Names("Shoes");
        shoe.ShoeBaseObjM = m.ShoeBase;
        shoe.Upgrade_ShoebjM = m.Shoes;
        Fill(shoe);
        Upgrade_TattooM2 tattoo = B.Comp<Upgrade_TattooM2>("Tattoo", panel);
        tattoo.Upgrades_Tattos = Previews(tattoo, 5);
        tattoo.Price_TattoosM = Prices(100);
        tattoo.TattosNamesM = Names("Tattoo");
        tattoo.TattoBaseObjM = m.Tattoo;
        tattoo.Upgrade_TattoObjM = B.Materials("SpiderTattoo", 6);
        Fill(tattoo);
    }

    /// <summary>Lara's legacy screen (nothing opens it): one tab panel per upgrade, in LaraTabs order.</summary>
    static void LaraUpgrades(GameObject[] tabs, Model m)
    {
        Upgrade_HairBandF hair = B.Comp<Upgrade_HairBandF>("HairBand", tabs[0]);
        hair.Upgrades_Bands = Previews(hair, 5);
        hair.Price_HairBandM = Prices(100);
        hair.HairNamesM = Names("Hair");
        hair.HairBandObjM = m.Hair;
        hair.Upgrade_BandsMatM = m.Hairs;
        Fill(hair);
        Upgrade_JacketF jacket = B.Comp<Upgrade_JacketF>("Jacket", tabs[1]);
        jacket.Upgrades_Jackets = Previews(jacket, 5);
        jacket.Price_JacketsM = Prices(500);
        jacket.JacketsNamesM = Names("Jacket");
        jacket.JacketBaseObjM = m.JacketBase;
        jacket.Upgrade_JacketObjM = m.Jackets;
        Fill(jacket);
        Upgrade_TattooF tattoo = B.Comp<Upgrade_TattooF>("Tattoo", tabs[2]);
        tattoo.Upgrades_Tattos = Previews(tattoo, 5);
        tattoo.Price_TattoosM = Prices(100);
        tattoo.TattosNamesM = Names("Tattoo");
        tattoo.TattoBaseObjM = m.Tattoo;
        tattoo.TattoBaseObjM1 = m.Tattoo2;
        tattoo.Upgrade_TattoObjM = B.Materials("LaraTattoo", 6);
        Fill(tattoo);
        Upgrade_GlovesF gloves = B.Comp<Upgrade_GlovesF>("Gloves", tabs[3]);
        gloves.Upgrades_Gloves = Previews(gloves, 5);
        gloves.Price_GlovesM = Prices(100);
        gloves.GlovesNamesM = Names("Gloves");
        gloves.GloveBaseObjM = m.GloveBase;
        gloves.Upgrade_GloveObjM = m.Gloves;
        Fill(gloves);
        Upgrade_ShoeF shoe = B.Comp<Upgrade_ShoeF>("Shoe", tabs[4]);
        shoe.Upgrades_Shoes = Previews(shoe, 5);
        shoe.Price_ShoesM = Prices(100);
        shoe.ShoesNamesM = Names("Shoes");
        shoe.ShoeBaseObjM = m.ShoeBase;
        shoe.ShoeBaseObjM1 = m.ShoeBase2;
        shoe.Upgrade_ShoebjM = m.Shoes;
        Fill(shoe);
        Stat(typeof(Upgrade_StaminaF), "Stamina", tabs[5], 200);
    }

    /// <summary>A model with an Animator (IdleBlend drives its float) and its switchable parts.</summary>
    static Model MakeModel(string name, GameObject parent, float x)
    {
        var m = new Model { Root = B.Obj(name, parent) };
        m.Root.transform.localPosition = new Vector3(x, -5.47f, 0);
        m.Root.AddComponent<Animator>();
        m.Root.AddComponent<IdleBlend>();
        m.Body = Skin("Body", m.Root);
        m.Hair = Skin("Hair", m.Root);
        m.Tattoo = Skin("Tattoo", m.Root);
        m.Tattoo2 = Skin("Tattoo2", m.Root);
        m.JacketBase = B.Obj("JacketBase", m.Root);
        m.GloveBase = B.Obj("GloveBase", m.Root);
        m.ShoeBase = B.Obj("ShoeBase", m.Root);
        m.ShoeBase2 = B.Obj("ShoeBase2", m.Root);
        m.Hairs = B.Objs("Hair", m.Root, 6);
        m.Jackets = B.Objs("Jacket", m.Root, 6);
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
        d.LevelNo = n;
        d.Text_LevelNo = B.Text("Text_Level" + n, t);
        d.Stars = B.Many(3, i => B.Image("Star" + (i + 1), t).gameObject);
        d.LevelIcon = B.Image("Icon", t).gameObject;
        d.LockIcon = B.Image("Lock", t).gameObject;
        return t;
    }

    /// <summary>Item pictures of an upgrade screen, scaled in one at a time as the player pages.</summary>
    static GameObject[] Previews(Component c, int count)
    {
        return B.Many(count, i => Zero(B.Image(c.name + ".Item" + (i + 1), c.gameObject).gameObject));
    }

    /// <summary>Gives every unset Text, Image and GameObject field of an upgrade screen a child named
    /// Screen.Field: a button for a Btn_* field, an image otherwise.</summary>
    static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null) continue;
            string name = c.name + "." + f.Name;
            if (f.FieldType == typeof(Text)) f.SetValue(c, B.Text(name, c.gameObject));
            else if (f.FieldType == typeof(Image)) f.SetValue(c, B.Image(name, c.gameObject));
            else if (f.FieldType == typeof(GameObject))
                f.SetValue(c, f.Name.StartsWith("Btn_") ? B.Button(name, c.gameObject) : B.Image(name, c.gameObject).gameObject);
        }
    }

    /// <summary>A stat screen (stamina, punch, health-up): 5 levels priced by step, each +5 %, bars
    /// 2/12 .. 12/12, its texts and buttons filled, "Full" hidden.</summary>
    static void Stat(System.Type type, string name, GameObject panel, int step)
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
