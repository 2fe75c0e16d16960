/*
 * Base of AdsManager: holds the game's monetization settings (store products, rate and share
 * levels, texts and bonuses, promo code, discount popup, ad placements and delays, video network
 * order) and loads them from GameSettings.xml next to the program. Every field starts as a usable
 * empty value, so AdsManager works before the load and when the file is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

public class ReadXML : MonoBehaviour
{
    /// <summary>
    /// 0-4 the unlock-all products (levels, Spider, SuperMan, all upgrades, levels and upgrades),
    /// 5-10 coin packs 1-6, and last the discount pack.
    /// </summary>
    public ProductIdEntry[] productIds = new ProductIdEntry[0];
    public List<int> rateLevels = new List<int>();
    public List<int> shareLevels = new List<int>();
    public string rateMessage = string.Empty;
    public string shareMessage = string.Empty;
    public string discountDescription = string.Empty;
    public int isneeddiscpopup;
    public float levelCompleteAdDelay;
    public float levelFailAdDelay;

    protected int rateBonus;
    protected int shareBonus;
    protected int promoCoins;
    protected string promoSuccessCode = string.Empty;
    protected float adtoAdDelay;
    protected List<VideoType> videoAdsPreference = new List<VideoType>();
    /// <summary>
    /// ReachedPage numbers as text ("1" Menu … "4" LevelFail).
    /// </summary>
    protected List<string> admobPlacementsInfo = new List<string>();
    protected List<string> otherAdsPlacementsInfo = new List<string>();

    protected string moreGamesPackage = string.Empty;
    protected string currentPackageMoreGame = string.Empty;
    protected Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
    protected object moreGamesPopupTexture;
    /// <summary>
    /// PlayerPrefs key of the installed partner packages, joined by "#".
    /// </summary>
    protected const string DOWNLOADED_GAMES = "DownloadedGamesA";

    /// <summary>
    /// Reads the whole file at once; the coroutine form is kept for AdsManager.Start.
    /// </summary>
    protected IEnumerator LoadBaseXMLData()
    {
        string path = Path.Combine(AppContext.BaseDirectory, "GameSettings.xml");
        if (!File.Exists(path))
        {
            Debug.Log("Game settings not found: " + path);
            yield break;
        }
        XElement root = XDocument.Load(path).Root;

        List<ProductIdEntry> products = new List<ProductIdEntry>();
        XElement productList = root.Element("Products");
        if (productList != null)
        {
            foreach (XElement product in productList.Elements("Product"))
            {
                products.Add(new ProductIdEntry { id = (string)product.Attribute("id") ?? string.Empty });
            }
        }
        productIds = products.ToArray();

        rateLevels = IntList(root, "RateLevels");
        rateBonus = Int(root, "RateBonus");
        rateMessage = Value(root, "RateMessage");
        shareLevels = IntList(root, "ShareLevels");
        shareBonus = Int(root, "ShareBonus");
        shareMessage = Value(root, "ShareMessage");
        promoCoins = Int(root, "PromoCoins");
        promoSuccessCode = Value(root, "PromoSuccessCode");
        isneeddiscpopup = Int(root, "IsNeedDiscPopup");
        discountDescription = Value(root, "DiscountDescription");
        adtoAdDelay = Float(root, "AdToAdDelay");
        levelCompleteAdDelay = Float(root, "LevelCompleteAdDelay");
        levelFailAdDelay = Float(root, "LevelFailAdDelay");

        videoAdsPreference = new List<VideoType>();
        foreach (string name in Items(root, "VideoAdsPreference"))
        {
            VideoType type;
            if (Enum.TryParse(name, true, out type))
            {
                videoAdsPreference.Add(type);
            }
        }
        admobPlacementsInfo = Items(root, "AdmobPlacements");
        otherAdsPlacementsInfo = Items(root, "OtherAdsPlacements");
        moreGamesPackage = Value(root, "MoreGamesPackage");

        Debug.Log("Game settings loaded: " + productIds.Length + " products");
    }

    /// <summary>
    /// HandleMoreGamesDownload has already written DOWNLOADED_GAMES; PlayerPrefs keeps it.
    /// </summary>
    protected IEnumerator SaveMoreGameDetails()
    {
        Debug.Log("Downloaded games: " + PlayerPrefs.GetString(DOWNLOADED_GAMES));
        yield break;
    }

    static string Value(XElement root, string name)
    {
        XElement element = root.Element(name);
        return element == null ? string.Empty : element.Value.Trim();
    }

    static int Int(XElement root, string name)
    {
        int value;
        int.TryParse(Value(root, name), out value);
        return value;
    }

    static float Float(XElement root, string name)
    {
        float value;
        float.TryParse(Value(root, name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
        return value;
    }

    static List<string> Items(XElement root, string name)
    {
        List<string> items = new List<string>();
        foreach (string item in Value(root, name).Split(','))
        {
            if (item.Trim().Length > 0)
            {
                items.Add(item.Trim());
            }
        }
        return items;
    }

    static List<int> IntList(XElement root, string name)
    {
        List<int> items = new List<int>();
        foreach (string item in Items(root, name))
        {
            int value;
            if (int.TryParse(item, out value))
            {
                items.Add(value);
            }
        }
        return items;
    }
}
