/*
 * Sets the Q&A list heading at start and handles the back button. On back, the list panel fades
 * out, the customer-service panel is marked current, and that panel's colliders are re-armed
 * later. Colliders on the leaving panel go off at once, and the arriving panel's colliders are set
 * one second later by a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class QnAListManager : MonoBehaviour {
	public FadeInOut fadeInOut;
	public GameObject customerServicePanel;
	public GameObject QnAListPanel;
	public Text qnaListText;
	public GameObject keyboardPanel_public;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public ObjectMovementCtrl objectMovementCtrl;
	public ModeChange modeChange;
	public AlertMessageCtrl alertMessageCtrl;

	public LoadingImgCtrl loadingImgCtrl;
	public SoundCtrl soundCtrl;
	public WWWHelper helper;

	/// <summary>
	/// This speed is passed to FadeOut.
	/// </summary>
	float fadeSpeed = 0.001f;

	void Start () {
		LanguageSet ();
	}


	// 뒤로가기 버튼 클릭시 'Q&A List' 패널을 비활성화하고 'Customer Service' 패널을 띄운다
	public void OnClickBackButton() {
		soundCtrl.ClickPlay ();
		DisableBoxCollider2D (QnAListPanel);
		fadeInOut.FadeOut (QnAListPanel, fadeSpeed);
		currentPanelDistinguisher.CurrentPanelIs (customerServicePanel);
		StartCoroutine (EnableBoxCollider2D (customerServicePanel));
	}

	/// <summary>
	/// Turns off every BoxCollider under the panel. Edge colliders named Collider_L, Collider_R,
	/// Collider_T or Collider_B also reset their parent's ColliderItem counters to 0.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel) {
		BoxCollider[] tmpBCs = _panel.GetComponentsInChildren<BoxCollider> ();
		for (int i = 0; i < tmpBCs.Length; i++) {
			tmpBCs [i].enabled = false;
			string tmpBC_name = tmpBCs [i].name;
			if(tmpBC_name.Equals("Collider_L") || tmpBC_name.Equals("Collider_R") || tmpBC_name.Equals("Collider_T") || tmpBC_name.Equals("Collider_B")) {
				tmpBCs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				tmpBCs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
			}
		}
	}

	/// <summary>
	/// Waits one second, then enables at most two colliders named EnableCollider_V or
	/// EnableCollider_H, stopping at the second match.
	/// </summary>
	IEnumerator EnableBoxCollider2D(GameObject _panel) {
		yield return new WaitForSeconds (1);
		BoxCollider[] tmpBCs = _panel.GetComponentsInChildren<BoxCollider> ();
		int numOfEnableCollider = 0;
		for (int i = 0; i < tmpBCs.Length; i++) {
			string tmpBC_name = tmpBCs [i].name;
			if(tmpBC_name.Equals("EnableCollider_V") || tmpBC_name.Equals("EnableCollider_H")) {
				tmpBCs [i].enabled = true;
				numOfEnableCollider++;
				if (numOfEnableCollider.Equals (2))
					break;
			}
		}

		// Second pass: edge colliders reset their parent's counters and are disabled. Next, a
		// collider with its own ColliderItem stays enabled only when both collidedNum_H and
		// collidedNum_V equal 2 (H=2 with V=1 disables it), and a collider without one is enabled.
		for (int i = 0; i < tmpBCs.Length; i++) {
			string tmpBC_name = tmpBCs [i].name;
			if(tmpBC_name.Equals("Collider_L") || tmpBC_name.Equals("Collider_R") || tmpBC_name.Equals("Collider_T") || tmpBC_name.Equals("Collider_B")) {
				tmpBCs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				tmpBCs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
				tmpBCs [i].enabled = false;
			}
			if(tmpBCs[i].GetComponent<ColliderItem> () != null) {
				if(!tmpBCs [i].GetComponent<ColliderItem> ().collidedNum_H.Equals(2) || !tmpBCs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals(2)) {
					tmpBCs [i].enabled = false;
				}
				else if(tmpBCs[i].GetComponent<ColliderItem> ().collidedNum_H.Equals(2) || tmpBCs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals(2)) {
					tmpBCs [i].enabled = true;
				}
			}
			else
				tmpBCs [i].enabled = true;
		}
	}

	/// <summary>
	/// Every branch assigns the same heading, so the text is Q&amp;A for every system language.
	/// </summary>
	void LanguageSet() {
		switch(Application.systemLanguage) {
		case SystemLanguage.Korean:
			qnaListText.text = "Q&A";
			break;

		case SystemLanguage.English:
			qnaListText.text = "Q&A";
			break;

		case SystemLanguage.ChineseSimplified:
			qnaListText.text = "Q&A";
			break;

		default:
			qnaListText.text = "Q&A";
			break;
		}
	}
}
