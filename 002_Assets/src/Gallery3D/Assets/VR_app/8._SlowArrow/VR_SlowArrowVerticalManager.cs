/*
 * Lets a gaze cursor scroll the panel in curScrollPanelRect vertically through an arrow button.
 * When the cursor enters, the script resets the dwell time, starts the selection mode, stops any
 * scrolling, tints ArrowImg and fades the CanvasGroup in. When it exits, each step is reversed and
 * the arrow fades to half opacity. A completed selection through SelectionWork starts a repeating
 * 10-unit y step every 0.05 s, which runs until the next enter or exit.
 */
using UnityEngine;
using LitJson;
using System;
using System.Security.Cryptography;

public class VR_SlowArrowVerticalManager : MonoBehaviour {

	float animationTime;

	private Color originalColor = Color.white;
	private Color hoveredColor = new Color (1F / 5F, 2F / 3F, 1F);

	public RectTransform curScrollPanelRect;
	public VRCursorManager vrCursorManager;
	public CurrentPanelDistinguisher currentPanelDistinguisher;

	void CursorUpdate () {

		if (animationTime >= vrCursorManager.animationTimeLimit) {

			animationTime = 0f;

			CancelInvoke ("CursorUpdate");
			UncolorObject ();
			SelectionWork ();

		} else {
			animationTime += Time.deltaTime;
		}
	}

	void GetTouchDownInvoke()
	{
		if (vrCursorManager.isTouched)
		{
			CancelInvoke("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;

			SelectionWork();
			UncolorObject ();
		}
	}

	void GoogleMagneticUpdate()
	{
		if (CardboardMagnetSensor.CheckIfWasClicked()) {
			CancelInvoke ("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();

			SelectionWork();
			UncolorObject ();

		}
	}

	void SelectionWork()
	{
		vrCursorManager.MakeUIObj_Original (this.gameObject);

		if (this.gameObject.name.Equals ("SlowArrow_up")) {
			CancelInvoke ("ScrollUpInvRpt");
			CancelInvoke ("ScrollDownInvRpt");
			// SlowArrow_up starts ScrollUpInvRpt, which lowers y by 10 every 0.05 s, about 200
			// units a second; the opposite tick is cancelled first.
			InvokeRepeating ("ScrollUpInvRpt", 0f, 0.05f);
		}

		else if (this.gameObject.name.Equals ("SlowArrow_down")) {
			CancelInvoke ("ScrollUpInvRpt");
			CancelInvoke ("ScrollDownInvRpt");
			// SlowArrow_down starts ScrollDownInvRpt, which raises y by 10 per tick.
			InvokeRepeating ("ScrollDownInvRpt", 0f, 0.05f);			
		}
	}

	void ScrollUpInvRpt()
	{
		float tempX = curScrollPanelRect.localPosition.x;
		float tempY = curScrollPanelRect.localPosition.y;
		// Only y changes; x is kept and z is forced to 0.
		curScrollPanelRect.localPosition = new Vector3 (tempX, tempY - 10f, 0f);
	}

	void ScrollDownInvRpt() {
		float tempX = curScrollPanelRect.localPosition.x;
		float tempY = curScrollPanelRect.localPosition.y;
		curScrollPanelRect.localPosition = new Vector3 (tempX, tempY + 10f, 0f);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Cursor")) {
			animationTime = 0f;

			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0f, 0.02f);
			} else if (Load.LoadBool ("select_option")) {
				InvokeRepeating ("GetTouchDownInvoke", 0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0f, 0.02f);
			} else {
				// Dwell mode is the fallback when camMode is not 1 and select_option is false.
				InvokeRepeating ("CursorUpdate", 0f, 0.02f);
			}

			CancelInvoke ("ScrollUpInvRpt");
			CancelInvoke ("ScrollDownInvRpt");

			vrCursorManager.MakeUIObj_Larger (this.gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));

			ColorObject();
			// Fade-in runs every 0.05 s and stops FadeOutUpdate if the cursor comes back in the
			// middle of a fade.
			InvokeRepeating("FadeInUpdate",0f,0.05f);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag ("Cursor")) {
			animationTime = 0f;

			if (Load.LoadInt ("camMode").Equals (1)) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else if (Load.LoadBool ("select_option")) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else {
				CancelInvoke ("CursorUpdate");
			}

			CancelInvoke ("ScrollUpInvRpt");
			CancelInvoke ("ScrollDownInvRpt");

			vrCursorManager.MakeUIObj_Original (this.gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOff");

			UncolorObject ();

			// Scrolling is cancelled above, before the fade-out starts, so leaving the arrow stops
			// the panel.
			InvokeRepeating ("FadeOutUpdate", 0f, 0.05f);
		}
	}

	void ColorObject() {
		string objName = this.gameObject.name;
		(this.transform.FindChild ("ArrowImg").GetComponent<UnityEngine.UI.Image> ()).color = hoveredColor;
	}

	void UncolorObject()
	{
		string objName = this.gameObject.name;
		(this.transform.FindChild ("ArrowImg").GetComponent<UnityEngine.UI.Image> ()).color = originalColor;
	}

	void FadeInUpdate() { //점점 밝아지는 방식 (투명도: 0.5 ~ 1)
		if (IsInvoking ("FadeOutUpdate")) {
			CancelInvoke ("FadeOutUpdate");
		}

		// Alpha rises by 0.08 per tick and snaps to 1 once it reaches 0.99, so from 0.5 it takes
		// seven ticks.
		GetComponent<CanvasGroup> ().alpha += 0.08f;

		if (GetComponent<CanvasGroup>().alpha >= 0.99f)
		{//창의 투명도가 99%이상이면 투명도는 완전 불투명(100%)
			CancelInvoke("FadeInUpdate");

			GetComponent<CanvasGroup>().alpha = 1f;
		}
	}

	void FadeOutUpdate()
	{ //점점 어두워지는 방식 (투명도: 1 ~ 0.5)
		if (IsInvoking ("FadeInUpdate")) {
			CancelInvoke ("FadeInUpdate");
		}

		GetComponent<CanvasGroup>().alpha -= 0.08f;

		// The 0.58 threshold catches the last step above 0.5, so the fade ends at exactly 0.5
		// instead of going on to 0.44.
		if (GetComponent<CanvasGroup>().alpha <= 0.58f)
		{//창의 투명도가 58%이하면 투명도는 50%
			CancelInvoke("FadeOutUpdate");

			GetComponent<CanvasGroup>().alpha = 0.5f;
		}
	}
}
