/*
 * Sways the object left and right around the local position captured on enable, advancing a timer
 * by 0.02 s per repeated call. Disabling it, or a cancel from outside, stops the repeat and
 * restores that position.
 */
using UnityEngine;

// 안내 화살표: 켜져 있는 동안 좌우로 흔들리고, 로딩이 시작되면(LoadingImgCtrl) 멈춘다
public class Arrows : MonoBehaviour
{
    public float moveRange = 10.0F;
    Vector3 startPos;
    float moveTime;

    void OnEnable()
    {
        startPos = transform.localPosition;
        moveTime = 0;
        InvokeRepeating("ArrowArrowFunc", 0, 0.02F);
    }

    void OnDisable()
    {
        CancelInvokeArrowArrowFunc();
    }

    void ArrowArrowFunc()
    {
        moveTime += 0.02F;
        transform.localPosition = startPos + new Vector3(Mathf.Sin(moveTime * 4.0F) * moveRange, 0, 0);
    }

    public void CancelInvokeArrowArrowFunc()
    {
        if (IsInvoking("ArrowArrowFunc"))
        {
            CancelInvoke("ArrowArrowFunc");
            transform.localPosition = startPos;
        }
    }
}
