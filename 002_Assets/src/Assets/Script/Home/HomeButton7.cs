/*
 * Runs a dwell-to-select button whose completed dwell sends "settingBundleSee" to the CPU object,
 * without writing GData.whereAreYou or GData.RayCastLong. A collider tagged "Cursor" entering
 * starts a 0.1 s fade to alpha 1.0 and a 1.1x x/y scale, and starts the dwell timer. Exiting
 * starts a 0.15 s fade back to alpha 0.7 and the resting scale, and cancels the timer. The trigger
 * callbacks set the state that Update then advances frame by frame.
 */
using UnityEngine;

public class HomeButton7 : MonoBehaviour
{
    private GameObject CPU;

    private int counter;
    private int fadeInt;
    private float lookTime;
    private float animationTime;
    private bool isLookButton;
    private float fadeInTime;
    private float fadeOutTime;
    private float scaleTimes;
    private GameObject cursorFront;
    private Vector3 buttonScale;
    private Renderer rend;
    private Color tempColor;
    private Color firstColor;
    private Vector3 tempScale;
    private Vector3 firstScale;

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
        buttonScale = this.transform.localScale;
        tempScale = buttonScale;

        // GetComponent has to find a Renderer on this object; every fade step writes through rend.
        rend = GetComponent<Renderer>();
        rend.enabled = true;
        tempColor = rend.material.color;
        tempColor.a = 0.7f;
        rend.material.color = tempColor;

        CPU = GameObject.Find("CPU");
        cursorFront = GameObject.Find("CursorFront");
    }

    void Update()
    {
        if(fadeInt == 1)
        {
            animationTime += Time.deltaTime;
            // Linear in elapsed time, so with a long frame animationTime can pass fadeInTime and
            // alpha overshoots for that frame before the snap below.
            tempColor.a = (1.0f - firstColor.a) / fadeInTime  * animationTime + firstColor.a;
            rend.material.color = tempColor;

            tempScale.x = (buttonScale.x * scaleTimes - firstScale.x) / fadeInTime  * animationTime + firstScale.x;
            tempScale.y = (buttonScale.y * scaleTimes - firstScale.y) / fadeInTime  * animationTime + firstScale.y;

            this.transform.localScale = tempScale;

            if(animationTime >= fadeInTime)
            {
                tempColor.a = 1.0f;
                rend.material.color = tempColor;
                fadeInt = 0;
            }
        }
        else if(fadeInt == -1)
        {
            animationTime += Time.deltaTime;
            // Fade-out starts from whatever alpha the exit captured; entering and leaving within
            // 0.05 s starts it from about 0.85, not 1.0.
            tempColor.a = (0.7f - firstColor.a) / fadeOutTime  * animationTime + firstColor.a;
            rend.material.color = tempColor;

            tempScale.x = (buttonScale.x - firstScale.x) / fadeOutTime  * animationTime + firstScale.x;
            tempScale.y = (buttonScale.y - firstScale.y) / fadeOutTime  * animationTime + firstScale.y;

            this.transform.localScale = tempScale;

            if(animationTime >= fadeOutTime)
            {
                tempColor.a = 0.7f;
                rend.material.color = tempColor;
                fadeInt = 0;
            }
        }

        if(isLookButton == true)
        {
            // lookTime only grows while isLookButton is set; exit and firing both reset it to 0.
            lookTime += Time.deltaTime;

            if(lookTime >= GData.HomeButtonTimeLimit)
            {
                counter++;
                lookTime = 0.0f;
                isLookButton = false;
                // Unlike the other home buttons, no GData destination values are set before this
                // message.
                CPU.SendMessage("settingBundleSee");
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

            firstScale = this.transform.localScale;
        }
    }
    
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Cursor")
        {
            // LockOff pairs with the LockOn sent on enter, releasing the cursor's locked state.
            cursorFront.SendMessage("LockOff");
            fadeInt = -1;
			lookTime = 0.0f;
			animationTime = 0.0f;
            isLookButton = false;

            firstColor = rend.material.color;

            firstScale = this.transform.localScale;
        }
    }
}
