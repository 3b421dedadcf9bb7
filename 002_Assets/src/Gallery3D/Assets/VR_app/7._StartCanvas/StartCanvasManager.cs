/*
 * Drives the start screen; Start switches to the VR camera. The start button goes straight to
 * Home-Scene when a member_id is stored, and otherwise cross-dissolves to the login panel. The
 * help button fades in the credit panel and plays it. Each panel change disables the outgoing
 * panel's colliders first and re-enables the target's colliders after a second, so the old panel
 * takes no input while fading.
 */
using UnityEngine;
using System.Collections;

// 시작 화면(Start_Canvas): 시작 버튼, 도움말 버튼(서비스 소개 영상), 그리고 로그인과 가입을 마치면 부르는 StartFunc(메인으로 넘기기).
// 로그인한 적이 있으면(로그아웃, 탈퇴 때 member_id가 지워진다) 시작 버튼으로 바로 메인에 들어간다.
public class StartCanvasManager : MonoBehaviour {

	public GameObject startPanel;
	public GameObject loginPanel;
	public GameObject creditPanel;

	public CameraDistinguisher cameraDistinguisher;
	public CreditManager creditManager;
	public FadeInOut fadeInOut;
	public SoundCtrl soundCtrl;
	public CurrentPanelDistinguisher currentPanelDistinguisher;

	void Start () {
		cameraDistinguisher.SetVRCamera ();
	}

	public void OnClickStartButton () {
		soundCtrl.ClickPlay ();

		// Any non-empty stored member_id skips login entirely; only an empty one leads to the
		// login panel.
		if (!Load.LoadString ("member_id").Equals (string.Empty)) {
			StartFunc ();
			return;
		}

		DisableBoxCollider2D (startPanel);
		fadeInOut.CrossDissolve (startPanel, loginPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs (loginPanel);
		StartCoroutine (EnableBoxCollider2D (loginPanel));
	}

	// 도움말: 소개 영상(크레딧) 창을 띄워 재생, 닫기와 스킵은 CreditManager
	public void OnClickHelpButton () {
		soundCtrl.ClickPlay ();

		// The start panel's colliders are disabled but the panel itself is not faded; the credit
		// panel fades in over it.
		DisableBoxCollider2D (startPanel);
		fadeInOut.FadeIn (creditPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs (creditPanel);
		creditManager.PlayCredit ();
		StartCoroutine (EnableBoxCollider2D (creditPanel));
	}

	// 메인으로 넘기기 (LoginManager, PersonalInfoContainer가 회원정보를 저장한 뒤 부른다)
	public void StartFunc () {
		// Loads Home-Scene through AutoFade with a black fade.
		AutoFade.LoadLevel ("Home-Scene", 0.3f, 0.5f, Color.black);
	}

	void DisableBoxCollider2D (GameObject _panel) {
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider> ();
		for (int i = 0; i < bcs.Length; i++) {
			bcs [i].enabled = false;

			string n = bcs [i].name;
			if (n.Equals ("Collider_L") || n.Equals ("Collider_R") || n.Equals ("Collider_T") || n.Equals ("Collider_B")) {
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
			}
		}
	}

	/// <summary>
	/// Reopens colliders only after one second. Up to two EnableCollider_V or EnableCollider_H
	/// colliders are turned on and the edge colliders' counts are reset. Objects with a
	/// ColliderItem reopen only when both of its counts are 2.
	/// </summary>
	IEnumerator EnableBoxCollider2D (GameObject _panel) {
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
				bcs [i].enabled = bcs [i].GetComponent<ColliderItem> ().collidedNum_H.Equals (2) && bcs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals (2);
			} else {
				bcs [i].enabled = true;
			}
		}
	}
}
