/*
 * Lets the gaze cursor press a curation item, either by dwelling on it or by clicking while it
 * hovers, and forwards the press to CurationDetails.OnClickCurationButton. Entering the trigger
 * picks a polling mode from the camMode and select_option settings and schedules it every 0.02 s.
 * The poller that sees a press cancels itself and calls SelectionWork. Leaving the trigger cancels
 * the pollers, unlocks the front cursor, and returns the thumbnail tint and the object's size to
 * normal.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_CurationDetails : MonoBehaviour
{
    //커서 애니메이션 관련 시간 변수
    float animationTime = 0f;
    public CurationDetails curationDetails;
    public VRCursorManager vrCursorManager;

    //평소 글자 색상
    Color originalColor = Color.white;
    //커서 올렸을 때 글자 색상
    Color hoveredColor = new Color(51.0f / 255.0f, 170.0f / 255.0f, 255.0f / 255.0f);

    //커서 업데이트
    void CursorUpdate()
    {
        // Each tick adds Time.deltaTime to the counter. When the counter reaches
        // animationTimeLimit, it is reset and the press fires exactly once for this hover, with
        // the tint cleared both before and after the handler runs.
        if (animationTime >= vrCursorManager.animationTimeLimit)
        {
            animationTime = 0f;
            CancelInvoke("CursorUpdate");
            UncolorObject();
            SelectionWork();
            UncolorObject();
        }
        else
        {
            animationTime += Time.deltaTime;
        }
    }

    //Timer에서 Cardboard 자석감지 또는 게이즈 실행 후 감지
    void GetTouchDownInvoke()
    {
        if (vrCursorManager.isTouched)
        {
            // The touch flag lives on the shared vrCursorManager, so resetting it here consumes
            // the touch after this object has acted on it.
            CancelInvoke("GetTouchDownInvoke");
            vrCursorManager.isTouched = false;
            SelectionWork();
            UncolorObject();
        }
    }
    //구글 자석 감지 후 선택
    void GoogleMagneticUpdate()
    {
        if (CardboardMagnetSensor.CheckIfWasClicked())
        {
            CancelInvoke("GoogleMagneticUpdate");
            CardboardMagnetSensor.ResetClick();
            SelectionWork();
            UncolorObject();
        }
    }

    //게이즈_ 클릭 기능
    void SelectionWork()
    {
        vrCursorManager.MakeUIObj_Original(gameObject);
        // Selection requires the exact name "CurationItem", while coloring accepts any name
        // containing it. An object named "CurationItem (1)" is tinted on hover but does not call
        // the handler.
        if (gameObject.name.Equals ("CurationItem"))
        {
            curationDetails.OnClickCurationButton();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            // Zeroing here keeps time left over from an earlier hover out of the new dwell count.
            animationTime = 0f;
            if (Load.LoadInt("camMode").Equals(1))
            {
                InvokeRepeating("GetTouchDownInvoke", 0, 0.02f);
                InvokeRepeating("GoogleMagneticUpdate", 0, 0.02f);
			}
			else
			{
                if (Load.LoadBool("select_option"))
                {
                    InvokeRepeating("GetTouchDownInvoke", 0f, 0.02f);
                    InvokeRepeating("GoogleMagneticUpdate", 0f, 0.02f);
                }
                else
                {
                    InvokeRepeating("CursorUpdate", 0, 0.02f);
                }
			}
			vrCursorManager.MakeUIObj_Larger(gameObject);
			// SendMessage calls any LockOn method on cursorFront's components, passing the stored
			// cursorTime integer.
			vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));
			ColorObject();
		}
	}

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            animationTime = 0f;
			// The same two settings are checked as on entry, so the cancelled pollers match the
			// ones that were started, provided the settings did not change during the hover.
			if (Load.LoadInt("camMode").Equals(1))
			{
                CancelInvoke("GetTouchDownInvoke");
				CancelInvoke("GoogleMagneticUpdate");
			}
			else
			{
                if (Load.LoadBool("select_option"))
                {
                    CancelInvoke("GetTouchDownInvoke");
                    CancelInvoke("GoogleMagneticUpdate");
                }
                else
                {
                    CancelInvoke("CursorUpdate");
                }
			}
			vrCursorManager.MakeUIObj_Original(gameObject);
			vrCursorManager.cursorFront.SendMessage("LockOff");
			UncolorObject();
		}
	}

    void ColorObject()
    {
        string name = gameObject.name;
        if (name.Contains("CurationItem"))
        {
            // The tint goes on the RawImage of the child named "Thumbnail", not on this object, so
            // any hovered item must have that child with a RawImage.
            transform.FindChild("Thumbnail").GetComponent<RawImage>().color = hoveredColor;
        }
    }

    void UncolorObject()
    {
        string name = gameObject.name;
        if (name.Contains("CurationItem"))
		{
			transform.FindChild("Thumbnail").GetComponent<RawImage>().color = originalColor;
		}
	}
}
