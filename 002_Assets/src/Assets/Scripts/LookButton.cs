/*
 * Runs lists of name and argument pairs through FUNCTIONACTION when the gaze cursor enters,
 * selects or leaves this collider. Entering starts a 0.02 s poll that adds up time and selects
 * once it reaches the stored cursorTime, or at once on a magnet click. Leaving stops the poll
 * before its own list runs, and a touch on the collider selects directly.
 */
using UnityEngine;
using System.Collections.Generic;

// 콘텐츠의 BUTTON 오브젝트: 시선이 들어올 때 / 선택할 때(응시 시간, 마그네틱, 터치) / 나갈 때 함수를 실행한다.
// 함수 목록은 "함수명, 인자" 의 쌍으로 들어온다 (BUTTONLOOKFUNC / BUTTONCLICKFUNC / BUTTONESCAPEFUNC).
public class LookButton : MonoBehaviour
{
    public VRWORLD_API_VersionControl VRWORLD_API_VersionControl;
    public CursorFront CursorFront;
    public List<string> Func_TriggerEnter = new List<string>();
    public List<string> Func_Click = new List<string>();
    public List<string> Func_TriggerExit = new List<string>();

    float animationTime;

    public void ResetFunction()
    {
        Func_TriggerEnter.Clear();
        Func_Click.Clear();
        Func_TriggerExit.Clear();
    }

    void FunctionAction(List<string> funcs)
    {
        // Loops over a copy, so a called function can change the list without breaking the loop;
        // an unpaired last entry is skipped.
        List<string> list = new List<string>(funcs);
        for (int i = 0; i + 1 < list.Count; i += 2)
        {
            VRWORLD_API_VersionControl.FUNCTIONACTION(list[i], list[i + 1]);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("Cursor"))
            return;
        animationTime = 0;
        InvokeRepeating("cursorUpdate", 0, 0.02f);
        if (CursorFront != null)
            CursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));
        FunctionAction(Func_TriggerEnter);
    }

    void OnTriggerExit(Collider other)
    {
        if (!other.CompareTag("Cursor"))
            return;
        CancelInvoke("cursorUpdate");
        if (CursorFront != null)
            CursorFront.SendMessage("LockOff");
        FunctionAction(Func_TriggerExit);
    }

    // 응시 시간이 다 차거나 마그네틱을 당기면 선택
    void cursorUpdate()
    {
        animationTime += Time.deltaTime;
        if (CardboardMagnetSensor.CheckIfWasClicked())
        {
            CardboardMagnetSensor.ResetClick();
            // A magnet click jumps the timer to the limit, so the check below selects on the same
            // call.
            animationTime = Load.LoadInt("cursorTime");
        }
        if (animationTime >= Load.LoadInt("cursorTime"))
        {
            CancelInvoke("cursorUpdate");
            FunctionAction(Func_Click);
        }
    }

    // 터치 VR: 화면에서 버튼을 터치
    void OnMouseUpAsButton()
    {
        FunctionAction(Func_Click);
    }
}
