/*
 * Shows and hides a menu as the Cursor-tagged collider enters or leaves this trigger, fading the
 * BackGround object's material as it goes. Enter scales MenuBundle up at once and fades the
 * background in to alpha 0.8 over 0.3 s. Exit fades it to 0 over 0.8 s and only then collapses
 * MenuBundle to zero scale. It also broadcasts CusorUnHide or CusorHide to everything under
 * AimBundle.
 */
using UnityEngine;

public class OutLineGLY : MonoBehaviour 
{
    GameObject backGround;
    GameObject menuBundle;
    GameObject aimBundle;
    GameObject resetTarget;
    GameObject menuZone;
    int fadeInt;
    float lookTime, animationTime, fadeInTime, fadeOutTime, fadeOutColor;
    Renderer rend;
    Color tempColor;
    Color firstColor;

    void Start()
    {
        fadeInt = 0;
        lookTime = 0.0f;
        animationTime = 0.0f;
        fadeInTime = 0.3f;
        fadeOutTime = 0.8f;
        fadeOutColor = 0.0f;

        aimBundle = GameObject.Find("AimBundle");
        menuBundle = GameObject.Find("MenuBundle");
        backGround = GameObject.Find("BackGround");
        resetTarget = GameObject.Find("ResetTarget2");

        rend = backGround.GetComponent<Renderer>();
        rend.enabled = true;
        tempColor = rend.material.color;
        tempColor.a = 0.8f;
        rend.material.color = tempColor;
    }

    void Update()
    {
        if (fadeInt == 1)
        {
            animationTime += Time.deltaTime;
            // Ramp from the alpha captured on enter; from 0, at 0.15 s it is (0.8-0)/0.3*0.15+0 =
            // 0.4.
            tempColor.a = (0.8f - firstColor.a) / fadeInTime * animationTime + firstColor.a;
            rend.material.color = tempColor;

            if (animationTime >= fadeInTime)
            {
                tempColor.a = 0.8f;
                rend.material.color = tempColor;
                fadeInt = 0;
            }
        }
        else if (fadeInt == -1)
        {
            animationTime += Time.deltaTime;
            tempColor.a = (fadeOutColor - firstColor.a) / fadeOutTime * animationTime + firstColor.a;
            rend.material.color = tempColor;

            if (animationTime >= fadeOutTime)
            {
                tempColor.a = fadeOutColor;
                rend.material.color = tempColor;
                fadeInt = 0;
                // The menu vanishes only after the fade-out finishes; an enter during the fade
                // sets fadeInt to 1, so this line is skipped and the menu stays.
                menuBundle.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            }
        }
    }

    void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.tag == "Cursor")
        {
            // Scale is restored before the fade-in starts, so the menu is visible right away.
            menuBundle.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
            fadeInt = 1;
            animationTime = 0.0f;
            firstColor = rend.material.color;
            aimBundle.BroadcastMessage("CusorUnHide");
        }
    }

    void OnTriggerExit(Collider other) 
    {
        if (other.gameObject.tag == "Cursor")
        {
            fadeInt = -1;
            lookTime = 0.0f;
            firstColor = rend.material.color;
            aimBundle.BroadcastMessage("CusorHide");
        }
    }

}
