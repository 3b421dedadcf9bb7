using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 콘텐츠의 PAYMENT 알림창 버튼. PayAction: [0] 금액(센트), 그 뒤로 결제 후 실행할 "함수명, 인자" 쌍.
// 확인: 등록된 카드(card+member_id)로 이 콘텐츠에 금액을 결제(PaymentCtrl.Pay)하고, 결제되면 창을 닫고 함수를 실행한다.
// 결제가 거절되면 알리고 콘텐츠는 잠긴 채로 둔다. 카드가 없으면 PayAction이 비어 있어 창만 닫는다.
public class AlertButton_Payment : MonoBehaviour
{
    public List<string> PayAction = new List<string>();
    public Viewer_ObjectControl Viewer_ObjectControl;
    public VRWORLD_API_VersionControl VRWORLD_API_VersionControl;

    bool isPaying;

    public void OnClickConfirmButton()
    {
        if (PayAction.Count == 0)
        {
            OnClickCancelButton();
            return;
        }
        if (!isPaying)
            StartCoroutine(Pay());
    }

    public void OnClickCancelButton()
    {
        StartCoroutine(Viewer_ObjectControl.AlertControl.AlertMessageOnOff(Viewer_ObjectControl.AlertControl.PaymentAlertCanvas, false));
    }

    IEnumerator Pay()
    {
        isPaying = true;
        bool paid = false;
        yield return PaymentCtrl.Pay(Load.LoadString("contents_id"), PayAction[0], _paid => paid = _paid);
        isPaying = false;

        if (!paid)
        {
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                Viewer_ObjectControl.Alert_text.text = "결제에 실패했습니다.";
            else
                Viewer_ObjectControl.Alert_text.text = "Payment failed.";
            yield break;
        }

        List<string> actions = new List<string>(PayAction);
        PayAction.Clear();
        OnClickCancelButton();
        for (int i = 1; i + 1 < actions.Count; i += 2)
        {
            VRWORLD_API_VersionControl.FUNCTIONACTION(actions[i], actions[i + 1]);
        }
    }
}
