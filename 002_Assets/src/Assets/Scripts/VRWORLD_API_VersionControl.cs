using UnityEngine;

// 콘텐츠 API 버전에 맞는 해석기(VRWORLD_API_0)로 버튼의 함수를 넘긴다.
public class VRWORLD_API_VersionControl : MonoBehaviour
{
    public VRWORLD_API_0 VRWORLD_API_0;

    public void FUNCTIONACTION(string func, string op)
    {
        VRWORLD_API_0.FUNCTIONACTION(func, op);
    }
}
