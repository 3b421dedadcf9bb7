using UnityEngine;

// 목표(Viewer_ObjectControl.Target, ARROWTARGETSET)를 가리키는 안내 화살표. ARROWACTIVE 로 켜고 끈다.
public class NotificationArrow : MonoBehaviour
{
    public bool ArrowActive;
    public GameObject Arrow;

    void Update()
    {
        Arrow.SetActive(ArrowActive);
    }
}
