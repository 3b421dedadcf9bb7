/*
 * Makes one keyboard key respond to the gaze cursor. Entering its trigger highlights and enlarges
 * the key, locks the cursor and starts a 0.02 s poll chosen from saved settings: either a dwell
 * timer, or checks for a Fire1 press and a magnet click. When a poll fires, it stops itself,
 * restores the colour and forwards the key to VRKeyBoard_Ctrl through SelectionWork. Leaving the
 * trigger cancels the polls and undoes the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRKeyBoard_Key : MonoBehaviour {

	public VRCursorManager vrCursorManager;
	public SoundCtrl soundCtrl;

	public VRKeyBoard_Ctrl VRKeyBoard_Ctrl;

	public string Key;

	private float runningTime;

	private Color originalColor = (new Color(0.5294118f, 0.5294118f, 0.5294118f, 0.3019608f));
	private Color hoveredColor = new Color(0.2f, 0.6666667f, 1, 1);

	// Button Value [0] = Keys, [1] = Delete
	public int ButtonValue;

	/// <summary>
	/// Accumulates time while the cursor stays on the key; once the total reaches the cursor
	/// manager's limit, loaded from cursorTime, the key is pressed.
	/// </summary>
	void KeyBoardUpdate()
	{
		runningTime += Time.deltaTime;

		if( this.runningTime >= vrCursorManager.animationTimeLimit )
		{
			this.vrCursorManager.cursorFront.SendMessage("LockOff");
			CancelInvoke("KeyBoardUpdate");
			UncolorObject();
			soundCtrl.ClickPlay();
			SelectionWork();
		}
	}

	void GetTouchDownInvoke()
	{
		if( Input.GetAxis("Fire1")>0 )
		{
			CancelInvoke("GetTouchDownInvoke");
			UncolorObject();
			soundCtrl.ClickPlay();
			SelectionWork();
		}
	}
	
	void GoogleMagneticUpdate()
	{
		if( CardboardMagnetSensor.CheckIfWasClicked() )
		{
			CancelInvoke("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick();
			SelectionWork();
			UncolorObject();
		}
	}

	/// <summary>
	/// ButtonValue 0 types this key's Key string and 1 clears all text; any other value only plays
	/// the click.
	/// </summary>
	void SelectionWork()
	{
		soundCtrl.ClickPlay();
		if( ButtonValue.Equals(0) )
		{
			VRKeyBoard_Ctrl.InputKey(this.Key);
		}
		else if( ButtonValue.Equals(1) )
		{
			VRKeyBoard_Ctrl.TextAllDelete();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if( other.CompareTag("Cursor") )
		{
			runningTime = 0.0f;

			// camMode 1, or a true select_option setting, chooses button and magnet polling;
			// otherwise the dwell timer runs. OnTriggerExit makes the same choice so it cancels
			// the matching invoke.
			if( Load.LoadInt("camMode").Equals(1) )
			{
				InvokeRepeating("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating("GoogleMagneticUpdate", 0.0f, 0.02f);
			}
			else
			{
				if( Load.LoadBool("select_option") )	// Cardboard
				{
					InvokeRepeating("GetTouchDownInvoke", 0.0f, 0.02f);
					InvokeRepeating("GoogleMagneticUpdate", 0.0f, 0.02f);
				}
				else									// GearVR
				{
					InvokeRepeating("KeyBoardUpdate", 0.0f, 0.02f);
				}
			}

			vrCursorManager.MakeUIObj_Larger(this.gameObject);
			vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));

			ColorObject();
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if( other.CompareTag("Cursor") )
		{
			if( Load.LoadInt("camMode").Equals(1) )
			{
				CancelInvoke("GetTouchDownInvoke");
				CancelInvoke("GoogleMagneticUpdate");
			}
			else
			{
				if( Load.LoadBool("select_option") )	// Cardboard
				{
					CancelInvoke("GetTouchDownInvoke");
					CancelInvoke("GoogleMagneticUpdate");
				}
				else									// GearVR
				{
					CancelInvoke("KeyBoardUpdate");
				}
			}
			
			vrCursorManager.MakeUIObj_Original(this.gameObject);
			vrCursorManager.cursorFront.SendMessage("LockOff");

			UncolorObject();
		}
	}
	
	void ColorObject()
	{
		GetComponent<Image>().color = hoveredColor;
	}
	
	void UncolorObject()
	{
		GetComponent<Image>().color = originalColor;
	}
}
