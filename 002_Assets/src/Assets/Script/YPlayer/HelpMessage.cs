/*
 * Shows a TextMesh message passed to CallHelpMessage, fading it in to alpha 1 over 0.4 s, holding
 * it, then fading it out to 0 over 0.5 s and clearing the text. CallHelpMessage sets the state and
 * Update runs the timers. A new call mid-message replaces the text and restarts the cycle from the
 * current alpha.
 */
using UnityEngine;

public class HelpMessage : MonoBehaviour
{
    int fadeInt;
    float messageTime, animationTime, fadeInTime, fadeOutTime, fadeStayTime, fadeInColor, fadeOutColor;
    bool isMessageStart;
    Renderer rend;
    Color tempColor;
    Color firstColor;
    string messageString;

	void Start ()
    {
        fadeInt = 0;

        animationTime = 0.0f;
        isMessageStart = false;
        fadeInTime = 0.4f;
        fadeStayTime = 1.0f;
        fadeOutTime = 0.5f;
        fadeInColor = 1.0f;
        fadeOutColor = 0.0f;

        rend = GetComponent<Renderer>();

        tempColor = rend.material.color;

        transform.gameObject.GetComponent<TextMesh>().text = "";

	}

	void Update ()
    {
        if (isMessageStart == true)
        {
            messageTime += Time.deltaTime;
        }

        // The fade-out starts fadeInTime + fadeStayTime = 1.4 s after the call; this check runs
        // before the fade branches, so the fade-out's first step happens in the same frame.
        if (messageTime > fadeInTime + fadeStayTime)
        {
            fadeInt = -1;
            messageTime = 0.0f;
            animationTime = 0.0f;
            isMessageStart = false;
            firstColor = rend.material.color;
        }

        if (fadeInt == 1)
        {
            animationTime += Time.deltaTime;
            // From alpha 0, at 0.2 s this gives (1-0)/0.4*0.2+0 = 0.5.
            tempColor.a = (fadeInColor - firstColor.a) / fadeInTime * animationTime + firstColor.a;
            rend.material.color = tempColor;

            if (animationTime >= fadeInTime)
            {
                fadeInt = 0;
                tempColor.a = fadeInColor;
                rend.material.color = tempColor;
            }
        }
        else if (fadeInt == -1)
        {
            animationTime += Time.deltaTime;
            tempColor.a = (fadeOutColor - firstColor.a) / fadeOutTime * animationTime + firstColor.a;
            rend.material.color = tempColor;

            if (animationTime >= fadeOutTime)
            {
                fadeInt = 0;
                tempColor.a = fadeOutColor;
                rend.material.color = tempColor;
                transform.gameObject.GetComponent<TextMesh>().text = "";
            }
        }
	}

    void CallHelpMessage(string helpMessgeString)
    {
        fadeInt = 1;

        messageTime = 0.0f;
        animationTime = 0.0f;
        isMessageStart = true;
        firstColor = rend.material.color;
        transform.gameObject.GetComponent<TextMesh>().text = helpMessgeString;
    }
}
