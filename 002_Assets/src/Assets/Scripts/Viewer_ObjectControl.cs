using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;

// 뷰어(Viewer-Scene)의 "CPU" 오브젝트: VRWORLD_API_0과 AlertControl이 쓰는 장면 오브젝트와 상태를 모아 둔다.
public class Viewer_ObjectControl : MonoBehaviour
{
    // 테스트 모드: persistentDataPath/VRWorld 의 원본 파일(.vrworld 없이)을 읽는다
    public bool isTest;
    // 홈에서 넘어온 콘텐츠 정보 (ContentsDataInfo.OnLevelWasLoaded 가 넣어 준다)
    [HideInInspector]
    public ContentsDataInfo ContentsDataInfo;

    public Transform Head;
    public GameObject Cursor;
    public ShakeMyHead ShakeMyHead;
    public Transform Target;
    public NotificationArrow NotificationArrow;

    [HideInInspector]
    public Transform OBJParent;
    [HideInInspector]
    public Transform OBJParent_Head;

    public Shader Shader_Default;
    public Shader Shader_Standard;
    public Shader Shader_Unlit;
    public Shader Shader_Mask;
    public Shader Shader_Stencil;

    // FBX 불러오기: UniFBXImport가 만든 모델을 FBX_temp 아래에 두고 cantLoad를 푼다
    public UniFBXImport UniFBXImport;
    [HideInInspector]
    public GameObject FBX_temp;
    [HideInInspector]
    public bool cantLoad = true;

    // 슬라이드
    [HideInInspector]
    public MediaPlayer SlideMediaPlayer;
    [HideInInspector]
    public MeshRenderer OBJL;
    [HideInInspector]
    public MeshRenderer OBJR;
    public string SlideVideoOutput;
    public bool SlideBasedOnVideo;
    public int currentSlideNum;
    public string currentType;
    public string currentTexture;
    public VideoStateControl VideoStateControl;
    public VRWORLD_API_VersionControl VRWORLD_API_VersionControl;

    // 플레이어 바 / 내 파일
    public bool isPlayerBarActive;
    public GameObject PlayerParent;
    public GameObject PlayerActiveButton;
    public PlayControl PlayControl;
    public GameObject LocalFileBundle;
    public GameObject LocalFileActiveButton;
    public GameObject ActiveButtonPanel1;
    public GameObject ActiveButtonPanel2;

    // 자막, 디졸브
    public Text Subtitle_Text;
    public Transform SubtitleBundle;
    public Image SubImgClone;
    public Image DissolveMask;
    public CanvasGroup DissolveMask_Alpha;

    // 알림창 (EXIT, PAYMENT)
    public AlertControl AlertControl;
    public AlertButton_Payment AlertButton_Payment;
    public Text Alert_text;

    void Update()
    {
        if (cantLoad && UniFBXImport.transform.childCount > 0)
        {
            FBX_temp = new GameObject("FBX_temp");
            FBX_temp.transform.parent = OBJParent;
            UniFBXImport.transform.GetChild(0).parent = FBX_temp.transform;
            cantLoad = false;
        }
    }

    // EXIT 알림창의 홈 버튼
    public void OnClickGoHomeButton()
    {
        Save.SaveBool("keepVRMode", true);
        AutoFade.LoadLevel("Home-Scene", 0.3f, 0.5f, Color.black);
    }
}
