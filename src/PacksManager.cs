/*
 * Runs a three-tab shop overlay for packs, free items and bundles, animated entirely with iTween
 * scale and move tweens plus AlphaScript fades. PacksPage_In opens the overlay on the packs tab,
 * BtnAct_Page switches tabs, and Pages_Out shrinks everything away. Each tab's content strip can
 * slide between two positions through its own Next/Back pair, tracked by a 0/1 index per strip.
 * Tab highlighting is done by swapping the SRed and SGrey sprites, and both opening and closing
 * ask MenuManager to refresh its social buttons when it exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class PacksManager : MonoBehaviour {
	/// <summary>
	/// Static handle set in Awake so other scripts can reach the single instance; it stays null
	/// until this object has woken.
	/// </summary>
	public static PacksManager myScript;

	/// <summary>
	/// Full-screen backdrop image; its raycastTarget is switched on while the overlay is open so
	/// clicks don't reach what lies behind it.
	/// </summary>
	public GameObject AlphaBG;

	/// <summary>
	/// Tab buttons and the back button; the three tabs get SRed when selected and SGrey otherwise.
	/// </summary>
	public GameObject Btn_Pack, Btn_Free, Btn_Bundles, Btn_Back;
	public Sprite SGrey, SRed;

	public GameObject PackPage;
	public GameObject PacksObj;
	public GameObject Btn_NextPack, Btn_PrevPack;
	/// <summary>
	/// Strip position for the packs page: 0 is the start position (x 0), 1 the shifted one (x
	/// -850); only these two values are ever set.
	/// </summary>
	int _pageindexpack;

	public GameObject FreePage;
	public GameObject FreesObj;
	public GameObject Btn_NextFree, Btn_PrevFree;
	int _pageindexfree;

	public GameObject BundlePage;
	public GameObject BundleObj;
	public GameObject Btn_NextBundle, Btn_PrevBundle;
	int _pageindexBundle;

	/// <summary>
	/// Titles paired with the pages: Ttl1 is shown with PackPage, Ttl2 with FreePage and Ttl3 with
	/// BundlePage.
	/// </summary>
	public GameObject Ttl1, Ttl2, Ttl3;
	public GameObject TextMsg;
	public GameObject CoinsPanel;

	/// <summary>
	/// Deactivating right after registering keeps the overlay hidden at scene start while myScript
	/// is already available to callers.
	/// </summary>
	void Awake() {
		myScript = this;
		gameObject.SetActive(false);
	}

	void Start() {
	}

	/// <summary>
	/// Tab switch: 1 reopens through PacksPage_In, 2 and 3 scale their own page and title to 1 and
	/// the others to 0 over 0.25 s; any other value does nothing.
	/// </summary>
	public void BtnAct_Page(int _indesxpage) {
		switch (_indesxpage) {
			// Case 1 reuses the full open sequence, so choosing the packs tab also re-shows the
			// backdrop, buttons and coins and refreshes the social buttons.
			case 1: 
				PacksPage_In();
				break;
			case 2: // free
				// Only pages and titles are tweened here; the tab buttons, back button and coins
				// panel keep whatever scale PacksPage_In gave them.
				iTween.ScaleTo(PackPage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(FreePage.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(BundlePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(Ttl1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(Ttl3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(Ttl2.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

				// Selected-tab highlight: only the free tab gets the red sprite.
				Btn_Pack.GetComponent<Image>().sprite = SGrey;
				Btn_Free.GetComponent<Image>().sprite = SRed;
				Btn_Bundles.GetComponent<Image>().sprite = SGrey;
				break;
			case 3: // bundles
				iTween.ScaleTo(PackPage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(BundlePage.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(FreePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(Ttl1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(Ttl3.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(Ttl2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

				// Same highlight rule with the bundles tab red.
				Btn_Pack.GetComponent<Image>().sprite = SGrey;
				Btn_Free.GetComponent<Image>().sprite = SGrey;
				Btn_Bundles.GetComponent<Image>().sprite = SRed;
				break;
		}
	}

	/// <summary>
	/// Next is accepted only from position 0, so repeated taps while already shifted do nothing.
	/// </summary>
	public void BtnActNext_Pack() {
		if (_pageindexpack == 0) {
			_pageindexpack = 1;
			// Slides the packs strip in local space to x -850 over 0.25 s; Back returns it to x 0.
			iTween.MoveTo(PacksObj.gameObject, iTween.Hash("x", -850, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
			// The button that can no longer act is given 0.5 and the opposite one 1, so the pair
			// always signals which direction is left.
			AlphaScript.AlphFade(Btn_NextPack, 0.5f, 0f, 0.0f, iTween.EaseType.linear, true);
			AlphaScript.AlphFade(Btn_PrevPack, 1, 0f, 0.0f, iTween.EaseType.linear, true);
		}
	}

	/// <summary>
	/// Mirror of BtnActNext_Pack, accepted only from position 1.
	/// </summary>
	public void BtnActBack_Pack() {
		if (_pageindexpack == 1) {
			_pageindexpack = 0;
			iTween.MoveTo(PacksObj.gameObject, iTween.Hash("x", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
			AlphaScript.AlphFade(Btn_PrevPack, 0.5f, 0f, 0.0f, iTween.EaseType.linear, true);
			AlphaScript.AlphFade(Btn_NextPack, 1, 0f, 0.0f, iTween.EaseType.linear, true);
		}
	}

	/// <summary>
	/// The free strip uses a shorter shift, x -245, and a faster 0.15 s move than the packs and
	/// bundles strips.
	/// </summary>
	public void BtnActNext_Free() {
		if (_pageindexfree == 0) {
			_pageindexfree = 1;
			iTween.MoveTo(FreesObj.gameObject, iTween.Hash("x", -245, "time", 0.15f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
			AlphaScript.AlphFade(Btn_NextFree, 0.5f, 0f, 0.0f, iTween.EaseType.linear, true);
			AlphaScript.AlphFade(Btn_PrevFree, 1, 0f, 0.0f, iTween.EaseType.linear, true);
		}
	}

	public void BtnActBack_Free() {
		if (_pageindexfree == 1) {
			_pageindexfree = 0;
			iTween.MoveTo(FreesObj.gameObject, iTween.Hash("x", 0, "time", 0.15f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
			AlphaScript.AlphFade(Btn_PrevFree, 0.5f, 0f, 0.0f, iTween.EaseType.linear, true);
			AlphaScript.AlphFade(Btn_NextFree, 1, 0f, 0.0f, iTween.EaseType.linear, true);
		}
	}

	/// <summary>
	/// Same two-position logic as the packs strip, with the same -850 offset and 0.25 s time.
	/// </summary>
	public void BtnActNext_Bundle() {
		if (_pageindexBundle == 0) {
			_pageindexBundle = 1;
			iTween.MoveTo(BundleObj.gameObject, iTween.Hash("x", -850, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
			AlphaScript.AlphFade(Btn_NextBundle, 0.5f, 0f, 0.0f, iTween.EaseType.linear, true);
			AlphaScript.AlphFade(Btn_PrevBundle, 1, 0f, 0.0f, iTween.EaseType.linear, true);
		}
	}

	public void BtnActBack_Bundle() {
		if (_pageindexBundle == 1) {
			_pageindexBundle = 0;
			iTween.MoveTo(BundleObj.gameObject, iTween.Hash("x", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
			AlphaScript.AlphFade(Btn_PrevBundle, 0.5f, 0f, 0.0f, iTween.EaseType.linear, true);
			AlphaScript.AlphFade(Btn_NextBundle, 1, 0f, 0.0f, iTween.EaseType.linear, true);
		}
	}

	/// <summary>
	/// Opens the overlay on the packs tab: backdrop on, packs page and Ttl1 at full scale, the
	/// other pages and titles at 0, and every control grown to scale 1 over 0.25 s.
	/// </summary>
	public void PacksPage_In() {
		// Enabled before the fade starts so input is blocked from the first frame of the opening.
		AlphaBG.GetComponent<Image>().raycastTarget = true;
		// Backdrop fade uses 0.98 with a 0.25 s value matching the scale tweens.
		AlphaScript.AlphFade(AlphaBG, 0.98f, 0.25f, 0f, iTween.EaseType.linear, true);

		iTween.ScaleTo(PackPage.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(FreePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(BundlePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		// The tab buttons are scaled up here and nowhere else but Pages_Out, so BtnAct_Page relies
		// on this having run first.
		iTween.ScaleTo(Btn_Free.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Btn_Pack.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Btn_Bundles.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Ttl1.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Ttl3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Ttl2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		// TextMsg, Btn_Back and CoinsPanel appear and disappear together with the tabs.
		iTween.ScaleTo(TextMsg.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(CoinsPanel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		Btn_Pack.GetComponent<Image>().sprite = SRed;
		Btn_Free.GetComponent<Image>().sprite = SGrey;
		Btn_Bundles.GetComponent<Image>().sprite = SGrey;

		// Null check lets the overlay work in scenes where no MenuManager instance has registered.
		if (MenuManager.myScript != null)
		{
			MenuManager.myScript.CheckSocialButtons();
		}

	}

	/// <summary>
	/// Closes the overlay by fading the backdrop and scaling every page, tab, title and control to
	/// 0 over 0.25 s.
	/// </summary>
	public void Pages_Out() {
		AlphaScript.AlphFade(AlphaBG, 0f, 0.25f, 0f, iTween.EaseType.linear, false);
		// Turning raycastTarget off here lets clicks pass through again while the fade is still
		// running.
		AlphaBG.GetComponent<Image>().raycastTarget = false;

		// The strip indices and strip positions are not reset, so reopening shows each strip where
		// it was left.
		iTween.ScaleTo(PackPage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(FreePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(BundlePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		iTween.ScaleTo(Btn_Free.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Btn_Pack.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Btn_Bundles.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Ttl1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Ttl2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(Ttl3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		iTween.ScaleTo(TextMsg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(CoinsPanel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		// Refreshed again on close so the menu's social buttons match the overlay being gone.
		if (MenuManager.myScript != null)
		{
			MenuManager.myScript.CheckSocialButtons();
		}

	}

}
