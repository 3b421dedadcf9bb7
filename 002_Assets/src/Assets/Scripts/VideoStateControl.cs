using UnityEngine;

// 슬라이드 영상/이미지의 출력 형식(LR 좌우, TB 위아래, 그 밖은 한 장)과 그것을 받을 왼눈(L)/오른눈(R) 재질.
// 눈마다 어느 반쪽을 보일지는 렌더러(카메라 레이어 9, 10)가 이 값으로 정한다.
public class VideoStateControl : MonoBehaviour
{
    public string output = string.Empty;
    [HideInInspector]
    public Material materialL;
    [HideInInspector]
    public Material materialR;

    public void SetOutput(string _output, Material L, Material R)
    {
        output = _output;
        materialL = L;
        materialR = R;
    }
}
