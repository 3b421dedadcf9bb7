/*
 * Fades UI objects in and out by changing an alpha by 0.08 on each tick of a Unity InvokeRepeating
 * timer. Most methods change a CanvasGroup alpha, and the Image variants change the Image color
 * alpha. The caller's fadeSpeed sets the seconds between ticks. Each public method stores its
 * targets in fields and starts a tick method by name. That tick method cancels itself once the
 * alpha crosses its threshold, then clears the field. The single-object fades share gameObj and
 * the array fades share gameObjs, so a new call changes the target of any running fade that reads
 * that field.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
    /// <summary>
    /// Target of every single-object fade; a running tick method follows whichever object the most
    /// recent such call stored.
    /// </summary>
    GameObject gameObj;
    /// <summary>
    /// Targets of the array overloads of FadeIn and FadeOut and of FadeOutForImage.
    /// </summary>
    GameObject[] gameObjs;

    /// <summary>
    /// Object that FadeInAndSetDeactivePreviousObj hides once its new object is fully shown.
    /// </summary>
    GameObject objToSetDeactive;
    GameObject fadeOutObj;
    GameObject fadeInObj;

    /// <summary>
    /// Stop threshold for FadeOutForButton and FadeOutForImage, set by whichever of them was called
    /// last.
    /// </summary>
    float alphaValue;

    /// <summary>
    /// Kept apart from gameObj so the delayed fade-out can run alongside the other fades;
    /// preGameObj_afterSetActive only holds the object being replaced.
    /// </summary>
    GameObject gameObj_afterSetActive;
    GameObject preGameObj_afterSetActive;


    /*
        Fade In / multiple
    */
    //한개의 오브젝트를 Fade in
    public void FadeIn(GameObject _gameObject, float fadeSpeed)
    {
        // A fade-in still running is cut short, and its object is snapped to full alpha before the
        // new object takes its place, so it does not stay half visible.
        if (IsInvoking("FadeInInvRpt_one"))
        {
            CancelInvoke("FadeInInvRpt_one");

            if (gameObj != null)
                gameObj.GetComponent<CanvasGroup>().alpha = 1f;
        }

        gameObj = _gameObject;
        gameObj.SetActive(true);
        // Tick methods are started and cancelled by name, so renaming one breaks these strings. A
        // delay of 0 runs the first step at once. From alpha 0, 12 steps give 0.96 and the 13th
        // passes 0.99.
        InvokeRepeating("FadeInInvRpt_one", 0, fadeSpeed);
    }
    void FadeInInvRpt_one()
    {
        gameObj.GetComponent<CanvasGroup>().alpha += 0.08f;

        if(gameObj.GetComponent<CanvasGroup>().alpha >= 0.99f)
        {
            CancelInvoke("FadeInInvRpt_one");

            gameObj = null;
        }
    }

    //여러개의 오브젝트를 Fade in
    public void FadeIn(GameObject[] _gameObjects, float fadeSpeed)
    {
        // Every object is activated first so it is seen while fading; the tick stops only when all
        // of them reach 0.99.
        gameObjs = _gameObjects;

        for(int i = 0; i < gameObjs.Length; i++)
        {
            gameObjs[i].SetActive(true);
        }
        InvokeRepeating("FadeInInvRpt_multiple", 0, fadeSpeed);
    }
    void FadeInInvRpt_multiple()
    {
        // Counts objects at or above the threshold on this tick; objects already there keep
        // getting the increment until the rest catch up.
        int num = 0;

        for(int i = 0; i < gameObjs.Length; i++)
        {
            gameObjs[i].GetComponent<CanvasGroup>().alpha += 0.08f;

            if (gameObjs[i].GetComponent<CanvasGroup>().alpha >= 0.99f)
            {
                num++;
            }
        }

        if (num.Equals(gameObjs.Length))
        {
            CancelInvoke("FadeInInvRpt_multiple");

            gameObjs.Initialize();

            Debug.Log("gameObjs: " + gameObjs);
        }
    }



    /*
        Fade In / button
    */
    //버튼을 Fade in
    public void FadeInForButton(GameObject _gameObject, float fadeSpeed)
    {
        // The Button component is turned on only when this fade ends, undoing what
        // FadeOutForButton turned off.
        gameObj = null;
        gameObj = _gameObject;

        if (gameObj.GetComponent<CanvasGroup>().Equals(null))
        {
            Debug.Log("GameObject에 CanvasGroup 컴포넌트가 존재하지 않습니다.");
        }

        InvokeRepeating("FadeInForButtonInvRpt", 0, fadeSpeed);
    }
    void FadeInForButtonInvRpt()
    {
        gameObj.GetComponent<CanvasGroup>().alpha += 0.08f;

        if (gameObj.GetComponent<CanvasGroup>().alpha >= 0.99f)
        {
            CancelInvoke("FadeInForButtonInvRpt");

            // Alpha is pinned to exactly 1 before the button is re-enabled.
            gameObj.GetComponent<CanvasGroup>().alpha = 1f;
            gameObj.GetComponent<UnityEngine.UI.Button>().enabled = true;
            gameObj = null;
        }
    }



    /*
        Fade Out / multiple
    */
    //한개의 오브젝트를 Fade out
    public void FadeOut(GameObject _gameObject, float fadeSpeed)
    {
        gameObj = _gameObject;

        if(gameObj.GetComponent<CanvasGroup>().Equals(null))
        {
            Debug.Log("GameObject에 CanvasGroup 컴포넌트가 존재하지 않습니다.");
        }

        // Unlike FadeOut_stayObjActive, this deactivates the object once alpha is 0.01 or less.
        InvokeRepeating("FadeOutInvRpt_one", 0, fadeSpeed);
    }

    void FadeOutInvRpt_one()
    {
        gameObj.GetComponent<CanvasGroup>().alpha -= 0.08f;

        if (gameObj.GetComponent<CanvasGroup>().alpha <= 0.01f)
        {
            CancelInvoke("FadeOutInvRpt_one");

            gameObj.SetActive(false);
            gameObj = null;
        }
    }

    //매개변수로 넘어온 여러개의 오브젝트를 Fade out
    public void FadeOut(GameObject[] _gameObjects, float fadeSpeed)
    {
        // Objects are not activated here; each is deactivated only after all of them reach 0.01 or
        // less.
        gameObjs = _gameObjects;

        InvokeRepeating("FadeOutInvRpt_multiple", 0, fadeSpeed);
    }

    void FadeOutInvRpt_multiple()
    {
        int num = 0;

        for (int i = 0; i < gameObjs.Length; i++)
        {
            gameObjs[i].GetComponent<CanvasGroup>().alpha -= 0.08f;

            if (gameObjs[i].GetComponent<CanvasGroup>().alpha <= 0.01f)
            {
                num++;                
            }
        }

        if (num.Equals(gameObjs.Length))
        {
            CancelInvoke("FadeOutInvRpt_multiple");

            for (int i = 0; i < gameObjs.Length; i++)
            {
                gameObjs[i].SetActive(false);
            }
            gameObjs.Initialize();
            Debug.Log("gameObjs: " + gameObjs);
        }
    }



    /*
        Fade Out / button
    */
    //버튼을 Fade out
    public void FadeOutForButton(GameObject _gameObject, float _alphaValue, float fadeSpeed)
    {
        gameObj = null;
        gameObj = _gameObject;

        // The fade stops at this alpha instead of zero. For example, 0.5 starting from 1 gives
        // 0.52 after 6 steps and stops at 0.44 on the 7th.
        alphaValue = _alphaValue;

        if (gameObj.GetComponent<CanvasGroup>().Equals(null))
        {
            Debug.Log("GameObject에 CanvasGroup 컴포넌트가 존재하지 않습니다.");
        }

        InvokeRepeating("FadeOutForButtonInvRpt", 0, fadeSpeed);
    }

    void FadeOutForButtonInvRpt()
    {
        gameObj.GetComponent<CanvasGroup>().alpha -= 0.08f;

        if (gameObj.GetComponent<CanvasGroup>().alpha <= alphaValue)
        {
            CancelInvoke("FadeOutForButtonInvRpt");

            // Only the Button is disabled; the object stays active, so the dimmed button remains
            // visible.
            gameObj.GetComponent<UnityEngine.UI.Button>().enabled = false;
            gameObj = null;
        }
    }



    /*
        Cross Dissolve
    */
    public void CrossDissolve(GameObject _fadeOutObj, GameObject _fadeInObj, float fadeSpeed)
    {
        fadeOutObj = _fadeOutObj;
        fadeInObj = _fadeInObj;
        // Only the incoming object is activated here; the outgoing one is deactivated when both
        // fades finish.
        fadeInObj.SetActive(true);

        InvokeRepeating("CrossDissolveInvRpt", 0, fadeSpeed);
    }

    void CrossDissolveInvRpt()
    {
        float increaseAlphaValue = 0.08f;

        fadeOutObj.GetComponent<CanvasGroup>().alpha -= increaseAlphaValue;
        fadeInObj.GetComponent<CanvasGroup>().alpha += increaseAlphaValue;

        // Ends only when both thresholds are met, so unequal starting alphas keep stepping until
        // the slower object finishes.
        if (fadeOutObj.GetComponent<CanvasGroup>().alpha <= 0.01f
            && fadeInObj.GetComponent<CanvasGroup>().alpha >= 0.99f)
        {
            CancelInvoke("CrossDissolveInvRpt");

            fadeOutObj.SetActive(false);
            fadeOutObj = null;
            fadeInObj = null;
        }
    }
    


    /*
        Set Active를 한 뒤 Fade out
    */
    public void FadeOutAfterSetActive(GameObject _gameObject, float pauseTime, float fadeSpeed)
    {
        // A previous object that is still waiting or fading is hidden at once rather than
        // finishing its fade.
        if(gameObj_afterSetActive != null)
        {
            preGameObj_afterSetActive = gameObj_afterSetActive;
            preGameObj_afterSetActive.SetActive(false);
        }

        gameObj_afterSetActive = null;

        gameObj_afterSetActive = _gameObject;
        gameObj_afterSetActive.SetActive(true);

        // Resets to full alpha so each call starts fully visible, whatever alpha a cut-short fade
        // left behind.
        gameObj_afterSetActive.GetComponent<CanvasGroup>().alpha = 1;

        // Cancelling first restarts the pause, so after repeated calls the latest object is shown
        // for the full pauseTime before it fades.
        CancelInvoke("FadeOutAfterSetActiveInvRpt_one");
        InvokeRepeating("FadeOutAfterSetActiveInvRpt_one", pauseTime, fadeSpeed);
    }

    void FadeOutAfterSetActiveInvRpt_one()
    {
        gameObj_afterSetActive.GetComponent<CanvasGroup>().alpha -= 0.08f;

        if (gameObj_afterSetActive.GetComponent<CanvasGroup>().alpha <= 0.01f)
        {
            CancelInvoke("FadeOutAfterSetActiveInvRpt_one");

            gameObj_afterSetActive.SetActive(false);
            gameObj_afterSetActive = null;
        }
    }


    /*   
        GameObject는 active 되어있게,
        fade in or out
    */
    #region       
    //GameObject 1개 / Fade in
    public void FadeIn_stayObjActive(GameObject _gameObject, float fadeSpeed)
    {
        // Neither stayObjActive method changes the active state, so the object must already be
        // active to be seen.
        gameObj = _gameObject;

        InvokeRepeating("FadeInStayObjActiveInvRpt_one", 0, fadeSpeed);
    }

    void FadeInStayObjActiveInvRpt_one()
    {
        gameObj.GetComponent<CanvasGroup>().alpha += 0.08f;

        if (gameObj.GetComponent<CanvasGroup>().alpha >= 0.99f)
        {
            CancelInvoke("FadeInStayObjActiveInvRpt_one");

            gameObj = null;
        }
    }

    //GameObject 1개 / Fade out
    public void FadeOut_stayObjActive(GameObject _gameObject, float fadeSpeed)
    {
        gameObj = _gameObject;

        if (gameObj.GetComponent<CanvasGroup>().Equals(null))
        {
            Debug.Log("GameObject에 CanvasGroup 컴포넌트가 존재하지 않습니다.");
        }

        InvokeRepeating("FadeOutStayActiveInvRpt_one", 0, fadeSpeed);
    }

    void FadeOutStayActiveInvRpt_one()
    {
        gameObj.GetComponent<CanvasGroup>().alpha -= 0.08f;

        if (gameObj.GetComponent<CanvasGroup>().alpha <= 0.01f)
        {
            CancelInvoke("FadeOutStayActiveInvRpt_one");

            gameObj = null;
        }
    }
    #endregion



    



    #region
    //Image컴포넌트의 color.a 값을 통해 페이드하기 / FadeIn

    //매개변수로 넘어온 GameObject에 image 컴포넌트가 있다고 가정함.
    public void FadeInForImage(GameObject _gameObject, float fadeSpeed)
    {
        // Fades the Image color alpha directly, so this needs an Image component but no
        // CanvasGroup.
        gameObj = null;

        gameObj = _gameObject;

        InvokeRepeating("FadeInForImageInvRpt", 0, fadeSpeed);
    }

    void FadeInForImageInvRpt()
    {
        //1. 이미지의 현재 색 정보를 Color 변수에 할당함
        Color img_Color = gameObj.GetComponent<UnityEngine.UI.Image>().color;

        //2. GameObject에 attach된 Image 컴포넌트의 color 정보에 새로운 값을 할당함
        //-> color.a 값을 변경함으로써 이미지 컴포넌트를 페이드
        //-> r, g, b는 기존의 값을 그대로 사용하고, a에만 새로운 값을 할당함
        //기존 Image 컴포넌트의 color 정보에 새로운 Color 값을 할당함
        gameObj.GetComponent<UnityEngine.UI.Image>().color = new Color(img_Color.r, img_Color.g, img_Color.b, img_Color.a + 0.08f);

        // Tests the alpha read before this tick's increase, so the tick that lifts alpha past 0.99
        // does not stop the fade; the next tick does.
        if (img_Color.a >= 0.99f)
        {
            CancelInvoke("FadeInForImageInvRpt");

            img_Color = new Color(img_Color.r, img_Color.g, img_Color.b, 1);
            gameObj = null;
        }
    }


    //Image컴포넌트의 color.a 값을 통해 페이드하기 / FadeOut
    public void FadeOutForImage(GameObject[] _gameObjects, float _alphaValue, float fadeSpeed)
    {
        if (gameObjs != null)
            gameObjs.Initialize();

        gameObjs = _gameObjects;
        alphaValue = _alphaValue;
        InvokeRepeating("FadeOutForImageInvRpt_multiple", 0, fadeSpeed);
    }

    void FadeOutForImageInvRpt_multiple()
    {
        int num = 0;

        for (int i = 0; i < gameObjs.Length; i++)
        {
            //1. 이미지의 현재 색 정보를 Color 변수에 할당함
            Color img_Color = gameObjs[i].GetComponent<UnityEngine.UI.Image>().color;

            // An image at or below alphaValue is counted instead of changed. One above it drops by
            // 0.08, so it can finish up to 0.08 below the threshold.
            if (img_Color.a > alphaValue)
            {
                //2. GameObject에 attach된 Image 컴포넌트의 color 정보에 새로운 값을 할당함
                //-> color.a 값을 변경함으로써 이미지 컴포넌트를 페이드
                //-> r, g, b는 기존의 값을 그대로 사용하고, a에만 새로운 값을 할당함
                //기존 Image 컴포넌트의 color 정보에 새로운 Color 값을 할당함
                gameObjs[i].GetComponent<UnityEngine.UI.Image>().color = new Color(img_Color.r, img_Color.g, img_Color.b, img_Color.a - 0.08f);


                Debug.Log("image color: " + gameObjs[i].GetComponent<UnityEngine.UI.Image>().color);
            }
            else
            {
                num++;
            }
        }

        if(num.Equals(gameObjs.Length))
        {
            CancelInvoke("FadeOutForImageInvRpt_multiple");

            gameObjs.Initialize();
        }
    }
    #endregion



    //창 하나가 Fade in하고 이전 창은 Active false
    public void FadeInAndSetDeactivePreviousObj(GameObject _objToFadeIn, GameObject _objToSetDeactive, float fadeSpeed)
    {
        // The old object stays visible until the new one reaches full alpha. It is then
        // deactivated and set to alpha 0, so a later fade-in starts from transparent.
        gameObj = _objToFadeIn;
        objToSetDeactive = _objToSetDeactive;

        gameObj.SetActive(true);
        InvokeRepeating("FadeInAndSetDeactivePreviousObj_one", 0, fadeSpeed);
    }

    void FadeInAndSetDeactivePreviousObj_one()
    {
        gameObj.GetComponent<CanvasGroup>().alpha += 0.08f;

        if (gameObj.GetComponent<CanvasGroup>().alpha >= 0.99f)
        {
            CancelInvoke("FadeInAndSetDeactivePreviousObj_one");

            objToSetDeactive.SetActive(false);
            objToSetDeactive.GetComponent<CanvasGroup>().alpha = 0;

            gameObj = null;
            objToSetDeactive = null;
        }
    }
      

    /// <summary>
    /// Clears only the shared references and does not cancel ticks that are already scheduled.
    /// </summary>
    public void UnassignGameObject()
    {
        gameObj = null;
        gameObjs = null;
    }
}
