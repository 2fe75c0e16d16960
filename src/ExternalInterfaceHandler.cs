/*
 * Base of the platform handler that the game's screens talk to (AndroidExternalInterfaceHandler
 * fills in the calls). It keeps the latest button state and callback that the subclass stores in
 * OnExternalCallFromGame, and hands that state back to the callback when a purchase, share or
 * rewarded video reports success through OnReturn or OnVideoAdsViewSuccess: the callbacks switch
 * on the button state, not on the state the reporter passes.
 */
using UnityEngine;

public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE state);

public abstract class ExternalInterfaceHandler : MonoBehaviour
{
    public static ExternalInterfaceHandler Instance;

    /// <summary>
    /// Button state of the latest OnExternalCallFromGame request.
    /// </summary>
    protected eBUTTON_CALL_STATE mButtonState;
    /// <summary>
    /// Callback of the latest request that passed one; a request without one keeps it.
    /// </summary>
    protected ExternalInterfaceCallBack OnInterfaceCallback;

    protected void Awake()
    {
        Instance = this;
    }

    public abstract void OnAdsRelatedCalls(eADS_STATE mAdsState, int levelNo);
    public abstract void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack);
    public abstract void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState, int ScoreVal);
    public abstract void ShowToastMsg(string description);
    public abstract string getStringForBuyButtons(int buttonId);
    public abstract string getStringForPopUps(eBUTTON_CALL_STATE buttonId);
    public abstract bool getSocialButtonStatus(eBUTTON_CALL_STATE mState);
    public abstract bool getRateShareStatus(eBUTTON_CALL_STATE mState, int levelNo);

    /// <summary>
    /// A purchase or share finished. Reporters pass None, so the stored button state goes back.
    /// </summary>
    public void OnReturn(eBUTTON_CALL_STATE state, string message)
    {
        Debug.Log("OnReturn " + state + " for " + mButtonState);
        if (OnInterfaceCallback != null)
        {
            OnInterfaceCallback(mButtonState);
        }
    }

    /// <summary>
    /// A rewarded video finished; the stored button state tells the callback which reward it was.
    /// </summary>
    public void OnVideoAdsViewSuccess(eVIDEO_ADS_STATE state)
    {
        Debug.Log("Video success " + state + " for " + mButtonState);
        if (OnInterfaceCallback != null)
        {
            OnInterfaceCallback(mButtonState);
        }
    }

    public void OnSignedInResponse()
    {
        Debug.Log("Play Games signed in");
    }

    public void OnSignedOutResponse()
    {
        Debug.Log("Play Games signed out");
    }
}
