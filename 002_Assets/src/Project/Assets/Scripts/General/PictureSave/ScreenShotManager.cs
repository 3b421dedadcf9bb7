/*
 * Runs a horizontal carousel of image buttons that snaps the button nearest a center marker into
 * place after a drag, and fades the close button and the panel. StartDrag starts ScrollUpdate
 * repeating every 0.03 seconds. EndDrag records the drag displacement, which ScrollUpdate later
 * uses to pick a direction, and treats a tiny drag as a tap on the centered button. ScrollUpdate
 * moves buttons that drift far from center by a whole strip width, so the strip appears endless.
 * It lerps the panel toward the chosen button and cancels itself once that button is within 2
 * units of center.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;

public class ScreenShotManager : MonoBehaviour
{
    private int minButtonNum = 2;
    private int jsonCount = 1;
    public FadeInOut fadeInOut;
    public GameObject closeButton;
    private bool imageClicked;

    public GameObject screenShotPanel;
    public RectTransform ScrollPanel;
    public Image[] Bttn;
    public RectTransform[] BttnRect;
    public RectTransform Center;
    float[] distance;
    float[] distReposition;
    bool dragging = false;
    int bttnDistance;
    int bttnLength;

    bool fixedCheck = true;
    float speed = 15.5f;

    float moveCheck1;
    float moveCheck2;
    bool oneCheck = false;
    bool moveToFirstMovie = false;

    int movieNum;
    float minDistance;
    float curX;
    float curY;

    private string[] saveMovieName;
    private string[] saveMovieAge;
    private string[] saveMovieStar;
    private Sprite[] saveMovieImage;
    public CurrentPanelDistinguisher currentPanelDistinguisher;

    public SoundCtrl soundCtrl;

    void Start()
    {
        bttnLength = Bttn.Length;
        distance = new float[bttnLength];
        distReposition = new float[bttnLength];

        // Spacing is taken from the first two buttons, so at least two BttnRect entries are
        // required. For example, buttons at x 0 and 400 give 400.
        bttnDistance = (int)Mathf.Abs(BttnRect[1].anchoredPosition.x - BttnRect[0].anchoredPosition.x);
        imageClicked = false;
    }

    public void OnClickImageButton()
    {
        soundCtrl.ClickPlay();
        if (imageClicked)
        {
            // imageClicked decides whether the close button fades out or fades in.
            fadeInOut.FadeOut(closeButton, 0.001f);
        }
        else
        {
            fadeInOut.FadeIn(closeButton, 0.001f);
        }
    }

    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();
        fadeInOut.FadeOut(screenShotPanel, 0.001f);
        // Runs after the fade starts, so CurrentPanelDistinguisher is told which panel was just
        // closed.
        currentPanelDistinguisher.CurrentPanelIs(screenShotPanel);
    }

    void ScrollUpdate()
    {
        for (int i = 0; i < bttnLength; i++)
        {
            // Positive when the button lies left of the center marker, negative when it lies right
            // of it.
            distReposition[i] = Center.position.x - BttnRect[i].position.x;
            distance[i] = Mathf.Abs(distReposition[i]);

            // A button more than 5000 units left of center moves right by the whole strip width.
            // For example, 5 buttons spaced 400 apart move 2000.
            if (distReposition[i] > 5000)
            {
                curX = BttnRect[i].anchoredPosition.x;
                curY = BttnRect[i].anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX + (bttnLength * bttnDistance), curY);
                BttnRect[i].anchoredPosition = newAnchoredPos;
                oneCheck = true;
            }



            if (distReposition[i] < -5000)
            {

                curX = BttnRect[i].anchoredPosition.x;
                curY = BttnRect[i].anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX - (bttnLength * bttnDistance), curY);
                BttnRect[i].anchoredPosition = newAnchoredPos;
                oneCheck = true;
            }
        }


        if (moveToFirstMovie == true)
        {
            // When movieNum is zero the current button is targeted. Above half of jsonCount the
            // next button is targeted, and otherwise the previous one.
            if (!movieNum.Equals(0))
            {
                if (movieNum > jsonCount * 0.5f)
                {
                    LerpToBttn(-BttnRect[(minButtonNum + 1) % 5].anchoredPosition.x);
                }
                else
                {
                    LerpToBttn(-BttnRect[(minButtonNum + (bttnLength - 1)) % bttnLength].anchoredPosition.x);
                }
            }
            else
            {
                LerpToBttn(-BttnRect[minButtonNum].anchoredPosition.x);
            }
        }

        minDistance = Mathf.Min(distance);

        // On a tie in distance, the last matching index becomes minButtonNum.
        for (int i = 0; i < bttnLength; i++)
        {
            if (minDistance == distance[i])
            {
                minButtonNum = i;
            }
        }

        if (!dragging)
        {
            if (distance[minButtonNum] <= 250)
            {
                LerpToBttn(-BttnRect[minButtonNum].anchoredPosition.x);
                oneCheck = false;

                // Within 2 units the snap counts as finished, and the repeating update stops until
                // the next StartDrag.
                if (distance[minButtonNum] <= 2)
                {
                    dragging = true;
                    CancelInvoke("ScrollUpdate");
                }
            }

            else if (moveCheck2 < 0)
            {
                // Farther than 250 units away, the sign of the last drag picks the direction. A
                // negative drag targets the next button and a positive drag targets the previous
                // one.
                LerpToBttn(-BttnRect[((minButtonNum + 1) % 5)].anchoredPosition.x);
            }

            else if (moveCheck2 > 0)
            {
                // Adding bttnLength − 1 before the modulo wraps backward, so with 5 buttons index
                // 0 becomes 4.
                LerpToBttn(-BttnRect[(minButtonNum + (bttnLength - 1)) % bttnLength].anchoredPosition.x);
            }

        }

        if (oneCheck == true)
        {
            oneCheck = false;
        }
    }

    void LerpToBttn(float position)
    {
        // Each call closes a fraction of the gap. With a deltaTime of 0.016 and a speed of 15.5, t
        // is about 0.25, so a quarter of the remaining distance is covered per call.
        float newX = Mathf.Lerp(ScrollPanel.anchoredPosition.x, position, Time.deltaTime * speed);
        Vector2 newPosition = new Vector2(newX, ScrollPanel.anchoredPosition.y);
        ScrollPanel.anchoredPosition = newPosition;
    }

    public void StartDrag()
    {
        dragging = true;

        moveCheck1 = ScrollPanel.transform.localPosition.x;
        fixedCheck = true;
        // The guard keeps repeated drags from stacking several repeating ScrollUpdate calls.
        if (!IsInvoking("ScrollUpdate"))
        {
            InvokeRepeating("ScrollUpdate", 0.00f, 0.03f);
        }
        speed = 15.5f;
        moveToFirstMovie = false;
    }

    public void EndDrag()
    {
        dragging = false;

        moveCheck2 = ScrollPanel.transform.localPosition.x - moveCheck1;

        // A move of 2 units or less counts as a tap and fires the click of the button nearest
        // center.
        if (Mathf.Abs(moveCheck2) <= 2)
        {
            Bttn[minButtonNum].GetComponent<Button>().onClick.Invoke();
        }
    }

    private void loadCheck()
    {
        // Polls every 0.5 seconds until the needed sprites exist. It then puts the last image left
        // of center, the first at center, and the second right of center.
        if (saveMovieImage[0] != null &&
            saveMovieImage[1] != null &&
            saveMovieImage[jsonCount - 1] != null
            )
        {
            Bttn[(minButtonNum + (bttnLength - 1)) % bttnLength].sprite = saveMovieImage[jsonCount - 1];
            Bttn[(minButtonNum)].sprite = saveMovieImage[0];
            Bttn[(minButtonNum + 1 + bttnLength) % bttnLength].sprite = saveMovieImage[1];

            CancelInvoke("ScrollUpdate");
        }
        else
        {
            Invoke("loadCheck", 0.5f);
        }
    }




}
