using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MemberInfoManager : MonoBehaviour
{
    public FadeInOut fadeInOut;

    public GameObject appInfoPanel, memberInfoPanel; // 팝업 패널

    public Text memberInfoText; // 계정관리 판넬

    public CurrentPanelDistinguisher currentPanelDistinguisher; // 현재 패널이 어떤 것인지 알 수 있게하는 스크립트
    float fadeSpeed = 0.001f;

    public SoundCtrl soundCtrl;


    // Use this for initialization
    void Start()
    {
        LanguageSet(); // 언어 설정
    }

    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(memberInfoPanel); // 패널에 터치 방지 콜라이더
        fadeInOut.FadeOut(memberInfoPanel, fadeSpeed);
        currentPanelDistinguisher.CurrentPanelIs(appInfoPanel); // 현재 패널 정보 저장해주는 함수

        StartCoroutine(EnableBoxCollider2D(appInfoPanel));
    }

    void DisableBoxCollider2D(GameObject _panel) // 히어라키 밑에 있는 BoxCollider2D 모두 비활성화 시켜버리는 함수
    {
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < bcs.Length; i++)
        {
            bcs[i].enabled = false;

            string name = bcs[i].name;
            if (name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }
    IEnumerator EnableBoxCollider2D(GameObject _panel) // 히어라키 밑에 있는 BoxCollider2D 모두 활성화 시켜버리는 함수
    {
        yield return new WaitForSeconds(1f);

        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;
            if (name.Equals("EnableCollider_V") || name.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;

                enableColliderNum++;

                if (enableColliderNum.Equals(2))
                {
                    break;
                }
            }
        }
        // 각각 패널 터치 법위마다 0, 1, 2 로 다르므로 아래의 코드를 여러번 중복을 피하기 위해 밖으로 선언
        for (int i = 0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;
            // 위에서는 EnableCollider_V, EnableCollider_H 만 켰다면 이번에는 나머지 다  끄기
            if (name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;

                bcs[i].enabled = false;
            }

            // 각각 패널 터치 법위마다 수평+수직 콜리전 갯수 (0, 1, 2, 3)로 다르므로 아래의 코드를 여러번 중복을 피하기 위해 밖으로 선언
            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) == false || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) == false)
                {
                    // 수평, 수직 사이즈 중 하나라도 불충하면 끄기
                    bcs[i].enabled = false;
                }
                else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    // 수평 수직 콜라이더가 다 만족해서 키기
                    bcs[i].enabled = true;
                }
            }
            else
            {
                bcs[i].enabled = true;
            }

        }

    }

    // 언어 설정
    void LanguageSet()
    {
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            memberInfoText.text = "만든 사람들";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
            memberInfoText.text = "Made by";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
        {
            memberInfoText.text = "谁做的人";
        }
        else
        {
            memberInfoText.text = "Made by";
        }
    }
}
