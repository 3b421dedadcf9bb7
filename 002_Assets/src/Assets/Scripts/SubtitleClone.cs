using UnityEngine;
using UnityEngine.UI;

// 이미지 자막 한 장: SHOWSUBTITLE I 의 연출 이름(FadeIn, FadeOut, Stay)이 0.02초마다 불린다. 사라지면 지운다.
public class SubtitleClone : MonoBehaviour
{
    void FadeIn()
    {
        Image image = GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, Mathf.Min(1, image.color.a + 0.05f));
        if (image.color.a >= 1)
            CancelInvoke("FadeIn");
    }

    void FadeOut()
    {
        Image image = GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a - 0.05f);
        if (image.color.a <= 0)
        {
            CancelInvoke("FadeOut");
            Destroy(gameObject);
        }
    }

    void Stay()
    {
        CancelInvoke("Stay");
    }
}
