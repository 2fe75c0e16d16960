/*
 * Stands in for the Google SDKs (Mobile Ads, Play Games, Play services): only the type names that
 * src/Com/Google/Android/Gms/Common/Api/GoogleApiInterfaces.cs uses, empty.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs { }
    /// <summary>
    /// AdPosition has no members here, unlike the Mobile Ads SDK's enum, which names positions such
    /// as Top and Bottom.
    /// </summary>
    public enum AdPosition { }
    public class AdRequest { }
    public class AdSize { }
    public class CustomNativeEventArgs : EventArgs { }
}

namespace GooglePlayGames
{
    internal interface TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    internal class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    internal enum CommonStatusCodes { }
    internal class PlayerStats { }
    internal struct PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
    public enum ResponseStatus { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class GoogleApiClient { }
    public class PendingResult<T> { }
    public class Status { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
