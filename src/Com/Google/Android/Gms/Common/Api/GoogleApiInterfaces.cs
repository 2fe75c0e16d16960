/*
 * Declares interfaces, enums and delegates inside the namespaces of the Google Play Games, Google
 * Mobile Ads and Google Play services libraries, so the rest of the game can refer to these types
 * by their usual names. The declarations hold only signatures and constants, with no behavior.
 * Implementing classes must match each name and signature exactly. Where the library expects
 * particular numbers, enum values are fixed explicitly.
 */
using System;
using System.Collections.Generic;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}

	/// <summary>
	/// The where clause limits R to Result types, so onResult always receives an object that offers
	/// getStatus.
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats
	{
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}

	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		PlayerStats getPlayerStats();
	}
}

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public enum NativeAdType
	{
		CustomTemplate
	}
}

namespace GoogleMobileAds.Common
{
	public interface IAdLoaderClient
	{
		event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(GoogleMobileAds.Api.AdRequest request);
	}

	public interface ICustomNativeTemplateClient
	{
		string GetTemplateId();
		/// <summary>
		/// Assets are addressed by string key; images come back as raw bytes and text as strings.
		/// </summary>
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}

	public interface IInterstitialClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(GoogleMobileAds.Api.AdRequest request);
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}

	public interface INativeExpressAdClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);
		/// <summary>
		/// The two overloads place the ad either at a named AdPosition or at explicit x and y
		/// coordinates.
		/// </summary>
		void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, int x, int y);
		void LoadAd(GoogleMobileAds.Api.AdRequest request);
		void ShowNativeExpressAdView();
		void HideNativeExpressAdView();
		void DestroyNativeExpressAdView();
	}
}

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);
		TokenClient CreateTokenClient(bool reset);
		/// <summary>
		/// The stats arrive through the callback together with a status code, not as a return
		/// value.
		/// </summary>
		void GetPlayerStats(IntPtr apiClientPtr, Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
		void SetGravityForPopups(IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
	}

	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1
	}

	/// <summary>
	/// These values match Android's Gravity constants, so a popup gravity can be handed to the
	/// platform as its plain integer.
	/// </summary>
	public enum Gravity
	{
		TOP = 48,
		BOTTOM = 80,
		LEFT = 3,
		RIGHT = 5,
		CENTER_HORIZONTAL = 1
	}

	public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);

	/// <summary>
	/// Like LeaderboardStart and LeaderboardTimeSpan below, the values start at 1, so a
	/// default-initialised field holds 0, which matches no named member.
	/// </summary>
	public enum LeaderboardCollection
	{
		Public = 1,
		Social = 2
	}

	public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered = 2
	}

	public enum LeaderboardTimeSpan
	{
		Daily = 1,
		Weekly = 2,
		AllTime = 3
	}

	public enum VideoCaptureMode
	{
		/// <summary>
		/// Unknown is -1, outside the real modes, so it cannot collide with File at 0 or Stream at
		/// 1.
		/// </summary>
		Unknown = -1,
		File = 0,
		Stream = 1
	}

	public enum VideoCaptureOverlayState
	{
		/// <summary>
		/// The numbering skips 0, so a default value matches no overlay state.
		/// </summary>
		Unknown = -1,
		Shown = 1,
		Started = 2,
		Stopped = 3,
		Dismissed = 4
	}

	public enum VideoQualityLevel
	{
		Unknown = -1,
		SD = 0,
		HD = 1,
		XHD = 2,
		FullHD = 3
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public enum EventVisibility
	{
		Hidden = 1,
		Revealed = 2
	}

	public interface IEventsClient
	{
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
		void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
		/// <summary>
		/// The step count is a uint, so a call can only raise an event's count and never pass a
		/// negative amount.
		/// </summary>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
