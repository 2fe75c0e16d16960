/*
 * Bridges fight-screen UI buttons to the player: it fills the HUD icon and name from which player
 * object is active, toggles crouching and swiping, and fires the three special attacks. A special
 * attack runs only when its SuperPower panel reports it ready; it then starts the attack through
 * PlayerController, refills that panel, and a coroutine later turns off root motion on the
 * player's Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
public class PlayArea_Controller : MonoBehaviour {
	/// <summary>
	/// Static handle assigned in Awake for other scripts.
	/// </summary>
	public static PlayArea_Controller myScript;

	public GameObject MyPlayer;
	public Animator MyAnimator;
	public Image PlayerIcon;
	public Sprite[] SPlayerIcons;
	public GameObject Panel_Timer, Panel_BossBar;
	public Text Text_PlayerName;

	public GameObject Power_Punch, Power_AxeKick, Power_FootBazo;

	void Awake() {
		myScript = this;
	}

	/// <summary>
	/// Icon index 0 with "i-Man" for Player_Male2, index 2 with "Mr.Mask" for Player_Male; any
	/// other player leaves the HUD unchanged.
	/// </summary>
	public void SetPlayerHUD() {
		if (MyPlayer == GameManager.myScript.Player_Male2) {
			PlayerIcon.sprite = SPlayerIcons[0];
			Text_PlayerName.text = "i-Man";
		} else if (MyPlayer == GameManager.myScript.Player_Male) {
			PlayerIcon.sprite = SPlayerIcons[2];
			Text_PlayerName.text = "Mr.Mask";
		}
	}


	/// <summary>
	/// Holding crouch sets animation value 5 and blocks swiping; releasing sets 0 and allows
	/// swiping again, so both calls are needed as a pair.
	/// </summary>
	public void BtnAct_Crouch(bool _isCrouch) {
		if (_isCrouch) {

			MyPlayer.GetComponent<PlayerController>().SetInt_PlayerAnim(5);
			Swipe_Controller.myScript.Is_Swipe = false; // Don't Swipe

		} else {

			MyPlayer.GetComponent<PlayerController>().SetInt_PlayerAnim(0);
			Swipe_Controller.myScript.Is_Swipe = true; // Can Swipe

		}
	}


	public void SpecialPlayerAttack_PuchR1() {
		// Nothing happens unless the power is ready; after firing, RefillPower is called to start
		// recharging it.
		if (Power_Punch.GetComponent<SuperPower>().Is_PowerPuch) {
			PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Special_PunchR1);
			// Started by name, so the string must match the coroutine's method name exactly.
			StartCoroutine("SetRootmotion");
			Power_Punch.GetComponent<SuperPower>().RefillPower(SuperPower.Powers.PowerPunch);
		}
	}

	public void SpecialPlayerAttack_AxeKick() {
		if (Power_AxeKick.GetComponent<SuperPower>().Is_AxeKick) {
			PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Special_AxeKick);
			StartCoroutine("SetRootmotion");
			Power_AxeKick.GetComponent<SuperPower>().RefillPower(SuperPower.Powers.AxeKick);
		}
	}

	public void SpecialPlayerAttack_FootBazo() {
		if (Power_FootBazo.GetComponent<SuperPower>().Is_FootBazo) {
			PlayerController.myScript.PlayerAttack(PlayerController.PlayerAnimStates.Special_FootBazo);
			StartCoroutine("SetRootmotion");
			Power_FootBazo.GetComponent<SuperPower>().RefillPower(SuperPower.Powers.FootBazo);
		}
	}

	/// <summary>
	/// Unlike BtnAct_Crouch, this skips the call when no Swipe_Controller instance is present.
	/// </summary>
	public void SetSwipe(bool _swipe) {
		if (Swipe_Controller.myScript != null) {
			Swipe_Controller.myScript.Is_Swipe = _swipe;
		}
	}

	IEnumerator SetRootmotion() {
		yield return new WaitForSeconds(0);
		// About one second after the special move begins, root motion on MyPlayer's Animator is
		// switched off.
		yield return new WaitForSeconds(1); // time for start special move
		MyPlayer.GetComponent<Animator>().applyRootMotion = false;
	}

}
