/*
 * Fades a CanvasGroup alert in or out as a coroutine, stepping alpha by 0.1 every 0.015 seconds;
 * showing first places the alert one unit in front of the viewer's head, and hiding deactivates it
 * once alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AlertControl : MonoBehaviour {
    
    public CanvasGroup GoHomeAlertCanvas;
    public CanvasGroup PaymentAlertCanvas;
    public Viewer_ObjectControl Viewer_ObjectControl;

    public IEnumerator AlertMessageOnOff(CanvasGroup Alpha, bool isOn)
    {
        if (isOn)
        {
            Alpha.gameObject.SetActive(true);
            // Parenting to Head first puts the local offset in front of the head's current pose;
            // reparenting to this object then keeps that spot without following later head
            // movement.
            Alpha.transform.parent = Viewer_ObjectControl.Head;
            Alpha.transform.localPosition = new Vector3(0, 0, 1.0f);
            Alpha.transform.localEulerAngles = Vector3.zero;
            Alpha.transform.parent = transform;
            Alpha.transform.localScale = new Vector3(1, 1, 1);
        }

        while (isOn)
        {
            if (Alpha.alpha.Equals(1.0f))
            {
                break;
            }
            else
            {
                Alpha.alpha += 0.1f;
                yield return new WaitForSeconds(0.015f);
            }                
        }

        while (!isOn)
        {
            if (Alpha.alpha.Equals(0.0f))
            {
                Alpha.gameObject.SetActive(false);
                break;
            }
            else
            {
                Alpha.alpha -= 0.1f;
                yield return new WaitForSeconds(0.015f);
            }
             

        }
        
    }

}
