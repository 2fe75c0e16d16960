/*
 * Shows a welcome panel over a darkened backdrop. On close, it grants a fixed coin reward one
 * second later and, when the external handler exists, a toast message.
 */
using UnityEngine;
public class Tween_Welcome : MonoBehaviour {
    public static Tween_Welcome myScript;
    public GameObject BlackAlpha;
    public GameObject Panel;

    // Use this for initialization
    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInOutExpo, "islocal", true));
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }
    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0, 0.25f, 0, iTween.EaseType.linear, false);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        // GiveReward is started by name one second after the 0.25-second close animation begins.
        Invoke("GiveReward", 1);
    }

    void GiveReward()
    {
        int TotalCoins = 500;
        // SetCoins adds the amount it is given, as the glove purchases pass it a negative price to
        // deduct.
        MenuManager.myScript.SetCoins(TotalCoins);
        // The toast only appears when the handler instance exists; the 500 coins are granted
        // either way.
        if (ExternalInterfaceHandler.Instance)
        {
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations you Got Welcome Reward of " + TotalCoins + " Cash!");
        }
    }

}
