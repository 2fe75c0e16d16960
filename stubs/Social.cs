/*
 * Stands in for the phone's services: Google Play Games sign-in, achievements and leaderboards
 * (PlayGameServicesHandler) and the native plugins for toasts, dialogs and sharing
 * (CaltaVoLibHandler, BigCodeLibHandler). A local player signs in, and the sign-in button signs
 * a signed-in player out; achievements and scores are kept in memory; everything is printed. A
 * dialog waits for the answer typed at the start, which goes back to AdsManager as the native
 * callback would.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
    public static PlayGameServicesHandler Instance;
    public static event Action<bool> PlayGamesSignInEvent;

    public bool IsSignedIn { get; private set; }
    readonly List<int> achievements = new List<int>();
    readonly List<long> scores = new List<long>();

    void Awake() { Instance = this; }

    /// <summary>Signs the local player in, then shows what the sign-in was for.</summary>
    public void AuthenticateOrLogin(SignInEvent signInEvent)
    {
        IsSignedIn = true;
        Debug.Log("[PlayGames] signed in as the local player");
        SdkCallback.Raise(PlayGamesSignInEvent, true);
        if (signInEvent == SignInEvent.Achievement) ShowAcheivements();
        else if (signInEvent == SignInEvent.LeaderBoard) ShowLeaderBoard(null);
    }

    /// <summary>The sign-in button: signs in, or signs out a signed-in player.</summary>
    public void PlayGamesButtonClick()
    {
        if (!IsSignedIn) { AuthenticateOrLogin(SignInEvent.None); return; }
        IsSignedIn = false;
        Debug.Log("[PlayGames] signed out");
        SdkCallback.Raise(PlayGamesSignInEvent, false);
    }

    public void UnlockAchievement(int id)
    {
        if (!achievements.Contains(id)) achievements.Add(id);
        Debug.Log("[PlayGames] achievement " + id + " unlocked");
    }

    public void PushScoreToLeaderBoard(long score, string leaderboardId)
    {
        scores.Add(score);
        Debug.Log("[PlayGames] score " + score + " submitted");
    }

    public void ShowAcheivements()
    {
        if (!IsSignedIn) { AuthenticateOrLogin(SignInEvent.Achievement); return; }
        Debug.Log("[PlayGames] achievements unlocked: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements)));
    }

    public void ShowLeaderBoard(string leaderboardId)
    {
        if (!IsSignedIn) { AuthenticateOrLogin(SignInEvent.LeaderBoard); return; }
        Debug.Log("[PlayGames] leaderboard: " + (scores.Count == 0 ? "no score" : "best " + scores.Max() + ", submitted " + string.Join(", ", scores)));
    }
}

public class CaltaVoLibHandler : MonoBehaviour
{
    public static CaltaVoLibHandler Instance;

    string alertYes, alertNo;
    bool alertHasText;

    void Awake() { Instance = this; }

    /// <summary>True while a dialog opened by ShowAlert waits for its answer.</summary>
    public bool HasPendingAlert { get; private set; }

    public void ShowToast(string message) { Debug.Log("[Phone] toast: " + message); }

    public bool IsGameInstalled(string packageName) { return false; }

    public void FBShare(string description)
    {
        Debug.Log("[Phone] Facebook share: " + (string.IsNullOrEmpty(description) ? "(the game's link)" : description));
        SdkCallback.Run(() => AdsManager.Instance.ShareCallback());
    }

    public void ShowAlert(string title, string message, string yesButton, string noButton, bool withEditText)
    {
        alertYes = yesButton;
        alertNo = noButton;
        alertHasText = withEditText;
        HasPendingAlert = true;
        string buttons = "[" + yesButton + "]" + (string.IsNullOrEmpty(noButton) ? "" : " [" + noButton + "]");
        Debug.Log("[Phone] dialog \"" + title + "\": " + message + (withEditText ? " (text field)" : "") + " " + buttons);
    }

    /// <summary>
    /// The player's answer to the open dialog. With a text field the text goes to
    /// AdsManager.PromoCallback (an empty answer or the cancel button's name cancels); otherwise a
    /// button's name (or yes/no) goes to AdsManager.AlertCallback as "yes" or "no".
    /// </summary>
    public void Answer(string text)
    {
        if (!HasPendingAlert) { Debug.Log("[Phone] no dialog is open"); return; }
        text = text ?? "";
        bool no = !string.IsNullOrEmpty(alertNo) && text.Equals(alertNo, StringComparison.OrdinalIgnoreCase);
        HasPendingAlert = false;
        if (alertHasText)
        {
            if (text.Length == 0 || no) { Debug.Log("[Phone] dialog cancelled"); return; }
            Debug.Log("[Phone] dialog answered: " + text);
            AdsManager.Instance.gameObject.SendMessage("PromoCallback", text);
            return;
        }
        if (text.Equals("yes", StringComparison.OrdinalIgnoreCase) || text.Equals(alertYes, StringComparison.OrdinalIgnoreCase)) text = "yes";
        else if (no || text.Equals("no", StringComparison.OrdinalIgnoreCase)) text = "no";
        Debug.Log("[Phone] dialog answered: " + text);
        AdsManager.Instance.gameObject.SendMessage("AlertCallback", text);
    }
}

public class BigCodeLibHandler : MonoBehaviour
{
    public static BigCodeLibHandler Instance;

    void Awake() { Instance = this; }

    public void WhatsAppShare(string message) { Debug.Log("[Phone] WhatsApp share: " + message); }
}
