/*
 * Turns gaze-cursor hovers into clicks on the job-selection panel's back button and job items.
 * Entry from a collider tagged Cursor enlarges and tints the control and starts either 0.02 s
 * touch and magnet polls or dwell timing against vrCursorManager.animationTimeLimit; exit cancels
 * them and restores size and color. SelectionWork routes the back button by the active scene's
 * name and job items to their own JobItemDetail.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VR_JobManager : MonoBehaviour {

	/// <summary>
	/// Set by ColorObject on each hover, because the back button and job items return to different
	/// colors.
	/// </summary>
	Color originalColor;
	Color hoveredColor = new Color (0.2f, 2.0f/3, 1.0f);

	private float animationTime;

	public AdditionalInfoManager additionalInfoManager;
	public JobManager jobManager;
	public VRCursorManager vrCursorManager;

	void CursorUpdate(){
		// Dwell check: with a 2 s limit and a 0.02 delta, the selection fires after about 100
		// added deltas.
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0;
			CancelInvoke("CursorUpdate");
			UncolorObject ();
			SelectionWork ();
		} else {
			animationTime += Time.deltaTime;
		}
	}

	void GetTouchDownInvoke(){
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;
			SelectionWork ();
			UncolorObject ();
		}
	}

	void GoogleMagneticUpdate(){
		if (CardboardMagnetSensor.CheckIfWasClicked()) {
			CancelInvoke("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();
			SelectionWork ();
			UncolorObject ();
		}
	}
		
	void SelectionWork(){
		vrCursorManager.MakeUIObj_Original (gameObject);
		// 직종 화면에서의 뒤로가기 버튼은 시작 화면 추가정보 팝업창과 홈 확인 팝업창의 버튼으로도 이어짐
		if (gameObject.name.Equals ("Button_back")) {
			// The back button acts only in Start-Scene or Home-Scene; in any other scene,
			// selecting it just restores its size.
			if (SceneManager.GetActiveScene ().name.Equals ("Start-Scene"))
				additionalInfoManager.OnClickBackButton_jobPanel ();
			else if (SceneManager.GetActiveScene ().name.Equals ("Home-Scene"))
				jobManager.OnClickBackButton ();
		} else if (gameObject.name.Contains ("JobItem")) {
			gameObject.GetComponent<JobItemDetail> ().OnClickJobItemButton ();
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Cursor")) {

			animationTime = 0;
			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0, 0.02f);
			} else if (Load.LoadBool ("select_option")) {
				InvokeRepeating ("GetTouchDownInvoke", 0, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0, 0.02f);
			} else {
				InvokeRepeating ("CursorUpdate", 0, 0.02f);
			}
				
			vrCursorManager.MakeUIObj_Larger (gameObject);
			// 실시간으로 커서 게이지 업데이트
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));

			ColorObject ();
		} 
	}

	void OnTriggerExit(Collider other){
		if (other.CompareTag ("Cursor")) {

			animationTime = 0;
			if (Load.LoadInt ("camMode").Equals (1)) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else if (Load.LoadBool ("select_option")) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else {
				CancelInvoke ("CursorUpdate");
			}

			vrCursorManager.MakeUIObj_Original (gameObject);
			// 실시간으로 커서 게이지 업데이트
			vrCursorManager.cursorFront.SendMessage ("LockOff");

			UncolorObject ();
		} 
	}

	void ColorObject(){
		string name = gameObject.name;
		if (name.Equals ("Button_back")) {
			originalColor = Color.white;
			GetComponent<Image> ().color = hoveredColor;
		} else if (name.Contains ("JobItem")) {
			// Job items rest as white at alpha 10/255 (about 0.04), nearly transparent, while the
			// back button rests as opaque white.
			originalColor = new Color (1, 1, 1, 10f / 255);
			GetComponent<Image> ().color = hoveredColor;
		}
	}

	void UncolorObject(){
		string name = gameObject.name;
		if (name.Equals ("Button_back")) {
			GetComponent<Image> ().color = originalColor;
		} else if (name.Contains ("JobItem")) {
			GetComponent<Image> ().color = originalColor;
		}
	}
}
