/*
 * Moves the objects found as MenuBundle and OutLineGly between two spots for a Cardboard view.
 * Start places both at FirstMenuSpot, and either a single-finger touch or two head nods in quick
 * succession moves both to MenuSpot. Each frame, Update reads the head's pitch from the
 * CardboardHead object's Euler x angle. It runs a small state machine over the
 * goDown/goUP/okDown/okUP flags and the summed angle tempSeeOrientX; a nod is a down stroke
 * followed by an up stroke, each larger than GData.NodeAngle. For its first ten 0.05-second ticks,
 * the component also re-copies ResetTarget's rotation onto itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AllobjectGLY : MonoBehaviour {

    /// <summary>
    /// Time since the last re-alignment tick, counting up to 0.05 s; resetCount caps these ticks at
    /// ten, about half a second in all.
    /// </summary>
    private float firstStartResetTime;

    /// <summary>
    /// Seconds since the first completed down stroke. Once it passes nodTimeLimit (1.2), the whole
    /// nod state is cleared, so both nods must finish within that window.
    /// </summary>
    private float nodTime;

    private float nowSeeOrientX;
    private float pastSeeOrientX;
    private float tempSeeOrientX;

    private int resetCount;
    private int goCount;
    private bool goDown;
    private bool goUP;
    private bool okDown;
    private bool okUP;
    private bool timeCount;
    private float nodTimeLimit;

    Vector3 tempPosition;

    private GameObject menuSpot;
    private GameObject outLineGly;
    private GameObject menuBundle;
    private GameObject resetTarget;
    private GameObject firstMenuSpot;
    private GameObject cardboardHead;

    // Use this for initialization
    void Start () {

        Cardboard.SDK.VRModeEnabled = GData.MonoOrStereo;

        menuSpot = GameObject.Find ("MenuSpot");
        outLineGly = GameObject.Find ("OutLineGly");
        menuBundle = GameObject.Find ("MenuBundle");
        resetTarget = GameObject.Find ("ResetTarget");
        firstMenuSpot = GameObject.Find ("FirstMenuSpot");
        cardboardHead = GameObject.FindWithTag ("CardboardHead");

        //リセットのカウント用変数の初期化
        firstStartResetTime = 0;

        //首振りのカウント用変数の初期化
        tempSeeOrientX = 0;
        resetCount = 0;
        goCount = 0;
        goDown = false;
        goUP = false;
        okDown = false;
        okUP = false;
        timeCount = false;
        nodTimeLimit = 1.2f;

        //メニューの位置、メニューの視線の向きを初期化
        transform.rotation = resetTarget.transform.rotation;

        //頭の向きを初期化
        pastSeeOrientX = nowSeeOrientX = cardboardHead.transform.eulerAngles.x;

        //コアをスタート位置へ
        tempPosition = menuBundle.gameObject.transform.localPosition;

        menuBundle.gameObject.transform.rotation = firstMenuSpot.gameObject.transform.rotation;
        menuBundle.gameObject.transform.position = firstMenuSpot.gameObject.transform.position;
        outLineGly.gameObject.transform.rotation = firstMenuSpot.gameObject.transform.rotation;
        outLineGly.gameObject.transform.position = firstMenuSpot.gameObject.transform.position;

    }

    // Update is called once per frame
    void Update () {
        if (Input.touchCount == 1) {
            menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
            menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
            outLineGly.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
            outLineGly.gameObject.transform.position = menuSpot.gameObject.transform.position;
            Debug.Log("reset");
        }

        // Two nods are checked before the pitch is read, so this acts on the goCount left by the
        // previous frame; clearing goCount makes the move happen once.
        if (goCount == 2) {
            menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
            menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
            outLineGly.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
            outLineGly.gameObject.transform.position = menuSpot.gameObject.transform.position;
            goCount = 0;
        }

        if (resetCount < 10) {
            firstStartResetTime += Time.deltaTime;
            if (firstStartResetTime >= 0.05f) {
                transform.rotation = resetTarget.transform.rotation;
                firstStartResetTime = 0;
                resetCount += 1;
            }
        }

        if (timeCount) {
            nodTime += Time.deltaTime;
        }

        if (nodTime > nodTimeLimit) {
            goCount = 0;
            goDown = false;
            goUP = false;
            okDown = false;
            okUP = false;
            nodTime = 0;
            timeCount = false;
        }

        //現在の向きを取得
        nowSeeOrientX = cardboardHead.transform.eulerAngles.x;
        //上下を見る
        if ((nowSeeOrientX - pastSeeOrientX > 0f && nowSeeOrientX - pastSeeOrientX < 300f) || (nowSeeOrientX - pastSeeOrientX < -300f && !okDown)) {
            // The pitch rose this frame by under 300 degrees (the head tipped further down in
            // Unity's x convention), or it fell by over 300, which is a wrap across 0/360 such as
            // 359 to 1. The wrap case counts only while no down stroke is pending, and it adds no
            // angle.
            goUP = false;
            if (goDown) {
                if (nowSeeOrientX - pastSeeOrientX > 0)
                {
                    tempSeeOrientX += nowSeeOrientX - pastSeeOrientX;
                }
                if (tempSeeOrientX > GData.NodeAngle) {
                    okDown = true;
                    timeCount = true;
                    tempSeeOrientX = 0;
                }
            } else {
                // The first frame in a new direction starts the sum at zero, so pitches of 10, 14,
                // 19 add only the second step, 5.
                tempSeeOrientX = 0;
            }
            goDown = true;
        } else if ((nowSeeOrientX - pastSeeOrientX < 0f && nowSeeOrientX - pastSeeOrientX > -300f) || (nowSeeOrientX - pastSeeOrientX > 300f && !okUP)) {
            goDown = false;
            if (goUP) {
                if (nowSeeOrientX - pastSeeOrientX < 0)
                {
                    tempSeeOrientX += pastSeeOrientX - nowSeeOrientX;
                }
                if (tempSeeOrientX > GData.NodeAngle) {
                    tempSeeOrientX = 0;
                    if (okDown) {
                    
                        // A full nod is counted only when an up stroke follows a completed down
                        // stroke; goCount reaching 2 moves the objects in the next Update.
                        goCount++;
                        okDown = false;
                    }
                    okUP = true;
                }
            } else {
                tempSeeOrientX = 0;
            }
            goUP = true;
        } else {
            // A frame with no pitch change breaks both strokes.
            tempSeeOrientX = 0;
            goDown = false;
            goUP = false;
        }
    
        pastSeeOrientX = nowSeeOrientX; 
    }

    void allReset() {
        //メニューの位置、メニューの視線の向きを初期化
        transform.rotation = resetTarget.transform.rotation;

        //コアをスタート位置へ
        menuBundle.gameObject.transform.rotation = firstMenuSpot.gameObject.transform.rotation;
        menuBundle.gameObject.transform.position = firstMenuSpot.gameObject.transform.position;
        outLineGly.gameObject.transform.rotation = firstMenuSpot.gameObject.transform.rotation;
        outLineGly.gameObject.transform.position = firstMenuSpot.gameObject.transform.position;
    }
}
