/*
 * Closes the home scene's three VR keyboards through one routine. The routine clears the pending
 * key combination and re-enables the upper cursor button's collider. For a visible keyboard it
 * also disables the colliders, fades the keyboard out and, if it was current, hands focus back to
 * the previous panel, whose colliders reopen after a second.
 */
using UnityEngine;
using System.Collections;

// 홈 씬 VR 키보드 닫기: 검색 키보드(KeyBoardPanel), 공용 키보드(KeyBoardPanel_public), 숫자 키패드(NumberKeyBoardPanel_public).
// 키보드는 입력칸이 있는 패널에서 열리므로(CurrentPanelIs(키보드)), 닫으면 그 패널(previousPanel)로 돌아간다.
public class KeyboardManager : MonoBehaviour {

	public FadeInOut fadeInOut;
	public GameObject keyboardPanel;
	public GameObject keyboardPanel_originalPos;
	public GameObject keyboardPanel_public;
	public GameObject numberKeyboardPanel_public;
	public GameObject upperCursorOnOffButton;

	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public ObjectMovementCtrl objectMovementCtrl;
	public SoundCtrl soundCtrl;

	float fadeSpeed = 0.001f;

	// 검색 키보드
	public void OnClickCloseButton(){
		soundCtrl.ClickPlay ();
		CloseKeyboard (keyboardPanel);
		// The move runs even when the keyboard was already hidden, so the search keyboard always
		// returns to keyboardPanel_originalPos.
		objectMovementCtrl.Move2dObject (keyboardPanel, keyboardPanel_originalPos.GetComponent<RectTransform> ().localPosition);
	}

	// 공용 키보드 (모드 변경 시 ModeChange에서도 부름)
	public void OnClickCloseButton_public(){
		soundCtrl.ClickPlay ();
		CloseKeyboard (keyboardPanel_public);
	}

	// 숫자 키패드
	public void OnClickCloseButton_numberPublic(){
		soundCtrl.ClickPlay ();
		CloseKeyboard (numberKeyboardPanel_public);
	}

	void CloseKeyboard(GameObject _keyboard){
		// 다음에 여는 입력칸에 이번 글자가 이어지지 않게 조합 중인 글자를 비운다
		_keyboard.GetComponent<VRKeyBoard_Ctrl> ().ClearKeyCombs ();
		// The cursor button's collider is turned back on even if the keyboard was already closed.
		upperCursorOnOffButton.GetComponent<BoxCollider> ().enabled = true;

		if (!_keyboard.activeSelf) {
			return;
		}
		DisableBoxCollider2D (_keyboard);
		fadeInOut.FadeOut (_keyboard, fadeSpeed);

		// If another panel has become current since the keyboard opened, focus is left alone and
		// no panel's colliders are reopened.
		if (currentPanelDistinguisher.currentPanel == _keyboard) {
			GameObject _panel = currentPanelDistinguisher.previousPanel;
			currentPanelDistinguisher.CurrentPanelIs (_panel);
			StartCoroutine (EnableBoxCollider2D (_panel));
		}
	}

	void DisableBoxCollider2D(GameObject _panel){
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider> ();
		for (int i = 0; i < bcs.Length; i++) {
			bcs [i].enabled = false;

			string n = bcs [i].name;
			// Edge colliders zero their parent ColliderItem's counts as they are switched off, so
			// the parent must carry a ColliderItem.
			if (n.Equals ("Collider_L") || n.Equals ("Collider_R") || n.Equals ("Collider_T") || n.Equals ("Collider_B")) {
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
			}
		}
	}

	IEnumerator EnableBoxCollider2D(GameObject _panel){
		yield return new WaitForSeconds (1.0f);

		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider> ();

		int enableColliderNum = 0;
		for (int i = 0; i < bcs.Length; i++) {
			string n = bcs [i].name;
			if (n.Equals ("EnableCollider_V") || n.Equals ("EnableCollider_H")) {
				bcs [i].enabled = true;
				enableColliderNum++;
				if (enableColliderNum.Equals (2)) {
					break;
				}
			}
		}

		for (int i = 0; i < bcs.Length; i++) {
			string n = bcs [i].name;
			if (n.Equals ("Collider_L") || n.Equals ("Collider_R") || n.Equals ("Collider_T") || n.Equals ("Collider_B")) {
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
				bcs [i].enabled = false;
			}

			if (bcs [i].GetComponent<ColliderItem> () != null) {
				// A collider with its own ColliderItem is on only when both counts are exactly 2,
				// and any collider without one ends up on.
				if (!bcs [i].GetComponent<ColliderItem> ().collidedNum_H.Equals (2) || !bcs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals (2)) {
					bcs [i].enabled = false;
				} else {
					bcs [i].enabled = true;
				}
			} else {
				bcs [i].enabled = true;
			}
		}
	}
}
