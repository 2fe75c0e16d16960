/*
 * Shows the level-complete screen. Tween_In fades in two backdrops, scales the buttons up with a
 * stagger, switches to the level-complete sound and calls ShowChatacter one second later.
 * Tween_Out fades only the first backdrop and shrinks the buttons, leaving BlackAlpha2 and the 3D
 * display as they are.
 */
using System.Linq;
using UnityEngine;

public class Tween_LC : MonoBehaviour
{
    public static Tween_LC myScript;
    public GameObject[] Btns;
    public GameObject BlackAlpha;
    public GameObject BlackAlpha2;
    public GameObject Obj3d;
    public GameObject[] Players;
    private void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(BlackAlpha2, 0.75f, 0.2f, 0, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", ((i + 0.1) / 10), "easeType", iTween.EaseType.linear, "islocal", true));
        }

        // The method is invoked by name, so it must keep the exact spelling ShowChatacter.
        Invoke("ShowChatacter", 1f);

        if (SoundsManager.myScript != null)
        {
            // All other sounds are stopped first, so the level-complete sound plays alone.
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LC, false);
        }
    }
    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", ((i + 1) / 10f), "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    public void ShowChatacter()
    {
        // Hides the in-game player and cuts the camera's far clip plane to 15 before the display
        // model slides to the local origin.
        PlayArea_Controller.myScript.MyPlayer.gameObject.SetActive(false);
        CameraSlideFollow.myScript.MyCamera.GetComponent<Camera>().farClipPlane = 15f;
        iTween.MoveTo(Obj3d.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

        // Players needs three entries. Index 1 is shown for Player_Female, index 0 for
        // Player_Male2, and index 2 for any other player.
        if (PlayArea_Controller.myScript.MyPlayer == GameManager.myScript.Player_Female)
        {
            Players[0].gameObject.SetActive(false);
            Players[1].gameObject.SetActive(true);
            Players[2].gameObject.SetActive(false);
        }
        else if (PlayArea_Controller.myScript.MyPlayer == GameManager.myScript.Player_Male2)
        {
            Players[0].gameObject.SetActive(true);
            Players[1].gameObject.SetActive(false);
            Players[2].gameObject.SetActive(false);
        }
        else
        {
            Players[1].gameObject.SetActive(false);
            Players[0].gameObject.SetActive(false);
            Players[2].gameObject.SetActive(true);
        }
    }
}
