/*
 * Declares the enums and the one constant shared by the game's ads, sign-in, reward and purchase
 * code. Members without explicit values are numbered from 0 in declaration order. Inserting or
 * reordering members therefore shifts the number of every later member wherever a value is stored
 * or converted to int.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum AlertType { None, Quit, Rate, Share};

public static class GPGSIds
{
	public const string acheivement_welcome = "ACHIEVEMENT_ID_PLACEHOLDER";
}

public enum OSNotificationPermission {
	NotDetermined,
	Authorized,
	Denied
}

/// <summary>
/// Passed to AdsManager's status calls to say which screen the player reached; Menu and InGame are
/// set at once, while LevelComplete and LevelFail are set after a delay.
/// </summary>
public enum ReachedPage {
	None,
	Menu,
	InGame,
	LevelComplete,
	LevelFail,
	Others
}

/// <summary>
/// The int overload of Call_RewardVideo maps 0 to 3 onto Coins through DoubleReward, so ShopVideo
/// is reachable only through the RewardType overload.
/// </summary>
public enum RewardType {
	None,
	Coins,
	Unlock,
	WatchToResume,
	DoubleReward,
	ShopVideo
}

public enum SignInEvent {
	None,
	LeaderBoard,
	Achievement
}

public enum SocialEnumType {
	Like, Subscribe, Follow, InstagramFollow
}

public enum Swipe {
	None,
	Left,
	Right,
	Up,
	Down
}

public enum Tap {
	None,
	TapOn
}

public enum Touchpad {
	None,
	Left,
	Right
}

public enum VideoType {
	None,
	Unity,
	Admob,
	Vungle
}

public enum eACHIEVEMENTS_STATE {
	Achievement_1,
	Achievement_2,
	Achievement_3,
	Achievement_4,
	Achievement_5,
	Achievement_6,
	Achievement_7,
	Achievement_8,
	Achievement_9,
	Achievement_10,
	Achievement_11,
	Achievement_12,
	Achievement_13,
	Achievement_14,
	Achievement_15,
	Achievement_16,
	Achievement_17,
	Achievement_18,
	Achievement_19,
	Achievement_20,
	Achievement_21,
	Achievement_22,
	Achievement_23,
	Achievement_24,
	Achievement_25
}

public enum eADS_STATE {
	None,
	Menu,
	GamePlay,
	LevelComplete,
	LevelFailed,
	StartAdLoading
}

public enum eBUTTON_CALL_STATE {
	None,
	SignIn,
	ShowLeaderboard,
	ShowAchievement,
	SubmitScore,
	SubmitAchievement,
	PromoCode,
	ShowGPlus,
	HideGPlus,
	RewardVideoAds,
	CoinVideoAds,
	ResumeVideoAds,
	CharacterUnlockVideoAds,
	ShopVideoAds,
	Discount,
	CoinPack1,
	CoinPack2,
	CoinPack3,
	CoinPack4,
	CoinPack5,
	CoinPack6,
	CoinPack7,
	CoinPack8,
	CoinPack9,
	CoinPack10,
	MoreGames,
	FBShare,
	FBLike,
	Share_Normal,
	Rate,
	WhatsAppShare,
	FreeCash_GPlus,
	FreeCash_FB,
	FreeCash_twitter,
	FreeCash_Youtube,
	FreeCash_Insta,
	NoAds,
	UnlockAllLevels,
	UnlockAllUpgrades,
	UnlockAllLevelsAndUpgrades,
	UnlockAllSpiderUpgrades,
	UnlockAllSupermanUpgrades,
	FB_Share_NEWSDK,
	Unlock_SP1,
	Unlock_SP2,
	Unlock_SP3,
	Unlock_SP4,
	LevelSelect,
	RemoveAds
}

public enum eCAMERA_MODE {
	FreeHand,
	Static
}

/// <summary>
/// Tells ExternalInterfaceHandler which reward a finished video earned; the VideoSucces callbacks
/// send ResumeGame, CharacterUnlock, DoubleReward and ShopVideo.
/// </summary>
public enum eVIDEO_ADS_STATE {
	None,
	Coin,
	ResumeGame,
	CharacterUnlock,
	DoubleReward,
	ShopVideo
}
