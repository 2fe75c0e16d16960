/*
 * Runs a theme intro. Call_TextEffect grows the theme name to 1.5, and iTween oncomplete callbacks
 * then chain Out_Text, which returns it to 1, and Disable_Text, which shrinks it to 0 and turns on
 * the lights if they are assigned. Enable_MainObj ends the intro by turning off the intro camera
 * and asking GameManager to check the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ThemeIntro_Handler : MonoBehaviour
{
    public static ThemeIntro_Handler myScript;
    public GameObject mg_IntroCam;
    public GameObject mg_MainObj;
    public GameObject mg_ThemeName;
    public GameObject mg_Lights;
    
    void Awake()
    {
        myScript = this;
    }
    public void Call_TextEffect()
    {
        iTween.ScaleTo(mg_ThemeName.gameObject, iTween.Hash("x", 1.5, "y", 1.5, "time", 1, "easetype", iTween.EaseType.easeOutElastic,
            "oncomplete", "Out_Text", "oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// iTween calls this by name on this GameObject through oncomplete, so renaming it breaks the
    /// chain; the same holds for Disable_Text.
    /// </summary>
    void Out_Text()
    {
        iTween.ScaleTo(mg_ThemeName.gameObject, iTween.Hash("x", 1, "y", 1,  "delay", 0.5f,  "time", 1, "easetype", iTween.EaseType.easeOutElastic,
            "oncomplete", "Disable_Text", "oncompletetarget", this.gameObject));
    }
    void Disable_Text()
    {
        iTween.ScaleTo(mg_ThemeName.gameObject, iTween.Hash("x",0, "y",0, "delay", 0.5f,  "time", 0.7, "easetype", iTween.EaseType.easeInElastic)); 
        if (mg_Lights)
        {
            mg_Lights.SetActive(true);
        }
    }
    public void Enable_MainObj()
    {
        mg_IntroCam.SetActive(false); 
            // Applies only in the scene named MyGamePrefs.Themes[3], and only if an active object
            // tagged Theme4Water is found. That object is hidden before the player check.
            if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[3] && GameObject.FindGameObjectWithTag("Theme4Water") != null)
            { 
                GameObject.FindGameObjectWithTag("Theme4Water").gameObject.SetActive(false);
            }
        GameManager.myScript.CheckPlayer(); 
    }
}
