/*
 * Shows and hides an object with a half-second alpha or scale ramp. ConversionSet turns an "X,Y"
 * string into "FadeIn_X" and "FadeOut_Y" names. ConversionAction parses such a name and starts
 * Conversion. Conversion ramps, then restores full alpha or the scale saved in Awake, and turns
 * the object off after a hide.
 */
using UnityEngine;
using System.Collections;

// 콘텐츠 오브젝트의 나타나기/사라지기 연출. FADE 값 "나타나기,사라지기" (NONE, ALPHA, SCALE)가 기본값이 되고,
// SHOW/HIDE 함수가 "FadeIn_종류" / "FadeOut_종류" 로 실행한다. 사라지기가 끝나면 오브젝트를 끈다.
public class ObjectCtrl : MonoBehaviour
{
    public string fadeIn = "FadeIn_NONE";
    public string fadeOut = "FadeOut_NONE";
    // 처음 크기 (PUTDOWN 때 되돌린다)
    public Vector3 scale;

    const float fadeTime = 0.5f;

    void Awake()
    {
        scale = transform.localScale;
    }

    public void ConversionSet(string fade)
    {
        if (string.IsNullOrEmpty(fade))
            return;
        // Only the first part is required: "ALPHA" alone sets fadeIn to "FadeIn_ALPHA" and leaves
        // fadeOut unchanged.
        fadeIn = "FadeIn_" + fade.Split(',')[0];
        if (fade.Split(',').Length > 1)
            fadeOut = "FadeOut_" + fade.Split(',')[1];
    }

    public void ConversionAction(string action)
    {
        // A new action cancels any running ramp, so a hide started mid-show jumps to its own
        // starting value of 1 instead of the current one.
        StopAllCoroutines();
        bool isIn = action.StartsWith("FadeIn_");
        string kind = action.Substring(action.IndexOf('_') + 1);
        // Hiding an object that is already inactive in the hierarchy does nothing beyond stopping
        // the coroutines above.
        if (!isIn && !gameObject.activeInHierarchy)
            return;
        StartCoroutine(Conversion(isIn, kind));
    }

    IEnumerator Conversion(bool isIn, string kind)
    {
        Renderer rend = GetComponent<Renderer>();
        for (float t = 0; kind != "NONE" && t < fadeTime; t += Time.deltaTime)
        {
            // Shows go from 0 to 1 and hides from 1 to 0; at t = 0.25 a hide gives rate 0.5.
            float rate = isIn ? t / fadeTime : 1 - t / fadeTime;
            if (kind.Equals("ALPHA") && rend != null)
                rend.material.color = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, rate);
            else if (kind.Equals("SCALE"))
                transform.localScale = scale * rate;
            yield return null;
        }
        if (kind.Equals("ALPHA") && rend != null)
            rend.material.color = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, 1);
        else if (kind.Equals("SCALE"))
            transform.localScale = scale;
        if (!isIn)
            gameObject.SetActive(false);
    }
}
