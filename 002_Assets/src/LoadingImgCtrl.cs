/*
 * Shows a spinning loading image with a pulsing wait message. RotateLoadingImg activates the panel
 * and starts InvokeRepeating loops that fade the image in, rotate it by rotAngle each tick and
 * pulse the text. CancelRotating stops the fade-in, starts a fade-out after one second whose last
 * tick stops the rotation and hides the panel, and hides the text. isRotating blocks a second
 * start until CancelRotating clears it. The cursors are hidden during loading only when "isGearVR"
 * or "keepVRMode" is saved as true.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoadingImgCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by RotateLoadingImg and cleared by CancelRotating as soon as the fade-out is scheduled,
    /// not when it finishes.
    /// </summary>
    private bool isRotating = false;
    public GameObject loadingPanel;
    public GameObject loadingImg;
    public CanvasGroup loadingImg_canvasGroup;
    public GameObject textObj;

    public GameObject cursor_gearVR;
    public GameObject cursor_fibrum;

    public Arrows arrows;

    /// <summary>
    /// Degrees added around the Z axis on each 0.01-second rotation tick.
    /// </summary>
    public float rotAngle = -5.0F;

    /// <summary>
    /// Signed alpha step for the text pulse. It flips sign at the bounds and keeps its sign between
    /// showings.
    /// </summary>
    float fadeSpeed = 0.01F;

    void Start()
    {
        LanguageSet();
    }

    public void RotateLoadingImg()
    {
        // The arrow invocations are cancelled even when the image is already rotating, because
        // this runs before the early return.
        arrows.CancelInvokeArrowArrowFunc();


        if (isRotating)
        {
            return;
        }
        if (Load.LoadBool("isGearVR") || Load.LoadBool("keepVRMode"))
        {
            cursor_gearVR.SetActive(false);
            if (cursor_fibrum != null)
            {
                cursor_fibrum.SetActive(false);
            }
        }
        // Cancels a fade-out still running from a previous CancelRotating, which would otherwise
        // hide the panel that is being reopened.
        CancelInvoke("FadeOutLoadingImgInvRpt");
        isRotating = true;
        loadingPanel.SetActive(true);
        loadingImg.SetActive(true);
        InvokeRepeating("FadeInLoadingImgInvRpt", 0, 0.005F);
        InvokeRepeating("RotateLoadingImgInvRpt", 0, 0.01F);
        ShowText();
    }

    void RotateLoadingImgInvRpt()
    {

        loadingImg.GetComponent<RectTransform>().Rotate(0.0f, 0.0f, rotAngle);
    }

    public void CancelRotating()
    {
        CancelInvoke("FadeInLoadingImgInvRpt");
        // The rotation keeps running through the one-second delay and the fade-out; only the
        // fade-out's final tick cancels it.
        InvokeRepeating("FadeOutLoadingImgInvRpt", 1.0F, 0.005F);
        isRotating = false;

        if (Load.LoadBool("isGearVR") || Load.LoadBool("keepVRMode"))
        {
            cursor_gearVR.SetActive(true);
            if (cursor_fibrum != null)
            {
                cursor_fibrum.SetActive(true);
            }
        }

        HideText();
    }

    public void ShowText()
    {
        textObj.SetActive(true);
        InvokeRepeating("TextUpdate", 0, 0.01F);
    }

    void TextUpdate()
    {
        // The direction flips only when alpha equals exactly 1.0 or 0.0 after a step.
        textObj.GetComponent<CanvasGroup>().alpha += fadeSpeed;
        if (textObj.GetComponent<CanvasGroup>().alpha.Equals(1.0F))
        {
            fadeSpeed = -fadeSpeed;
        }
        else if (textObj.GetComponent<CanvasGroup>().alpha.Equals(0.0F))
        {
            fadeSpeed = -fadeSpeed;
        }
    }

    public void HideText()
    {
        CancelInvoke("TextUpdate");
        InvokeRepeating("HideTextUpdate", 0, 0.005F);
        textObj.SetActive(false);
    }

    void HideTextUpdate()
    {
        // When alpha reaches exactly 0, the loop stops and alpha is reset to 0.5, the level the
        // next ShowText starts pulsing from.
        textObj.GetComponent<CanvasGroup>().alpha -= 0.01F;
        if (textObj.GetComponent<CanvasGroup>().alpha.Equals(0.0F))
        {
            CancelInvoke("HideTextUpdate");
            textObj.SetActive(false);
            textObj.GetComponent<CanvasGroup>().alpha = 0.5F;
        }
    }

    void FadeInLoadingImgInvRpt()
    {
        loadingImg_canvasGroup.alpha += 0.01F;
        // Stops at 0.98 or above and snaps to 1. From 0 that takes about 98 ticks 0.005 seconds
        // apart, and InvokeRepeating runs at most once per frame.
        if (loadingImg_canvasGroup.alpha >= 0.98F)
        {
            CancelInvoke("FadeInLoadingImgInvRpt");
            loadingImg_canvasGroup.alpha = 1.0F;
        }
    }

    void FadeOutLoadingImgInvRpt()
    {
        loadingImg_canvasGroup.alpha -= 0.01F;
        // Stops at 0.02 or below and snaps to 0, then ends the rotation and deactivates the image
        // and the panel.
        if (loadingImg_canvasGroup.alpha <= 0.02F)
        {
            CancelInvoke("RotateLoadingImgInvRpt");
            CancelInvoke("FadeOutLoadingImgInvRpt");
            loadingImg_canvasGroup.alpha = 0.0F;
            loadingImg.SetActive(false);
            loadingPanel.SetActive(false);
        }
    }





    void LanguageSet()
    {
        // Only Korean gets its own text; every other language, Simplified Chinese included, uses
        // the English message.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                textObj.GetComponent<Text>().text = "잠시만 기다려주세요...";
                break;
            case SystemLanguage.English:

                textObj.GetComponent<Text>().text = "Please wait...";
                break;
            default:

                textObj.GetComponent<Text>().text = "Please wait...";
                break;
        }
    }
}
