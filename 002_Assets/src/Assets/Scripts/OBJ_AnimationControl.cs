/*
 * Records which clip should play. A name is accepted only if it is in animaionInfo, and then it is
 * stored with a loop flag set by "LOOP" and a speed; AnimationStop clears the name.
 */
using UnityEngine;

// FBX 오브젝트의 애니메이션. ANIM 값(Ұ로 나눈 클립 이름)에 있는 클립만 재생한다: ANIMATIONPLAY 이름,반복(LOOP),속도.
public class OBJ_AnimationControl : MonoBehaviour
{
    public string[] animaionInfo = new string[0];
    public string currentAnimation = string.Empty;
    public bool isLoop;
    public float speed = 1;

    public void AnimationPlay(string name, string loop, string _speed)
    {
        if (System.Array.IndexOf(animaionInfo, name) < 0)
        {
            Debug.Log("no animation " + name);
            return;
        }
        currentAnimation = name;
        isLoop = loop.Equals("LOOP");
        // A speed string that fails to parse sets speed to 0.
        float.TryParse(_speed, out speed);
    }

    public void AnimationStop()
    {
        currentAnimation = string.Empty;
    }
}
