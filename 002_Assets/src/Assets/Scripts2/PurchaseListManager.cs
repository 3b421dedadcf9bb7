/*
 * Closes the purchase history panel, either to the main panel or back to settings. Both buttons
 * play a click and disable the purchase panel's colliders before starting the fade. They then
 * reset the title text to a marker object's position and register the new current panel. After a
 * one-second wait, colliders on the destination panel are re-enabled. Start localizes the title
 * text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PurchaseListManager : MonoBehaviour {

	public FadeInOut fadeInOut;

	public GameObject mainPanel;
	public GameObject settingsPanel;
	public GameObject purchaseListPanel;

	public GameObject purchaseListText;

	public GameObject purchaseListText_originalPos;

	public VR_HomeManager vr_homeManager;

	public CurrentPanelDistinguisher currentPanelDistinguisher;

	public SoundCtrl soundCtrl;

	// Use this for initialization
	void Start () {
		
		LanguageSet();
	}

	//When the close button is pressed.
	public void OnClickCloseButton(){

		soundCtrl.ClickPlay ();

		DisableBoxCollider2D (purchaseListPanel);

		mainPanel.SetActive (true);
		mainPanel.GetComponent<CanvasGroup> ().alpha = 1.0f;

		fadeInOut.FadeOut (purchaseListPanel, 0.001f);

		MoveText2OriginalPos ();

		currentPanelDistinguisher.CurrentPanelIs (mainPanel);

		StartCoroutine (EnableBoxCollider2D (mainPanel));
	}

	//When the back button is pressed.
	public void OnClickBackButton(){

		soundCtrl.ClickPlay ();

		DisableBoxCollider2D (purchaseListPanel);

		mainPanel.SetActive (true);
		// The main panel is activated at full alpha here too, although Back then cross-dissolves
		// to settings.
		mainPanel.GetComponent<CanvasGroup> ().alpha = 1.0f;

		fadeInOut.CrossDissolve (purchaseListPanel, settingsPanel, 0.001f);

		MoveText2OriginalPos ();

		currentPanelDistinguisher.CurrentPanelIs (settingsPanel);

		StartCoroutine (EnableBoxCollider2D (settingsPanel));
	}

	void MoveText2OriginalPos(){

		purchaseListText.GetComponent<RectTransform> ().localPosition = purchaseListText_originalPos.GetComponent<RectTransform>().localPosition;

	}

	/// <summary>
	/// Edge colliders named Collider_L, Collider_R, Collider_T or Collider_B also reset the H and V
	/// counters on their parent's ColliderItem. That parent is expected to carry a ColliderItem.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel){
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider> ();

		for (int i = 0; i < bcs.Length; i++) {

			bcs [i].enabled = false;

			string bcName = bcs [i].name;

			if (bcs [i].gameObject.name.Equals ("Collider_L") || bcs [i].gameObject.name.Equals ("Collider_R")
				|| bcs [i].gameObject.name.Equals ("Collider_T") || bcs [i].gameObject.name.Equals ("Collider_B")) {

				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
			}
		}
	}

	/// <summary>
	/// Waits one second, then enables at most two colliders named EnableCollider_V or
	/// EnableCollider_H, stopping at the second one found.
	/// </summary>
	IEnumerator EnableBoxCollider2D(GameObject _panel){
		yield return new WaitForSeconds(1.0f);

		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider> ();

		int enableColliderNum = 0;
		for(int i = 0; i < bcs.Length; i++) {
			string bcName = bcs [i].name;
			if (bcs [i].gameObject.name.Equals ("EnableCollider_V") || bcs [i].gameObject.name.Equals ("EnableCollider_H")) {
				bcs [i].enabled = true;
				enableColliderNum++;
				if (enableColliderNum.Equals (2)) {
					break;
				}
			}
		}

		for (int i = 0; i < bcs.Length; i++) {

			string bcName = bcs [i].name;

			if (bcs [i].gameObject.name.Equals ("Collider_L") || bcs [i].gameObject.name.Equals ("Collider_R")
				|| bcs [i].gameObject.name.Equals ("Collider_T") || bcs [i].gameObject.name.Equals ("Collider_B")) {

				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
				bcs [i].enabled = false;
			}

			// A collider whose own object has a ColliderItem ends enabled only when collidedNum_H
			// and collidedNum_V both equal 2; the else-if is reached only in that case. Any
			// collider without one ends enabled, including an edge collider that lacks one and was
			// disabled just above.
			if (bcs [i].GetComponent<ColliderItem> () != null) {

				if (!bcs [i].GetComponent<ColliderItem> ().collidedNum_H.Equals (2) || !bcs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals (2)) {
					bcs [i].enabled = false;
				} else if (bcs [i].GetComponent<ColliderItem> ().collidedNum_H.Equals (2) || bcs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals (2)) {
					bcs [i].enabled = true;
				}

			} else {
				bcs [i].enabled = true;
			}
		}
	}

	/// <summary>
	/// A Korean system language gets the Korean label; every other language gets English.
	/// </summary>
	void LanguageSet(){
		switch(Application.systemLanguage){
			
		case SystemLanguage.Korean:
			purchaseListText.GetComponent<Text>().text = "구매 내역";

			break;

		case SystemLanguage.English:
			purchaseListText.GetComponent<Text>().text = "PURCHASE HISTORY";

			break;

		default:
			purchaseListText.GetComponent<Text>().text = "PURCHASE HISTORY";

			break;

		}
	}

		
}
