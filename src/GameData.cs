/*
 * Declares GameData, a struct carrying one array of integer values.
 */
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public struct GameData
{
    public int[] ImportantValues;
};
