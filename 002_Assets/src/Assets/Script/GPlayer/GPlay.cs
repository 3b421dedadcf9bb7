using UnityEngine;

public class GPlay : MonoBehaviour
{
    int fadeInt, counter;
    float lookTime, animationTime, fadeInTime, fadeOutTime, scaleTimes;
    bool isLookButton, isChanged;
    Renderer rend;
    Color tempColor, firstColor;
    Vector3 buttonScale, tempScale, firstScale, tempPostion;
    GameObject gPause, cursorFront, helpMessage, controlSphere;

    void Start()
    {
        counter = 0;
        fadeInt = 0;

        lookTime = 0.0f;
        animationTime = 0.0f;
        isLookButton = false;
        isChanged = false;
        fadeInTime = 0.1f;
        fadeOutTime = 0.15f;
        scaleTimes = 1.2f;

        buttonScale = transform.localScale;
        // Seeding tempScale with the rest scale gives z its value, since the fades only write x
        // and y.
        tempScale = buttonScale;

        rend = GetComponent<Renderer>();
        rend.enabled = true;
        tempColor = rend.material.color;
        tempColor.a = 0.3f;
        rend.material.color = tempColor;

        gPause = GameObject.Find("GPause");
        cursorFront = GameObject.Find("CursorFront");
        helpMessage = GameObject.Find("HelpMessage");
        controlSphere = GameObject.Find("ControlSphere");
    }

    void Update()
    {
        if (fadeInt == 1)
        {
            animationTime += Time.deltaTime;
            // Alpha goes linearly from its value on enter toward 0.8 over 0.1 s; from 0.3 it
            // reaches 0.55 at 0.05 s.
            tempColor.a = (0.8f - firstColor.a) / fadeInTime * animationTime + firstColor.a;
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
            // Fade-out runs 0.15 s back to alpha 0.3 and the rest scale; from alpha 1.0, at 0.075
            // s it is (0.3-1.0)/0.15*0.075+1.0 = 0.65.
            tempColor.a = (0.3f - firstColor.a) / fadeOutTime * animationTime + firstColor.a;
            rend.material.color = tempColor;

            tempScale.x = (buttonScale.x - firstScale.x) / fadeOutTime * animationTime + firstScale.x;
            tempScale.y = (buttonScale.y - firstScale.y) / fadeOutTime * animationTime + firstScale.y;
            transform.localScale = tempScale;

            if (animationTime >= fadeOutTime)
            {
                tempColor.a = 0.3f;
                rend.material.color = tempColor;
                fadeInt = 0;
            }
        }

        if (isLookButton == true)
        {
            lookTime += Time.deltaTime;
            if (lookTime >= GData.PlayerButtonTimeLimit)
            {
                counter = counter + 1;
                lookTime = 0.0f;
                isLookButton = false;

                // Tells GPause its next enter is a swap, so it answers with FakeLockOn, then hides
                // this button at z 20 and brings GPause to its x and y at z 0.
                gPause.SendMessage("Changed");
                tempPostion = transform.localPosition;
                tempPostion.z = 20;
                transform.localPosition = tempPostion;
                tempPostion.z = 0;
                gPause.transform.localPosition = tempPostion;

                controlSphere.SendMessage("GPlay");
            }
        }
    }

    void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.tag == "Cursor")
        {
            // isChanged is cleared only on exit, so a cursor already inside when this button was
            // swapped in must leave and re-enter to start a dwell.
            if (isChanged == false)
            {
                helpMessage.SendMessage("CallHelpMessage", GData.MyLanguagePack[34]);
                cursorFront.SendMessage("LockOn", GData.PlayerButtonTimeLimit);
                fadeInt = 1;
                animationTime = 0.0f;
                isLookButton = true;
                firstColor = rend.material.color;
                firstScale = transform.localScale;
            }
            else
            {
                cursorFront.SendMessage("FakeLockOn", GData.PlayerButtonTimeLimit);
            }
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
            isChanged = false;
            firstColor = rend.material.color;
            firstScale = transform.localScale;
        }
    }

    void Changed()
    {
        isChanged = true;
    }
}
