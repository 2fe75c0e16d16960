/*
 * Scores the player's strikes on an AI fighter: each instance sits on a player limb, and its
 * trigger picks hurt animation, damage and score from what was hit and the current attack state.
 * Check_Hit applies the hit at most once per lock window, because the lock and the combo counter
 * are static and shared by every limb. During the tutorial, damage follows the tutorial step
 * instead of the normal formula. Hits also feed the floating texts, a combo count that resets 2 s
 * after the last hit, star rewards at 5 and 10 hits, and lifetime punch and kick counts in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_CollisionHandler : MonoBehaviour {
	public GameObject mg_EmmisionPos;

	/// <summary>
	/// Shared across all limbs: once any limb lands a hit, every limb is ignored until AfterHit
	/// clears it.
	/// </summary>
	static bool PlayercanHit;

	/// <summary>
	/// Last AI collider hit; Check_Hit reads the AI handler from it, so ApplyHit needs a collider
	/// from an earlier trigger.
	/// </summary>
	[HideInInspector]
    public Collider col;

	int _ihurtAnimVal, _ihealthdecVal;
	public int mi_ScoreVal;
    
	/// <summary>
	/// Combo count shared by all limbs, cleared by CheckHitFalse.
	/// </summary>
	public static int _tempcount;
	public static bool Is_HitCountInc;

	void OnTriggerEnter(Collider _col) {
		if (GameManager.myScript != null) {
			// No hits are processed while the game is in the Life state.
			if (GameManager.myScript.m_GameState == GameManager.e_GameState.Life) {
				return;
			}
			var PAniInfo = PlayerController.myScript.MyAnimator.GetCurrentAnimatorStateInfo(0);
			if (_col.transform.tag == "AI_Chest") {

				// Chest contact counts only while the player's base-layer animation state is
				// tagged Player_Attack.
				if (PAniInfo.IsTag("Player_Attack")) {

					col = _col;

					if (
						   PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Special_PunchR1
						|| PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Special_FootBazo
						) {

						_ihurtAnimVal = 1;
						// Special moves deal 101 damage with score 28; the axe kick differs only
						// in using hurt animation 7 and another sound.
						_ihealthdecVal = 101;
						mi_ScoreVal = 28;
						if (SoundsManager.myScript != null) {
							SoundsManager.myScript.PlaySound(SoundsManager.Sounds.SpecialPunch, false);
						}

					} else if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Special_AxeKick) {
						_ihurtAnimVal = 7;
						_ihealthdecVal = 101;
						mi_ScoreVal = 28;
						if (SoundsManager.myScript != null) {
							SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Kick2, false);
						}
					} else {
						_ihurtAnimVal = 2;
						// Normal chest damage grows by 5 per PPunchval after an int cast, so a
						// value of 2 gives 10 + 10 = 20.
						_ihealthdecVal = 10 + ((int)GameManager.myScript.PPunchval * 5);
						mi_ScoreVal = 18;

						if (SoundsManager.myScript != null) {
							SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Kick1, false);
						}
					}
					
					Check_Hit();
				}

			} else if (_col.transform.tag == "AI_Head" && PAniInfo.IsTag("Player_Attack")) {
				col = _col;

				_ihurtAnimVal = 4;
				// Head hits use base 15, so the same PPunchval of 2 gives 25, with score 24.
				_ihealthdecVal = 15 + ((int)GameManager.myScript.PPunchval * 5);
				mi_ScoreVal = 24;
				Check_Hit();

				if (SoundsManager.myScript != null) {
					SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Punch1, false);
				}

			}
		}
	}

	/// <summary>
	/// Applies a head-style hit to the collider stored in col, with the same values and sound as
	/// the AI_Head case.
	/// </summary>
	public void ApplyHit()
	{
		_ihurtAnimVal = 4;
		_ihealthdecVal = 15 + ((int)GameManager.myScript.PPunchval * 5);
		mi_ScoreVal = 24;
		Check_Hit();

		if (SoundsManager.myScript != null)
		{
			SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Punch1, false);
		}
	}

    /// <summary>
    /// Lock length depends on the move: 2 s after a special punch, 0.25 s otherwise.
    /// </summary>
    void Check_Hit() {
        
        if (PlayercanHit)
        {
            return;
        }

        PlayercanHit = true;

		if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Special_PunchR1) {
			Invoke("AfterHit", 2f);
		} else {
			Invoke("AfterHit", 0.25f);
		}

        // A dead AI gets no effect, damage, combo or stats, though the lock and tutorial check
        // still run.
        if (col.GetComponentInParent<AIChar_Handler>().m_AIState != AIChar_Handler.e_AIState.AI_Dead)
        {
			GameObject clone =  Instantiate(GameManager.myScript.mg_PlayerHitFX, mg_EmmisionPos.transform.position, Quaternion.identity);
			Destroy(clone, 1f);
            
			// Without the IsNeedTut key the tutorial is active: at steps 4 and 8 only
			// LowKickRound_R1 hurts (100 damage), other steps play the hurt with 0 damage, and
			// with no TutorialManager nothing is hurt.
			if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
			{
				if (TutorialManager.myScript != null)
				{
					if (TutorialManager.myScript.TutAt == 4 || TutorialManager.myScript.TutAt == 8)
					{
						if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.LowKickRound_R1)
						{
							col.GetComponentInParent<AIChar_Handler>().Call_Hurt(_ihurtAnimVal, 100);
						}
					} else {
						col.GetComponentInParent<AIChar_Handler>().Call_Hurt(_ihurtAnimVal, 0);
					}
				}
			} else 
            {
				col.GetComponentInParent<AIChar_Handler>().Call_Hurt(_ihurtAnimVal, _ihealthdecVal);
			}

            if (Text_Up.myScript != null) {
                // Praise shows exactly at hits 5 and 10; later hits only raise the counter.
                _tempcount++;
                if (_tempcount == 5) {
                    Show_ApprciationText();
                }
				if (_tempcount == 10)
				{
					Show_ApprciationText();
				}
                // CheckHitTrue cancels pending resets on every limb, then this limb schedules a
                // new one, so the combo ends 2 s after the last hit.
                CheckHitTrue();
                Invoke("CheckHitFalse", 2f);
                Text_Up.myScript.Instantaite_Text("+"+_ihealthdecVal, 50f);
                Text_Up.myScript.Instantaite_Text2("Hit " + _tempcount, -100f);
            }

			if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_L1
				|| PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_R1
				) {
				// Lifetime counts are bumped per landed hit, read and written back in PlayerPrefs.
				PlayerPrefs.SetInt(MyGamePrefs.Count_Punches, PlayerPrefs.GetInt(MyGamePrefs.Count_Punches) + 1);
			}
			if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_BackMidR1
				|| PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_HighL1
				|| PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_HighR1
				|| PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_MidR1
				|| PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.LowKickRound_R1
				) {
				PlayerPrefs.SetInt(MyGamePrefs.Count_Kicks, PlayerPrefs.GetInt(MyGamePrefs.Count_Kicks) + 1);
			}

		}

		// Runs for every registered hit during the tutorial, even when the AI is already dead.
		if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
		{
			if (TutorialManager.myScript != null)
			{
				TutorialManager.myScript.Check_Tut();
			}
		}


    }

    void AfterHit() {
        PlayercanHit = false;
    }

	/// <summary>
	/// Random.Range with an int upper bound excludes it, so any of the five entries can be picked.
	/// </summary>
	public static string[] _stringsAppr = new string[] { "Excellent", "Good", "Fantastic", "You're Great", "Awesome" };

	public void CheckHitFalse() {
        Is_HitCountInc = false;
        _tempcount = 0;
    }

    public void CheckHitTrue() {
        Is_HitCountInc = true;
        foreach (Player_CollisionHandler limb in PlayerController.myScript.GetComponentsInChildren<Player_CollisionHandler>()) limb.CancelInvoke("CheckHitFalse");
    }

	public void Show_ApprciationText()
	{

		// Stars are capped at 3, so later praise shows text without adding a star.
		if (GameManager.myScript.StarCount < 3)
		{
			GameManager.myScript.StarCount++;
			print("Added Star");
		}

		GameManager.myScript.Text_Appre.GetComponent<Text>().text = "" + _stringsAppr[Random.Range(0, _stringsAppr.Length)];
		// Spins in from z 280 while growing to full size over 1 s, then shrinks to 0 after a 1.5 s
		// delay.
		iTween.RotateFrom(GameManager.myScript.Text_Appre.gameObject, iTween.Hash("z", 280, "time", 1f, "delay", 0, "easeType", iTween.EaseType.easeOutElastic, "islocal", true));
		iTween.ScaleTo(GameManager.myScript.Text_Appre.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easeType", iTween.EaseType.easeOutElastic, "islocal", true));
		iTween.ScaleTo(GameManager.myScript.Text_Appre.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 1.5f, "easeType", iTween.EaseType.easeOutElastic, "islocal", true));
	}

}
