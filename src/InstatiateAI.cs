/*
 * Moves AI fighters on the left and right through three stages. LEFTAI/RIGHTAI hold fighters not
 * yet placed, WaitingAIL/WaitingAIR hold fighters parked on WaitPos slots, and AttackingAI holds
 * fighters sent to the fight position. GoToWaitPos puts unplaced fighters into free slots, marking
 * each slot Occupied and recording its occupant. Attack then picks a side, and
 * LeftAttack/RightAttack free one occupied slot and send its fighter in. The slot state in WaitPos
 * and the list membership must change together, because the attack code finds fighters through the
 * slots. Update binds the A, S and D keys to these steps and to boss generation.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstatiateAI : MonoBehaviour
{
		public static InstatiateAI Instance;
		public GameObject L_AI;
		public GameObject R_AI;
		public List<GameObject> LEFTAI;
		public List<GameObject> RIGHTAI;

		public List<GameObject> WaitingAIL;
		public List<GameObject> WaitingAIR;
		public List<GameObject> AttackingAI;

		public List<GameObject> LWaitpos;
		public List<GameObject> RWaitpos;
		public int MaxAIinLevel;

		void Awake ()
		{
				Instance = this;

				// The integer form of Random.Range excludes the upper bound, so this gives 2, 3 or
				// 4.
				MaxAIinLevel = Random.Range (2, 5);
		}

		// Use this for initialization
		void Start ()
		{

		}

		public void GoToWaitPos ()
		{
				// After a fighter is placed it is removed, so the next free slot in the same scan
				// takes the fighter that shifted into index i. Example: with fighters A and B and
				// three free slots, A fills slot 0 and B fills slot 1. Slot 2 is skipped because
				// the list is empty, and the outer loop then ends because 1 <= 0 is false.
				for (int i = 0; i <= LEFTAI.Count; i++) {
						for (int j = 0; j < LWaitpos.Count; j++) {
								// The Count test stops placement once the list empties partway
								// through the slot scan.
								if ((LWaitpos [j].GetComponent<WaitPos> ().Slot_Status == WaitPos.SlotStatus.Free) && (LEFTAI.Count > 0)) {	
										LEFTAI [i].GetComponent<AIChar_Handler> ().MoveTo_SlotPos (LWaitpos [j].transform);
										LWaitpos [j].GetComponent<WaitPos> ().Slot_Status = WaitPos.SlotStatus.Occupied;
										LWaitpos [j].GetComponent<WaitPos> ().CurrentObj = LEFTAI [i];
										WaitingAIL.Add (LEFTAI [i]);
										LEFTAI.Remove (LEFTAI [i]);
								}
						}
				}

				for (int i = 0; i <= RIGHTAI.Count; i++) {
						for (int j = 0; j < RWaitpos.Count; j++) {
								if ((RWaitpos [j].GetComponent<WaitPos> ().Slot_Status == WaitPos.SlotStatus.Free) && (RIGHTAI.Count > 0)) {	
										RIGHTAI [i].GetComponent<AIChar_Handler> ().MoveTo_SlotPos (RWaitpos [j].transform);
										RWaitpos [j].GetComponent<WaitPos> ().Slot_Status = WaitPos.SlotStatus.Occupied;
										RWaitpos [j].GetComponent<WaitPos> ().CurrentObj = RIGHTAI [i];
										WaitingAIR.Add (RIGHTAI [i]);
										RIGHTAI.Remove (RIGHTAI [i]);
								}
						}
				}
		}

		public void Attack ()
		{
				// A 0 or 1 coin flip, used only when both sides have fighters waiting.
				int temp = Random.Range (0, 2);
				if ((WaitingAIL.Count > 0) && WaitingAIR.Count > 0) {
						if (temp == 0) {
								LeftAttack ();
						} else {
								RightAttack ();
						}
				} else if (WaitingAIL.Count == 0) {
						RightAttack ();
				} else {
						LeftAttack ();
				}
		}

		public void LeftAttack ()
		{
				if (WaitingAIL.Count != 0) {
						int temp = Random.Range (0, WaitingAIL.Count);
						// With one fighter waiting, the loop finds the slot whose CurrentObj is
						// set, frees it and sends WaitingAIL[0].
						if (WaitingAIL.Count == 1) {
								for (int i = 0; i < LWaitpos.Count; i++) {
										if (LWaitpos [i].GetComponent<WaitPos> ().CurrentObj != null) {
												temp = i;
												LWaitpos [temp].GetComponent<WaitPos> ().Slot_Status = WaitPos.SlotStatus.Free;
												AttackingAI.Add (WaitingAIL [0]);
												WaitingAIL.Remove (WaitingAIL [0]);
												LWaitpos [temp].GetComponent<WaitPos> ().CurrentObj = null;
												AttackingAI [AttackingAI.Count - 1].GetComponent<AIChar_Handler> ().MoveTo_Attackpos (AIChar_Generator.myScript.AI_FightPosR.transform);
										}
								}
						} else {
								int ran;
								// Draws random slot indices until one holds a fighter. This ends
								// only if the slot occupants match WaitingAIL, which holds at
								// least two fighters in this branch.
								do ran = Random.Range (0, LWaitpos.Count);
								while (LWaitpos [ran].GetComponent<WaitPos> ().CurrentObj == null);
								LWaitpos [ran].GetComponent<WaitPos> ().Slot_Status = WaitPos.SlotStatus.Free;
								// The occupant is read here and in the next line before CurrentObj
								// is cleared, so these lines must keep this order.
								AttackingAI.Add (LWaitpos [ran].GetComponent<WaitPos> ().CurrentObj);
								WaitingAIL.Remove (LWaitpos [ran].GetComponent<WaitPos> ().CurrentObj);
								LWaitpos [ran].GetComponent<WaitPos> ().CurrentObj = null;
								AttackingAI [AttackingAI.Count - 1].GetComponent<AIChar_Handler> ().MoveTo_Attackpos (AIChar_Generator.myScript.AI_FightPosR.transform);
						}
				}
		}

		/// <summary>
		/// Mirrors LeftAttack, using the right-side lists and slots.
		/// </summary>
		public void RightAttack ()
		{
				if (WaitingAIR.Count != 0) {
						int temp = Random.Range (0, WaitingAIR.Count);
						if (WaitingAIR.Count == 1) {
								for (int i = 0; i < RWaitpos.Count; i++) {
										if (RWaitpos [i].GetComponent<WaitPos> ().CurrentObj != null) {
												temp = i;
												RWaitpos [temp].GetComponent<WaitPos> ().Slot_Status = WaitPos.SlotStatus.Free;
												AttackingAI.Add (WaitingAIR [0]);
												WaitingAIR.Remove (WaitingAIR [0]);
												RWaitpos [temp].GetComponent<WaitPos> ().CurrentObj = null;
												AttackingAI [AttackingAI.Count - 1].GetComponent<AIChar_Handler> ().MoveTo_Attackpos (AIChar_Generator.myScript.AI_FightPosR.transform);
										}
								}
						} else {
								int ran;
								do ran = Random.Range (0, RWaitpos.Count);
								while (RWaitpos [ran].GetComponent<WaitPos> ().CurrentObj == null);
								RWaitpos [ran].GetComponent<WaitPos> ().Slot_Status = WaitPos.SlotStatus.Free;
								AttackingAI.Add (RWaitpos [ran].GetComponent<WaitPos> ().CurrentObj);
								WaitingAIR.Remove (RWaitpos [ran].GetComponent<WaitPos> ().CurrentObj);
								RWaitpos [ran].GetComponent<WaitPos> ().CurrentObj = null;
								AttackingAI [AttackingAI.Count - 1].GetComponent<AIChar_Handler> ().MoveTo_Attackpos (AIChar_Generator.myScript.AI_FightPosR.transform);
						}
				}
		}

		/// <summary>
		/// Keys: A places fighters, S sends one fighter to attack, and D asks AIChar_Generator for
		/// a boss.
		/// </summary>
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.A)) {
						InstatiateAI.Instance.GoToWaitPos ();
				}
				if (Input.GetKeyDown (KeyCode.S)) {
						InstatiateAI.Instance.Attack ();
				}
				if (Input.GetKeyDown (KeyCode.D)) {
						AIChar_Generator.myScript.BossGenerate ();
				}
		}
}
