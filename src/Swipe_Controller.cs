/*
 * Turns single-finger touch gestures into fighting moves. Each frame, Update runs Swipe_Touch
 * while input is enabled; it records where and when the first touch began and, on release,
 * classifies the drag as a tap or one of eight swipe directions. Each classified gesture calls one
 * move method, which asks PlayerController.myScript to play an attack, turns the character to face
 * 0 or 180 degrees, and may tilt the camera through CameraSlideFollow.myScript. A move method also
 * starts SetSwipe, which turns swipe reading off for InputDelay seconds. When PlayerPrefs lacks
 * the MyGamePrefs.IsNeedTut key, a move runs only if TutorialManager's current state names it.
 * Swipe_Mouse holds the same mapping for mouse input and works on normalized directions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Swipe_Controller : MonoBehaviour
{
    /// <summary>
    /// Singleton reference set in Awake; if several instances exist, the one whose Awake ran last
    /// is kept.
    /// </summary>
    public static Swipe_Controller myScript;
	/// <summary>
	/// Press position, release position and their difference, in screen pixels, for the gesture in
	/// progress.
	/// </summary>
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	/// <summary>
	/// Minimum drag length in pixels. The test is strictly greater than, so a drag of exactly 100
	/// is still a tap candidate.
	/// </summary>
	private float SwipeLength = 100f;
    public Touchpad Touch_Pad;
    public Swipe Swipe_Direction;
    public Tap Tap_Status;
    /// <summary>
    /// Update reads touches only while both Is_Swipe and Is_CanSwipe are true; SetSwipe toggles
    /// Is_CanSwipe.
    /// </summary>
    public bool Is_Swipe;
    public bool Is_CanSwipe;
    /// <summary>
    /// Set on press and cleared on release, so a release is handled only when its press was seen
    /// here.
    /// </summary>
    bool IsSwiped;
    /// <summary>
    /// Alternates between 0 and 1 and is shared by Punch_R and Punch_L, so successive punches
    /// alternate Puch_R1 and Puch_L1 whichever side was tapped.
    /// </summary>
    int _temppunch;
    /// <summary>
    /// Taken from Time.realtimeSinceStartup, so tap timing ignores the time scale.
    /// </summary>
    float start_time, end_time;
    /// <summary>
    /// Start time minus end time, so it is zero or negative; see the tap check in Swipe_Touch.
    /// </summary>
    float TouchTime;
    float temptouchtime;
    /// <summary>
    /// Seconds that SetSwipe keeps Is_CanSwipe false after a move. WaitForSeconds counts them in
    /// scaled time.
    /// </summary>
    public float InputDelay;
    void Awake()
    {
        myScript = this;
    }
    private void Update()
    {
        // A time scale of 0 pauses the game, and no touch phase is read then, so a press or
        // release made during the pause is lost.
        if (Time.timeScale == 0)
        {
             return;
        }
        if (Is_Swipe && Is_CanSwipe)
        { 
            Swipe_Touch();
        } 
    }
    /// <summary>
    /// Records which pad side was chosen; DefaultState clears it after each classified gesture.
    /// </summary>
    public void TouchPad_Left()
    {
        Touch_Pad = Touchpad.Left;
    } 
    public void TouchPad_Right()
    {
        Touch_Pad = Touchpad.Right;
    } 
    /// <summary>
    /// Returns direction, pad and tap status to None. Every classified gesture in both readers ends
    /// with this call.
    /// </summary>
    public void DefaultState()
    {
        Swipe_Direction = Swipe.None;
        Touch_Pad = Touchpad.None;
        Tap_Status = Tap.None;
    }
	/// <summary>
	/// Mouse version of the gesture reader: button 0 down starts a gesture, and release classifies
	/// it unless the player state is Dead. The delta is normalized before classification, so its
	/// thresholds are fractions of a unit vector, not pixels.
	/// </summary>
	public void Swipe_Mouse()
	{ 	if(Input.GetMouseButtonDown(0))
		{
			currentSwipe = Vector2.zero;
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            IsSwiped = true;
		}
		// The Dead check happens only at release. A press made while dead still sets IsSwiped, and
		// its release is handled once the state has changed.
		if (PlayerController.myScript.PlayerState != PlayerController.PlayerAnimStates.Dead  && Input.GetMouseButtonUp(0) && IsSwiped)
		{
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
		     
			// Example: press at (100,100), release at (300,150). The delta (200,50) has length
			// about 206, which is over 100, so it counts as a swipe; its unit vector (0.97,0.24)
			// falls in the Right case.
			if(currentSwipe.magnitude > SwipeLength)
			{ 
				// After normalizing, |x| < 0.5 forces |y| > 0.87. So Up and Down cover 30 degrees
				// either side of vertical, Left and Right the same around horizontal, and the
				// corner cases the band where both components exceed 0.5 in size. A vector lying
				// exactly on a 0.5 boundary matches no case.
				currentSwipe.Normalize(); 
				//UP 
				if(currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{ 
                    // The side comes from the cursor's x against half the screen width, which uses
                    // integer division (540 for a 1080-pixel screen). At exactly the midpoint,
                    // neither call runs.
                    if(Input.mousePosition.x > Screen.width / 2)
                    {
                        Swipe_RightUp();
                    }   
                    if(Input.mousePosition.x < Screen.width / 2)
                    {
                        Swipe_LeftUp();
                    }        
                    // DefaultState runs right after, so Swipe_Direction is back to None before
                    // this method returns.
                    Swipe_Direction = Swipe.Up;
                    DefaultState();
                
				}
				//DOWN
				else if(currentSwipe.y < 0 && currentSwipe.x > -0.5 && currentSwipe.x < 0.5f)
				{ 
                    if(Input.mousePosition.x > Screen.width / 2)
                    {
                        Swipe_RightDown();
                    }   
                    if(Input.mousePosition.x < Screen.width / 2)
                    {
                        Swipe_LeftDown();
                    } 
                    Swipe_Direction = Swipe.Down;
                    DefaultState();
				}
				else if(currentSwipe.y > 0.5f && currentSwipe.x > 0.5f)
				{        
                    Swipe_Right_UpCorner(); 
                    Swipe_Direction = Swipe.Up; 
                      DefaultState();
				}
                else if(currentSwipe.y > 0.5f && currentSwipe.x < -0.5f)
				{ 
                    Swipe_Left_UpCorner();
                    Swipe_Direction = Swipe.Up;
                      DefaultState();
				}
				//LEFT
				else if(currentSwipe.x < 0  && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{ 
                    Swipe_Left();
                    Swipe_Direction = Swipe.Left;
                    DefaultState();
				}
				//RIGHT
				else if(currentSwipe.x > 0.5f  && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
                    Swipe_Right(); 
                    Swipe_Direction = Swipe.Right;
                    DefaultState(); 
				}     
				// These two checks sit outside the else-if chain but cannot fire together with it.
				// They need y < -0.5 and |x| > 0.5, which no earlier case allows.
				if(currentSwipe.y < -0.5f && currentSwipe.x > 0.5f)
				{  
                    Swipe_Right_DownCorner(); 
                    Swipe_Direction = Swipe.Down;
                    DefaultState();
				}
				if(currentSwipe.y < -0.5f && currentSwipe.x < -0.5f)
				{   
                     Swipe_Left_DownCorner(); 
                     Swipe_Direction = Swipe.Down;
                     DefaultState(); 
				}  
			}
			else
			{         
                // A release within 100 pixels of the press is a tap; unlike Swipe_Touch, this
                // reader has no duration limit.
                if(Input.mousePosition.x > Screen.width / 2)
                {
                    Punch_R();
                }   
                if(Input.mousePosition.x < Screen.width / 2)
                {
                    Punch_L();
                }  
                
                // Tap_Status is set here and then cleared by DefaultState in the same call.
                Tap_Status = Tap.TapOn;
                Swipe_Direction = Swipe.None;
                DefaultState();
            }
            // Cleared even when no case matched, so the next gesture needs a fresh press.
            IsSwiped = false;
		}
    }
    /// <summary>
    /// Reads only the first touch and ignores any other fingers. Thresholds here are raw pixels
    /// rather than unit-vector fractions, and a short touch must also be quick to count as a tap.
    /// </summary>
    public void Swipe_Touch()
    {
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);   
            if (t.phase == TouchPhase.Began)
            {
                currentSwipe = Vector2.zero;
                firstPressPos = new Vector2(t.position.x, t.position.y);
                // Time.realtimeSinceStartup keeps counting under any time scale.
                start_time =  Time.realtimeSinceStartup;
                IsSwiped = true;
            }
            if (t.phase == TouchPhase.Moved)
            {
                
            }
            // Needs IsSwiped, which is set at Began and cleared below.
            if (t.phase == TouchPhase.Ended && IsSwiped)
            {
                end_time =  Time.realtimeSinceStartup;
                // Start minus end is zero or negative. Pressed at 10.00 and released at 10.10
                // gives -0.10, which counts as a tap below; released at 10.30 gives -0.30, which
                // is ignored.
                TouchTime = start_time - end_time;
                secondPressPos = new Vector2(t.position.x, t.position.y);
                // The Vector3 is converted back to Vector2 on assignment, dropping its zero z.
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                if (currentSwipe.magnitude > SwipeLength)
                {   
                        
                    // Each case tests the raw pixel delta against ±100: vertical cases need |y| >
                    // 100 with |x| < 100, horizontal cases the reverse, and corner cases need both
                    // above 100 in size. The eight conditions exclude each other, so their order
                    // does not change the result. A delta such as (90,50) is longer than 100 yet
                    // matches no case, and because the tap branch is an else-if, nothing happens.
                    if (currentSwipe.y > 100 && currentSwipe.x > -100 && currentSwipe.x < 100)
                    {
                        
                        // The side is taken from Input.mousePosition, not t.position, against half
                        // the screen width; a position exactly at the midpoint triggers neither
                        // call.
                        if (Input.mousePosition.x > Screen.width / 2)
                        {
                            Swipe_RightUp();
                        }
                        if (Input.mousePosition.x < Screen.width / 2)
                        {
                            Swipe_LeftUp();
                        }  
                        Swipe_Direction = Swipe.Up;
                         DefaultState();
                    }
                    else if (currentSwipe.y < -100 && currentSwipe.x > -100 && currentSwipe.x < 100)
                    {
                        if (Input.mousePosition.x > Screen.width / 2)
                        {
                            Swipe_RightDown();
                        }
                        if (Input.mousePosition.x < Screen.width / 2)
                        {
                            Swipe_LeftDown();
                        } 
                         
                        Swipe_Direction = Swipe.Down;
                        DefaultState();
                    }   
                    else if (currentSwipe.x < -100 && currentSwipe.y > -100 && currentSwipe.y < 100)
                    {      
                        Swipe_Left();
                        Swipe_Direction = Swipe.Left;
                        DefaultState();
                    }

                    else if (currentSwipe.y > 100 && currentSwipe.x < -100)
                    {
                        Swipe_Left_UpCorner();
                        Swipe_Direction = Swipe.Up;
                        DefaultState();
                    }
                    else if (currentSwipe.y < -100 && currentSwipe.x < -100)
                    {
                        Swipe_Left_DownCorner();
                        Swipe_Direction = Swipe.Down;
                        DefaultState();
                    }
                    else if (currentSwipe.x > 100 && currentSwipe.y > -100 && currentSwipe.y < 100)
                    {
                        Swipe_Right();
                        Swipe_Direction = Swipe.Right;
                        DefaultState();
                    } 
                    else if (currentSwipe.y > 100 && currentSwipe.x > 100)
                    {
                        //UPPER
                        Swipe_Right_UpCorner();
                        Swipe_Direction = Swipe.Up;
                        DefaultState();
                    } 
                    else if (currentSwipe.y < -100 && currentSwipe.x > 100)
                    {
                        Swipe_Right_DownCorner();
                        Swipe_Direction = Swipe.Down;
                        DefaultState();
                    }
                     
                }
                else if (TouchTime >= -0.15f)
                {
                    if (Input.mousePosition.x > Screen.width / 2)
                    {
                        Punch_R();
                    }
                    if (Input.mousePosition.x < Screen.width / 2)
                    {
                        Punch_L();
                    } 
                    Tap_Status = Tap.TapOn;
                    Swipe_Direction = Swipe.None;
                    DefaultState();
                }
                 // Reset after every release, whether or not a case matched.
                 IsSwiped = false;
            }
        }
    }
    /// <summary>
    /// Waits one frame, then blocks Update's touch reading for InputDelay scaled seconds, so the
    /// wait does not advance while the time scale is 0. It is started by name, so each move call
    /// starts another copy, and each copy sets Is_CanSwipe true when its own wait ends.
    /// </summary>
    IEnumerator SetSwipe()
    {
        yield return new WaitForSeconds(0);
        Is_CanSwipe = false;
        yield return new WaitForSeconds(InputDelay); 
        Is_CanSwipe = true;
      
    }
    /// <summary>
    /// Tap on the right half. Outside the tutorial it always runs. Inside the tutorial it runs only
    /// in state Punch_Right; in any other state nothing happens, including the SetSwipe delay. It
    /// faces 0 degrees and nudges the camera angle by (0,-2,0) over 0.1.
    /// </summary>
    public void Punch_R()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            // With _temppunch at 0 this plays Puch_R1 and sets 1; the next punch from either side
            // plays Puch_L1 and sets 0.
            if (_temppunch == 0)
            {
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_R1);
                _temppunch = 1;
            }
            else
            {
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_L1);
                _temppunch = 0;
            }
            StartCoroutine(PlayerController.myScript.SetCharY(0, 0));  
             
           StartCoroutine(   CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, -2, 0),0.1f));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Punch_Right)
            {
                StartCoroutine("SetSwipe");
                if (_temppunch == 0)
                {
                    PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_R1);
                    _temppunch = 1;
                }
                else
                {
                    PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_L1);
                    _temppunch = 0;
                }
                StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
                StartCoroutine(CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, -2, 0), 0.1f));
            }
        }

    }
    /// <summary>
    /// Mirror of Punch_R: gated by Punch_Left in the tutorial, sharing _temppunch, and turning the
    /// character to 180 instead of 0.
    /// </summary>
    public void Punch_L()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            if (_temppunch == 0)
            {
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_R1);
                _temppunch = 1;
            }
            else
            {
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_L1);
                _temppunch = 0;
            }
            StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
            StartCoroutine(   CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, -2, 0),0.1f));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Punch_Left )
            {
                StartCoroutine("SetSwipe");
                if (_temppunch == 0)
                {
                    PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_R1);
                    _temppunch = 1;
                }
                else
                {
                    PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Puch_L1);
                    _temppunch = 0;
                }
                StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
                StartCoroutine(CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, -2, 0), 0.1f));
            }
        } 
    }
    /// <summary>
    /// Mid kick facing 0, with no camera change. Swipe_Left plays the same Kick_MidR1 state facing
    /// 180, so the facing alone tells the two apart.
    /// </summary>
    public void Swipe_Right()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_MidR1);
            StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_R_Mid)
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_MidR1);
                StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
            }
        } 
    }
    /// <summary>
    /// Upward swipe on the right half: an uppercut facing 0, followed at once by
    /// Check_UpperCutHitR. Swipe_LeftUp uses UpperCut_L, 180 and Check_UpperCutHitL instead.
    /// </summary>
    public void Swipe_RightUp()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.UpperCut_R);
            StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
            PlayerController.myScript.Check_UpperCutHitR();
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.UpperCut_R )
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.UpperCut_R);
                StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
                PlayerController.myScript.Check_UpperCutHitR();
            }
        } 
    }
    public void Swipe_LeftUp()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.UpperCut_L);
            StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
            PlayerController.myScript.Check_UpperCutHitL();
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.UpperCut_L )
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.UpperCut_L);
                StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
                PlayerController.myScript.Check_UpperCutHitL();
            } 
        }  
    }
    /// <summary>
    /// Downward swipe on the right half plays MidUpperCut_R facing 0 and calls
    /// Check_MidUpperCutHitR. In the tutorial it needs state MidUpperCut_R; Swipe_LeftDown is its
    /// 180-degree counterpart.
    /// </summary>
    public void Swipe_RightDown()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.MidUpperCut_R);
            StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
            PlayerController.myScript.Check_MidUpperCutHitR(); 
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.MidUpperCut_R)
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.MidUpperCut_R);
                StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
                PlayerController.myScript.Check_MidUpperCutHitR();
            } 
        } 
    } 
    public void Swipe_LeftDown()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.MidUpperCut_L);
            StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
            PlayerController.myScript.Check_MidUpperCutHitL();
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.MidUpperCut_L)
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.MidUpperCut_L);
                StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
                PlayerController.myScript.Check_MidUpperCutHitL();
            } 
        } 
    }
    /// <summary>
    /// Gated by Kick_L_Mid in the tutorial; uses the right mid-kick state with facing 180.
    /// </summary>
    public void Swipe_Left()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_MidR1);
            StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_L_Mid )
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_MidR1);
                StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
            } 
        }  
    }
    /// <summary>
    /// Both down-corner moves play LowKickRound_R1 with the same camera angle (5,0,0) over 0.1.
    /// They differ only in facing: 180 here and 0 in Swipe_Right_DownCorner.
    /// </summary>
    public void Swipe_Left_DownCorner()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");  
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.LowKickRound_R1);
            StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
            StartCoroutine(   CameraSlideFollow.myScript.Set_CamAng(new Vector3(5, 0, 0),0.1f));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_L_DC)
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.LowKickRound_R1);
                StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
                StartCoroutine(CameraSlideFollow.myScript.Set_CamAng(new Vector3(5, 0, 0), 0.1f));
            }
        } 
    }
    /// <summary>
    /// Up-left corner plays Kick_HighL1 facing 180 with camera angle (0,0,5). Swipe_Right_UpCorner
    /// uses Kick_HighR1, facing 0 and the opposite sign (0,0,-5).
    /// </summary>
    public void Swipe_Left_UpCorner()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");  
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_HighL1);
            StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
            StartCoroutine(   CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, 0, 5),0.1f));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_L_UC  )
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_HighL1);
                StartCoroutine(PlayerController.myScript.SetCharY(180, 0));
                StartCoroutine(CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, 0, 5), 0.1f));
            } 
        }  
    } 
    public void Swipe_Right_DownCorner()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe"); 
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.LowKickRound_R1);
            StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
            StartCoroutine(   CameraSlideFollow.myScript.Set_CamAng(new Vector3(5, 0, 0),0.1f));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_R_DC)
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.LowKickRound_R1);
                StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
                StartCoroutine(CameraSlideFollow.myScript.Set_CamAng(new Vector3(5, 0, 0), 0.1f));
            }
        } 
    }
    /// <summary>
    /// Gated by Kick_R_UC during the tutorial.
    /// </summary>
    public void Swipe_Right_UpCorner()
    {
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            StartCoroutine("SetSwipe");  
            PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_HighR1);
            StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
            StartCoroutine(   CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, 0, -5),0.1f));
        }
        else
        {
            if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_R_UC)
            {
                StartCoroutine("SetSwipe");
                PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Kick_HighR1);
                StartCoroutine(PlayerController.myScript.SetCharY(0, 0));
                StartCoroutine(CameraSlideFollow.myScript.Set_CamAng(new Vector3(0, 0, -5), 0.1f));
            }
        } 
    }
    public void _TutDie()
    {
    }
}
