/*
 * Runs a step-by-step move tutorial. Each At_ method records the current step in TutAt and
 * AtTutState and shows one tap or swipe hint. Check_Tut compares the player controller's current
 * animation state with that step; on a match it hides the hint and Invokes the next At_ method
 * half a second later. The right side runs steps 1, 2, 3, 9, 10, 4, then the left side runs 5, 6,
 * 7, 11, 12, 8. The chain starts four seconds after Start. A separate pair of methods swaps
 * between the health and shield button hints.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public static TutorialManager myScript;
    public GameObject Tap_Right;
    public GameObject Tap_Left;

    public GameObject Swipe_Right;
    public GameObject Swipe_Left;

    public GameObject Swipe_Right_UC;
    public GameObject Swipe_Left_UC;

    public GameObject Swipe_Right_DC;
    public GameObject Swipe_Left_DC;

    public GameObject Swipe_UP_R;
    public GameObject Swipe_UP_L;

    public GameObject Swipe_Down_R;
    public GameObject Swipe_Down_L;

    public GameObject mg_HealthBtn;
    public GameObject mg_ShieldBtn;

    /// <summary>
    /// The step number does not follow the enum order. For example, Punch_Left is enum value 1 but
    /// step 5, and UpperCut_R is enum value 8 but step 9. Check_Tut branches only on this number.
    /// </summary>
    public int TutAt;
    public TutStates AtTutState;
    public enum TutStates
    {
        Punch_Right,
        Punch_Left,
        Kick_R_Mid,
        Kick_R_UC,
        Kick_R_DC,
        Kick_L_Mid,
        Kick_L_UC,
        Kick_L_DC,

        UpperCut_R,
        UpperCut_L,

        MidUpperCut_R,
        MidUpperCut_L,
    }

    private void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        // The tutorial starts only when the key has never been saved; the value stored under it is
        // not read here.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            // At_Right_Punch is called by name, so renaming it silently stops the tutorial from
            // starting.
            Invoke("At_Right_Punch",4f);
        }
    }

    public void Show_Tut()
    {
    }

    public void At_Right_Punch()
    {
        TutAt = 1;
        AtTutState = TutStates.Punch_Right;
        Tap_Right.gameObject.SetActive(true);
    }
    public void At_Right_KiIckMid()
    {
        TutAt = 2;
        AtTutState = TutStates.Kick_R_Mid;
        Swipe_Right.gameObject.SetActive(true);
    }
    public void At_Right_KiIck_UC()
    {
        TutAt = 3;
        AtTutState = TutStates.Kick_R_UC;
        Swipe_Right_UC.gameObject.SetActive(true);
    }

    public void At_UpperCut_R()
    {
        TutAt = 9;
        AtTutState = TutStates.UpperCut_R;
        Swipe_UP_R.gameObject.SetActive(true);
    }
    public void At_MidUpperCut_R()
    {
        TutAt = 10;
        AtTutState = TutStates.MidUpperCut_R;
        Swipe_Down_R.gameObject.SetActive(true);
    }

    public void At_Right_KiIck_DC()
    {
        TutAt = 4;
        AtTutState = TutStates.Kick_R_DC;
        Swipe_Right_DC.gameObject.SetActive(true);
    }
    public void At_Left_Punch()
    {
        TutAt = 5;
        AtTutState = TutStates.Punch_Left;
        Tap_Left.gameObject.SetActive(true);
    }
    public void At_Left_KiIckMid()
    {
        TutAt = 6;
        AtTutState = TutStates.Kick_L_Mid;
        Swipe_Left.gameObject.SetActive(true);
    }
    public void At_Left_KiIck_UC()
    {
        TutAt = 7;
        AtTutState = TutStates.Kick_L_UC;
        Swipe_Left_UC.gameObject.SetActive(true);
    }

    public void At_UpperCut_L()
    {
        TutAt = 11;
        AtTutState = TutStates.UpperCut_L;
        Swipe_UP_L.gameObject.SetActive(true);
    }
    public void At_MidUpperCut_L()
    {
        TutAt = 12;
        AtTutState = TutStates.MidUpperCut_L;
        Swipe_Down_L.gameObject.SetActive(true);
    }
    public void At_Left_KiIck_DC()
    {
        TutAt = 8;
        AtTutState = TutStates.Kick_L_DC;
        Swipe_Left_DC.gameObject.SetActive(true);
    }

    public void Check_Tut()
    {
        // At most one branch can match per call, because TutAt only changes later, inside the
        // invoked At_ method.
        if(TutAt == 1)
        {
            // Either punch animation completes step 1, so a left punch also advances the
            // right-punch step.
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_R1 || PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_L1)
            {
                Tap_Right.gameObject.SetActive(false);
                Invoke("At_Right_KiIckMid",0.5f);
            }
        }

        if (TutAt == 2 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_MidR1)
        {
            Swipe_Right.gameObject.SetActive(false);
            Invoke("At_Right_KiIck_UC", 0.5f);
        }
        if (TutAt == 3 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_HighR1)
        {
            Swipe_Right_UC.gameObject.SetActive(false);

            Invoke("At_UpperCut_R", 0.5f);
        }
        if (TutAt == 9 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.UpperCut_R)
        {
            Swipe_UP_R.gameObject.SetActive(false);

            Invoke("At_MidUpperCut_R", 0.5f);
        }
        if(TutAt == 10 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.MidUpperCut_R)
        {
            Swipe_Down_R.gameObject.SetActive(false);
            Invoke("At_Right_KiIck_DC", 0.5f);
        }

        if (TutAt == 4 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.LowKickRound_R1)
        {
            Swipe_Right_DC.gameObject.SetActive(false);
            Invoke("At_Left_Punch", 0.5f);
        }

        if (TutAt == 5)
        {
            // Like step 1, this left-punch step accepts either punch state.
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_R1 || PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_L1)
            {
                Tap_Left.gameObject.SetActive(false);
                Invoke("At_Left_KiIckMid", 0.5f);
            }
        }

        // Step 6 accepts Kick_MidR1, the same state that step 2 accepts.
        if (TutAt == 6 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_MidR1)
        {
            Swipe_Left.gameObject.SetActive(false);       
            Invoke("At_Left_KiIck_UC", 0.5f);
        }
        if (TutAt == 7 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_HighL1)
        {
            Swipe_Left_UC.gameObject.SetActive(false);

            Invoke("At_UpperCut_L", 0.5f);
        }
        if (TutAt == 11 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.UpperCut_L)
        {
            Swipe_UP_L.gameObject.SetActive(false);

            Invoke("At_MidUpperCut_L", 0.5f);
        }
        if (TutAt == 12 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.MidUpperCut_L)
        {
            Swipe_Down_L.gameObject.SetActive(false);
            Invoke("At_Left_KiIck_DC", 0.5f);
        }

        // Step 8 is the last one. It only hides its hint and schedules nothing, so TutAt stays 8.
        if (TutAt == 8 && PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.LowKickRound_R1)
        {
            Swipe_Left_DC.gameObject.SetActive(false);
        }


    }
    /// <summary>
    /// Shows the health button and its hint for three seconds. Then Call_ShieldBtnTut turns both
    /// off and shows the shield button and its hint instead.
    /// </summary>
    public void Call_HealthBtnTut()
    {
        Tween_PlayArea.myScript.Btn_Health.SetActive(true);
        Tween_PlayArea.myScript.Btn_Shield.SetActive(false);
        mg_ShieldBtn.SetActive(false);
        mg_HealthBtn.SetActive(true);
        Invoke("Call_ShieldBtnTut", 3f);
    }
    public void Call_ShieldBtnTut()
    {
        Tween_PlayArea.myScript.Btn_Health.SetActive(false);
        Tween_PlayArea.myScript.Btn_Shield.SetActive(true);
        mg_HealthBtn.SetActive(false);
        mg_ShieldBtn.SetActive(true);
    }
    /// <summary>
    /// Closes the shield hint and hands over to the tutorial panel's tween-in.
    /// </summary>
    public void Btn_OK()
    {
        mg_ShieldBtn.SetActive(false);
        Tween_Tutorial.myScript.Tween_In();
    }

}
