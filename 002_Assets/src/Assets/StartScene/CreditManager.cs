/*
 * Plays a credit video chosen by system language the first time the start scene runs, then hands
 * control back to the start panel. Start picks the file. Only when the stored first_run flag is 0
 * does it lock the start panel's colliders, store 1 and begin playback; a flag of 1 hides the
 * credit panel instead. During playback, TimeUpdate counts the skip timer down and then starts
 * CrossDissolveUpdate, which swaps the timer text for the skip label, while CloseUpdate polls for
 * the end of the video. The video ending, the close button and the skip button each fade the
 * credit panel out, mark the start panel current and re-enable its colliders one second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using RenderHeads.Media.AVProVideo;

public class CreditManager : MonoBehaviour
{
    public GameObject startPanel;
    public GameObject creditPanel;

    public MediaPlayer AVPRO_MediaPlayer;
    public GameObject video;

    public GameObject button_close;

    public GameObject button_skip;
    public GameObject buttonText_skip;
    public GameObject buttonText_time;

    /// <summary>
    /// File name inside StreamingAssets, set in Start before PlayCredit reads it.
    /// </summary>
    private string url;

    public LoadingImgCtrl loadingImgCtrl;
    public FadeInOut fadeInOut;
    public SoundCtrl soundCtrl;
    public CurrentPanelDistinguisher currentPanelDistinguisher;

    /// <summary>
    /// Countdown value shown on the timer text; TimeUpdate puts it back to 5 when the countdown
    /// ends, so a later playback counts from 5 again.
    /// </summary>
    private int sec = 5;

    void Start()
    {
        LanguageSet();

        url = string.Empty;

        // Only Korean has its own video; English and every other language use the English file.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                url = "credit_ko.mp4";
                break;

            case SystemLanguage.English:
                url = "credit_en.mp4";
                break;

            default:
                url = "credit_en.mp4";
                break;
        }

        // This flag limits the credit to one automatic showing: once it is saved as 1 here, later
        // starts take the else branch. A stored value other than 0 or 1 leaves the credit panel as
        // it is.
        if (Load.LoadInt("first_run").Equals(0))
        {
            DisableBoxCollider2D(startPanel);

            Save.SaveInt("first_run", 1);
            PlayCredit();
            InvokeRepeating("CloseUpdate", 0.0f, 0.01f);
        }
        else if (Load.LoadInt("first_run").Equals(1))
        {
            creditPanel.SetActive(false);
            creditPanel.GetComponent<CanvasGroup>().alpha = 0.0f;
        }
    }

    public void PlayCredit()
    {
        // Opens the file relative to the StreamingAssets folder and seeks to 0. The repeating
        // calls then begin, with CloseUpdate every 0.01 s and TimeUpdate once a second.
        AVPRO_MediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder, url, true);
        AVPRO_MediaPlayer.Control.SeekFast(0.0f);
        InvokeRepeating("CloseUpdate", 0.0f, 0.01f);
        InvokeRepeating("TimeUpdate", 0.0f, 1.0f); // 스킵버튼
    }

    private void MatUpdate()
    {
        video.GetComponent<RawImage>().material = video.GetComponent<MeshRenderer>().material;
        if (video.GetComponent<RawImage>().material != null)
        {
            CancelInvoke("MatUpdate");
            return;
        }
    }
    private void TimeUpdate()
    {
        Debug.Log(AVPRO_MediaPlayer.Control.IsPlaying());

        // The countdown moves only while the player reports playing and the current time has
        // reached 10, so ticks that come before playback starts do not use it up.
        if (AVPRO_MediaPlayer.Control.IsPlaying() && AVPRO_MediaPlayer.Control.GetCurrentTimeMs() >= 10.0f)
        {
            // The post-decrement shows the value before lowering it, so the ticks display 5, 4, 3,
            // 2, 1, 0. After the 0 tick sec is -1, which ends the countdown in that same call.
            buttonText_time.GetComponent<Text>().text = sec--.ToString();

            if (sec.Equals(-1))
            {
                CancelInvoke("TimeUpdate");
                sec = 5;
                InvokeRepeating("CrossDissolveUpdate", 0.0f, 0.01f);
            }
        }
    }

    private void CrossDissolveUpdate()
    {
        // Each call moves both alphas by 0.08, once every 0.01 s. Starting from 1 and 0, both
        // thresholds are passed on the 13th call (1 - 1.04 = -0.04 and 0 + 1.04 = 1.04); after 12
        // calls the timer alpha is still 0.04.
        float calAlpha = 0.08f;

        buttonText_time.GetComponent<CanvasGroup>().alpha -= calAlpha;
        buttonText_skip.GetComponent<CanvasGroup>().alpha += calAlpha;

        if (buttonText_time.GetComponent<CanvasGroup>().alpha <= 0.02f && buttonText_skip.GetComponent<CanvasGroup>().alpha >= 0.98f)
        {
            CancelInvoke("CrossDissolveUpdate");
            // Snaps both alphas to their exact end values so the remainder of the last step does
            // not linger.
            buttonText_time.GetComponent<CanvasGroup>().alpha = 0.0f;
            buttonText_skip.GetComponent<CanvasGroup>().alpha = 1.0f;

            // The Button component is switched on only here, after the countdown and the fade; a
            // BoxCollider with a fixed center and size is added to the skip button at the same
            // moment.
            button_skip.GetComponent<Button>().enabled = true;
            BoxCollider newbc = button_skip.AddComponent<BoxCollider>();
            newbc.center = new Vector3(-136.0f, 50.0f, 0.0f);
            newbc.size = new Vector3(272.0f, 100.0f, 1.0f);
        }
    }

    private void CloseUpdate()
    {
        // Polled until the player reports the video finished. CancelInvoke stops every pending
        // CloseUpdate call on this component, so the hand-back below runs once.
        if (AVPRO_MediaPlayer.Control.IsFinished())
        {
            CancelInvoke("CloseUpdate");

            // The credit panel's colliders are turned off before its fade, and the start panel's
            // colliders return through the coroutine after its one-second wait.
            DisableBoxCollider2D(creditPanel);
            fadeInOut.FadeOut(creditPanel, 0.01f);
            currentPanelDistinguisher.CurrentPanelIs(startPanel);
            StartCoroutine(EnableBoxCollider2D(startPanel));
        }
    }

    public void OnClickCloseButton()
    {
        // Stops the end-of-video poll so that CloseUpdate does not run the same hand-back again.
        CancelInvoke("CloseUpdate");

        soundCtrl.ClickPlay();

        AVPRO_MediaPlayer.Rewind(false);

        DisableBoxCollider2D(creditPanel);
        fadeInOut.FadeOut(creditPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(startPanel);
        StartCoroutine(EnableBoxCollider2D(startPanel));

    }

    /// <summary>
    /// Runs the same hand-back as the close button, but leaves any pending CloseUpdate calls in
    /// place.
    /// </summary>
    public void OnClickSkipButton()
    {
        soundCtrl.ClickPlay();

        AVPRO_MediaPlayer.Rewind(false);

        DisableBoxCollider2D(creditPanel);
        fadeInOut.FadeOut(creditPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(startPanel);
        StartCoroutine(EnableBoxCollider2D(startPanel));
    }

    /// <summary>
    /// Works on 3D BoxCollider components despite its name. Every collider under the panel is
    /// disabled. For the four edge colliders (Collider_L, _R, _T, _B), the parent's ColliderItem
    /// counters are reset to 0, so each such parent must carry a ColliderItem or GetComponent
    /// returns null and the assignment throws.
    /// </summary>
    private void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < bcs.Length; ++i)
        {
            bcs[i].enabled = false;
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    /// <summary>
    /// Waits one second, then restores the panel's colliders in two passes over one array. The
    /// first pass enables up to two colliders named EnableCollider_V or EnableCollider_H and stops
    /// at the second one.
    /// </summary>
    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        yield return new WaitForSeconds(1.0f);
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;

        for (int i = 0; i < bcs.Length; ++i)
        {
            if (bcs[i].name.Equals("EnableCollider_V") || bcs[i].name.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;

                if (enableColliderNum.Equals(2))
                    break;
            }
        }

        // In the second pass, edge colliders zero their parent's counters and are disabled. The
        // check that follows then decides the final state of every collider, the edges included.
        for (int i = 0; i < bcs.Length; ++i)
        {
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                // A collider with its own ColliderItem stays on only when both counters equal 2:
                // H=2 and V=2 enables it, while H=2 and V=1 disables it. The else-if is reached
                // only when both are 2.
                if (!(bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) && bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)))
                {
                    bcs[i].enabled = false;
                }
                else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = true;
                }
            }
            else
            {
                // Colliders whose own object has no ColliderItem are enabled without any check.
                bcs[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Sets the skip label by system language and uses the English text for any language not
    /// listed.
    /// </summary>
    private void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                buttonText_skip.GetComponent<Text>().text = "스킵하기";
                break;

            case SystemLanguage.English:
                buttonText_skip.GetComponent<Text>().text = "SKIP";
                break;

            case SystemLanguage.ChineseSimplified:
                buttonText_skip.GetComponent<Text>().text = "跳跃";
                break;

            default:
                buttonText_skip.GetComponent<Text>().text = "SKIP";
                break;
        }
    }
}
