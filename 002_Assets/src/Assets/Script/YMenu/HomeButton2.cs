/*
 * Runs a hover-dwell menu button that selects the cinema mode: the Cursor-tagged collider entering
 * fades it from alpha 0.7 to 1.0 and grows it to 1.1 times its rest scale over 0.1 s. After
 * GData.HomeButtonTimeLimit seconds of uninterrupted hover, Update sets GData.RayCastLong to 15.5
 * and GData.whereAreYou to cinema, then sends clBundleSee to CPU. Leaving cancels the dwell and
 * reverses the fade over 0.15 s.
 */
using UnityEngine;

public class HomeButton2 : MonoBehaviour 
{
    int counter, fadeInt;
    float lookTime, animationTime, fadeInTime, fadeOutTime, scaleTimes;
    bool isLookButton;
    Renderer rend;
    Color tempColor, firstColor;
    Vector3 buttonScale, tempScale, firstScale;
    GameObject CPU, cursorFront;

    void Start() 
    {
        counter = 0;
        fadeInt = 0;

        lookTime = 0.0f;
        animationTime = 0.0f;
        isLookButton = false;
        fadeInTime = 0.1f;
        fadeOutTime = 0.15f;
        scaleTimes = 1.1f;

        buttonScale = transform.localScale;
        // tempScale starts as the rest scale because the fades write only x and y, so z keeps its
        // rest value.
        tempScale = buttonScale;

        rend = GetComponent<Renderer>();
        rend.enabled = true;
        tempColor = rend.material.color;
        tempColor.a = 0.7f;
        rend.material.color = tempColor;

        CPU = GameObject.Find("CPU");
        cursorFront = GameObject.Find("CursorFront");
	}
	

	void Update () 
    {
        if (fadeInt == 1)
        {
            animationTime += Time.deltaTime;
            tempColor.a = (1.0f - firstColor.a) / fadeInTime * animationTime + firstColor.a;
            rend.material.color = tempColor;

            tempScale.x = (buttonScale.x * scaleTimes - firstScale.x) / fadeInTime * animationTime + firstScale.x;
            tempScale.y = (buttonScale.y * scaleTimes - firstScale.y) / fadeInTime * animationTime + firstScale.y;
            transform.localScale = tempScale;

            if (animationTime >= fadeInTime)
            {
                tempColor.a = 1.0f;
                rend.material.color = tempColor;
                fadeInt = 0;
            }
        }
        else if (fadeInt == -1)
        {
            animationTime += Time.deltaTime;
            // Fade-out ramps from the captured alpha back to 0.7; from 1.0, at 0.075 s it is
            // (0.7-1.0)/0.15*0.075+1.0 = 0.85.
            tempColor.a = (0.7f - firstColor.a) / fadeOutTime * animationTime + firstColor.a;
            rend.material.color = tempColor;

            // Scale returns toward the rest scale, so from 1.1 at 0.075 s x =
            // (1-1.1)/0.15*0.075+1.1 = 1.05.
            tempScale.x = (buttonScale.x - firstScale.x) / fadeOutTime * animationTime + firstScale.x;
            tempScale.y = (buttonScale.y - firstScale.y) / fadeOutTime * animationTime + firstScale.y;
            transform.localScale = tempScale;

            if (animationTime >= fadeOutTime)
            {
                tempColor.a = 0.7f;
                rend.material.color = tempColor;
                fadeInt = 0;
            }
        }

        if (isLookButton == true)
        {
            lookTime += Time.deltaTime;
            // Clearing the timer and flag makes the selection fire once per hover; the cursor must
            // leave and re-enter to fire it again.
            if (lookTime >= GData.HomeButtonTimeLimit)
            {
                counter = counter + 1;
                lookTime = 0.0f;
                isLookButton = false;

                GData.RayCastLong = 15.5f;
                GData.whereAreYou = "cinema";

                // Globals are written first, and SendMessage runs immediately, so clBundleSee is
                // handled with the new values in place.
                CPU.SendMessage("clBundleSee");
            }
        }
	}

    void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.tag == "Cursor")
        {
            cursorFront.SendMessage("LockOn", GData.HomeButtonTimeLimit);
            fadeInt = 1;
            animationTime = 0.0f;
            isLookButton = true;
            firstColor = rend.material.color;
            firstScale = transform.localScale;
        }
    }

    void OnTriggerExit(Collider other) 
    {
        if(other.gameObject.tag == "Cursor")
        {
            cursorFront.SendMessage("LockOff");
            fadeInt = -1;
            lookTime = 0.0f;
            animationTime = 0.0f;
            isLookButton = false;
            firstColor = rend.material.color;
            firstScale = transform.localScale;
        }
    }
}
