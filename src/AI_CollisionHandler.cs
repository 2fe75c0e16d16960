/*
 * Hurts the player when this enemy's trigger touches a tagged player body collider while the
 * current AI's animator is in an Attack-tagged state. OnTriggerEnter picks a hurt animation index
 * from the body part and base damage from stamina and health upgrade, and stores the collider.
 * Check_Hit then spawns the hit effect and passes the player base damage plus twice the AI's
 * power. canHit is the shared cooldown flag: the first hit sets it and AfterHit clears it two
 * seconds later.
 */
using UnityEngine;

public class AI_CollisionHandler : MonoBehaviour
{
    /// <summary>
    /// Spawn position for the hit effect created in Check_Hit.
    /// </summary>
    public GameObject mg_EmmisionPos;
    private int _ihurtAnimVal;
    private int _ihelathdecVal;
    public bool canHit = false;
    [HideInInspector] public Collider col;


    private void OnTriggerEnter(Collider _col)
    {
        // Nothing happens before GameManager exists or while the game state is Life.
        if (GameManager.myScript != null && GameManager.myScript.m_GameState != GameManager.e_GameState.Life)
        {
            if (AIChar_Generator.myScript.mg_CurrentAIChar && AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_Animator)
            {
                // In At_A_Time levels the first attacking AI becomes the current AI, so its
                // animator and power drive this hit.
                if (Level_Info.myScript && Level_Info.myScript.m_LevelType == Level_Info.e_LevelType.At_A_Time && InstatiateAI.Instance.AttackingAI.Count != 0)
                {
                    AIChar_Generator.myScript.mg_CurrentAIChar = InstatiateAI.Instance.AttackingAI[0];
                }

                // Only layer 0 is checked, and a contact counts just while that layer's current
                // state carries the Attack tag.
                AnimatorStateInfo animState = AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_Animator.GetCurrentAnimatorStateInfo(0);

                if (_col.transform.tag == "Player_Leg_L" &&
                    animState.IsTag("Attack"))
                {
                    this.col = _col;
                    _ihurtAnimVal = 2;
                    // Example: with PHealthUpval 2 and PStamina 3.7, the int cast truncates before
                    // doubling, giving 10 - 3*2 = 4. Below that upgrade the result would be 10 - 3
                    // = 7.
                    if (GameManager.myScript.PHealthUpval >= 2)
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina * 2;
                    else
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina;
                    Check_Hit();
                    // The sound plays on every qualifying contact, even when Check_Hit ignores the
                    // hit because of the cooldown.
                    if (SoundsManager.myScript != null)
                    {
                        SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Punch2, false);
                    }
                }
                else if (_col.transform.tag == "Player_Leg_R" &&
                    animState.IsTag("Attack"))
                {
                    this.col = _col;
                    _ihurtAnimVal = 3;
                    if (GameManager.myScript.PHealthUpval >= 2)
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina * 2;
                    else
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina;
                    Check_Hit();
                    if (SoundsManager.myScript != null)
                    {
                        SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Kick2, false);
                    }
                }
                else if (_col.transform.tag == "Player_Chest" &&
                    animState.IsTag("Attack"))
                {
                    this.col = _col;
                    _ihurtAnimVal = 0;
                    if (GameManager.myScript.PHealthUpval >= 2)
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina * 2;
                    else
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina;
                    Check_Hit();
                    if (SoundsManager.myScript != null)
                    {
                        SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Kick1, false);
                    }
                }
                else if (_col.transform.tag == "Player_Head" &&
                    animState.IsTag("Attack"))
                {
                    this.col = _col;
                    _ihurtAnimVal = 1;
                    if (GameManager.myScript.PHealthUpval >= 2)
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina * 2;
                    else
                        _ihelathdecVal = 10 - (int)GameManager.myScript.PStamina;
                    Check_Hit();
                    if (SoundsManager.myScript != null)
                    {
                        SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Punch1, false);
                    }
                }
            }
        }
    }

    private void Check_Hit()
    {
        // canHit being true means a hit landed within the last two seconds, so further contacts
        // are ignored.
        if (canHit)
            return;

        canHit = true;
        // The cooldown starts even when the player or AI is dead and no damage follows.
        this.Invoke("AfterHit",2f);

        if (col.GetComponentInParent<PlayerController>().PlayerState != PlayerController.PlayerAnimStates.Dead && this.GetComponentInParent<AIChar_Handler>().m_AIState != AIChar_Handler.e_AIState.AI_Dead)
        {
            GameObject g = Instantiate(GameManager.myScript.mg_AIHitFX, mg_EmmisionPos.transform.position, Quaternion.identity);
            Destroy(g, 1.00f);
            int powerValue = AIChar_Generator.myScript.mg_CurrentAIChar.GetComponentInParent<AIChar_Handler>().AI_Power;
            // Example: base damage 9 with AI_Power 3 gives 9 + 3*2 = 15.
            col.GetComponentInParent<PlayerController>().Call_PlayerHurt(_ihurtAnimVal, (_ihelathdecVal + (powerValue * 2)));

        }
    }
    void AfterHit()
    {
        canHit = false;
    }
}
