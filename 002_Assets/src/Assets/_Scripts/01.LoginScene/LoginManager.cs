using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class LoginManager : MonoBehaviour
{
    public GameObject startPanel, termsOfUsePanel, loginPanel, findPasswordPanel, keyboardPanel_public; // 각각의 아랫단 패널

    public InputField email_InputField, password_InputField; // 이메일, 패스워드 인풋필드
    private string email, password; // 이메일, 패스워드

    public Text loginText; // 패널 텍스트
    public Text email_Text, password_Text; // 이메일, 패스워드 패널의 텍스트
    public Text button_register, text_confirm; // 등록, 확인 버튼 패널의 텍스트
    public Text button_findPassword; // 패스워드찾기 버튼 패널의 텍스트

    public GameObject email_alertMessage, password_alertMessage; // 이메일, 패스워드 에러메세지

    public FadeInOut fadeInOut; // 패널 Fade In & Out 기능성 스크립트
    public LoadingImgCtrl loadingImgCtrl; // 로딩 이미지 호출 스크립트
    public StartCanvasManager startCanvasManager; // Start_Canvas 스크립트
    public TermsOfUseManager termsOfUseManager; // 사용약관동의의 스크립트

    public SoundCtrl soundCtrl; // 사운드 클릭 소리 ClickPlay() 호출되는 곳
    public CurrentPanelDistinguisher currentPanelDistinguisher; // 현재 패널이 어떤 것인지 알 수 있게하는 스크립트

    public AlertMessageCtrl alertMessageCtrl; // (네트워크에 연결되어 있지 않을 경우 알림 메세지 팝업시키는 버튼 클래스)

    public WWWHelper helper;
    string[] myInfos;

    // Use this for initialization
    void Start()
    {
        helper = WWWHelper.Instance;

        LanguageSet();
    }

    // 로그인 패널에서 첫화면으로 이동하는 버튼
    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay(); // 사운드 클릭 플레이 함수

        DisableBoxCollider2D(loginPanel); // 패널에 터치 방지 콜라이더
        fadeInOut.CrossDissolve(loginPanel, startPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(startPanel); // 현재 패널 정보 저장해주는 함수

        StartCoroutine(EnableBoxCollider2D(startPanel));

    }

    // 이메일 인풋필드를 클릭하면
    public void OnClickEmailInputField()
    {
        soundCtrl.ClickPlay(); // 사운드 클릭 플레이 함수

        DisableBoxCollider2D(loginPanel); // 패널에 터치 방지 콜라이더
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public); // 현재 패널 정보 저장해주는 함수

        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = email_InputField; // 키보드 인풋필드 이메일 인풋필드로

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

    }

    // 패스워드 인풋필드를 클릭하면
    public void OnClickPasswordInputField()
    {
        soundCtrl.ClickPlay(); // 사운드 클릭 플레이 함수

        DisableBoxCollider2D(loginPanel); // 패널에 터치 방지 콜라이더
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public); // 현재 패널 정보 저장해주는 함수

        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = password_InputField; // 키보드 인풋필드 패스워드 인풋필드로

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

    }

    // 신규가입 버튼을 클릭하면
    public void OnClickRegisterButton()
    {
        soundCtrl.ClickPlay(); // 사운드 클릭 플레이 함수

        DisableBoxCollider2D(loginPanel); // 패널에 터치 방지 콜라이더
        fadeInOut.CrossDissolve(loginPanel, termsOfUsePanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(termsOfUsePanel); // 현재 패널 정보 저장해주는 함수

        StartCoroutine(EnableBoxCollider2D(termsOfUsePanel));

        termsOfUseManager.InitializeTermsOfUse(); // 사용약관동의 토글버튼 체크, 체크해제 초기화
    }

    // 확인 버튼을 클릭하면
    public void OnClickConfirmButton()
    {
        soundCtrl.ClickPlay(); // 사운드 클릭 플레이 함수

        GetInputInfo_BeforeLogin(); // 기존 입력된 이메일, 패스워드 함수
    }

    // 패스워드찾기 버튼을 클릭하면
    public void OnClickFindPasswordButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(loginPanel); // 패널에 터치 방지 콜라이더
        fadeInOut.CrossDissolve(loginPanel, findPasswordPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(findPasswordPanel); // 현재 패널 정보 저장해주는 함수

        StartCoroutine(EnableBoxCollider2D(findPasswordPanel));

    }

    // 기존 입력된 이메일, 패스워드
    public void GetInputInfo_BeforeLogin()
    {
        // 이메일과 패스워드 입력 인풋필드 중 하나도 입력이 되어 있지 않으면 에러메세지 팝업
        if (email_InputField.text.Equals(string.Empty) || email_InputField.text.Contains("@") == false || email_InputField.text.Contains(".") == false)
        {
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "이메일을 입력해주세요."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "Input your email address."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "输入您的电子邮件地址"; // 메시지
            }
            else
            {
                str = "Input your email address."; // 메시지
            }
            email_alertMessage.GetComponent<Text>().text = str; // 에러메세지 텍스트

            InvokeRepeating("SetAlignmentInvRpt", 0f, 0.001f);

            fadeInOut.FadeOutAfterSetActive(email_alertMessage, 4f, 0.05f);
        }
        else if (password_InputField.text.Equals(string.Empty))
        {
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "패스워드를 입력해주세요."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "Input your password."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "输入您的密码"; // 메시지
            }
            else
            {
                str = "Input your password."; // 메시지
            }
            password_alertMessage.GetComponent<Text>().text = str; // 에러메세지 텍스트

            InvokeRepeating("SetAlignmentInvRpt", 0f, 0.001f);

            fadeInOut.FadeOutAfterSetActive(password_alertMessage, 4f, 0.05f);
        }
        else // 입력에 성공한 경우
        {
            email = email_InputField.text; // 이메일
            password = password_InputField.text; // 패스워드

            Invoke("LogIn", 0.5f);
        }
    }

    // 로그인~!!
    public void LogIn()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) // 현재 네트워크에 연결이 되어있지 않을 때
        {
            Save.SaveBool("network_connected", false); // 네트워크 연결상태가 아님

            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "No network connected.\nNetwork connection needs to be checked."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "无网络连接。\n网络连接需要进行检查。"; // 메시지
            }
            else
            {
                str = "No network connected.\nNetwork connection needs to be checked."; // 메시지
            }

            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f); // 3초 Gradation 메세지 팝업
        }
        else // 현재 네트워크가 연결되어 있을 때
        {
            InvokeRepeating("SimultaneousUse_logIn", 0f, 0.01f);
        }
    }
    void SimultaneousUse_logIn()
    {
        if (helper.isUsingHelper == false)
        {
            UseWWWServer_logIn();
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_logIn");
        }
    }
    void UseWWWServer_logIn()
    {
        Dictionary<string, string> post = new Dictionary<string, string>();

        string logIn_URL = "https://www.vrservice.example/vrworld/member_login.php";

        post.Add("email", email);
        post.Add("password", password);
        post.Add("device_code", SystemInfo.deviceUniqueIdentifier);

        helper.OnHttpRequest += OnHttpRequest_logIn; // 끝났다고 신호오면 OnHttpRequest호출
        helper.post(100, logIn_URL, post); // get, post 방식 호출
    }

    // 다 받은 후
    void OnHttpRequest_logIn(int id, WWW www)
    {
        if (www.error != null) // 받는 요청에 오류가 있으면
        {
            loadingImgCtrl.CancelRotating(); // 로딩이미지 중단

            Debug.Log("[Error] " + www.error); // 오류 나타냄

            return;
        }

        string str = www.text;
        Debug.Log(www.text);

        helper.isUsingHelper = false;

        if (str.Contains("성공"))
        {
            // 로그인 성공
            char divider = ':';
            string[] split_1 = str.Split(divider);
            char divider2 = ',';
            string[] split_2 = split_1[1].Split(divider2);

            // 베타 멤버 계정은 다중 로그인을 허용, 나머지 계정은 다중 로그인 차단
            bool isMultiAcount = false;
            for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++)
            {
                if (split_2[0].Equals(Load.LoadStringArray("betaMember_id")[i])) { isMultiAcount = true; }
            }
            if (isMultiAcount == false && split_2[1].Equals(SystemInfo.deviceUniqueIdentifier) == false && split_2[1].Equals(string.Empty) == false)
            {
                string str2 = string.Empty;
                if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                {
                    str2 = "이미 로그인 되어 있는 계정입니다.\n다른 기기에서 로그아웃합니다.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.English))
                {
                    str2 = "This account is already logged on.\nIt will be logged out on the other device.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                {
                    str2 = "此帐户已经登录。\n它将在另一台设备上注销。";
                }
                else
                {
                    str2 = "This account is already logged on.\nIt will be logged out on the other device.";
                }
                alertMessageCtrl.ShowAlertMessage(str2, 4f, 0.01f); // 4초 Gradation 메세지 팝업
            }

            // 로그인창 닫기
            fadeInOut.FadeOut(loginPanel, 0.001f);

            Save.SaveString("member_id", split_2[0]); // 아이디 저장
            Save.SaveString("password", password); // 패스워드 저장

            Debug.Log("member id: " + split_2[0]);

            GetMemberInfo(); // 멤버 정보 불러오기

        }
        else if (str.Contains("없는 계정")) // 없는 계정을 입력했을 때
        {
            // 없는 계정
            string str2 = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str2 = "없는 계정입니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str2 = "Account not found";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str2 = "找不到帐户";
            }
            else
            {
                str2 = "Account not found";
            }

            email_alertMessage.GetComponent<Text>().text = str2; // 에러메세지 텍스트

            InvokeRepeating("SetAlignmentInvRpt", 0f, 0.001f);

            fadeInOut.FadeOutAfterSetActive(email_alertMessage, 3f, 0.05f); // 이메일 에러메세지 팝업
        }
        else if (str.Contains("비밀번호 다름")) // 비밀번호가 틀렸을 때
        {
            // 비밀번호가 다름
            string str2 = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str2 = "비밀번호가 다릅니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str2 = "Password is not correct."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str2 = "密码不正确";
            }
            else
            {
                str2 = "Password is not correct."; // 메시지
            }

            password_alertMessage.GetComponent<Text>().text = str2; // 에러메세지 텍스트

            InvokeRepeating("SetAlignmentInvRpt", 0f, 0.001f);

            fadeInOut.FadeOutAfterSetActive(password_alertMessage, 3f, 0.05f); // 패스워드 에러메세지 팝업
        }

        loadingImgCtrl.CancelRotating(); // 로딩이미지 중단
    }

    // 멤버 정보 불러오기
    public void GetMemberInfo()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) // 현재 네트워크에 연결이 되어있지 않을 때
        {
            Save.SaveBool("network_connected", false); // 네트워크 연결상태가 아님

            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "No network connected.\nNetwork connection needs to be checked."; // 메시지
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "无网络连接。\n网络连接需要进行检查。"; // 메시지
            }
            else
            {
                str = "No network connected.\nNetwork connection needs to be checked."; // 메시지
            }

            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f); // 3초 Gradation 메세지 팝업
        }
        else // 현재 네트워크가 연결되어 있을 때
        {
            helper = WWWHelper.Instance;

            InvokeRepeating("SimultaneousUse_memberInfo", 0f, 0.01f);
        }
    }
    void SimultaneousUse_memberInfo()
    {
        if (helper.isUsingHelper == false)
        {
            UseWWWServer_memberInfo();
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_memberInfo");
        }
    }
    void UseWWWServer_memberInfo()
    {
        string memberInfo_URL = "https://www.vrservice.example/vrworld/member_data.php";

        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("member_id", Load.LoadString("member_id"));

        helper.OnHttpRequest += OnHttpRequest_memberInfo; // 끝났다고 신호오면 OnHttpRequest호출
        helper.post(100, memberInfo_URL, post); // get, post 방식 호출
    }
    // 다 받은 후
    void OnHttpRequest_memberInfo(int id, WWW www)
    {
        if (www.error != null) // 받는 요청에 오류가 있으면
        {
            loadingImgCtrl.CancelRotating(); // 로딩이미지 중단

            Debug.Log("[Error] " + www.error); // 오류 나타냄

            return;
        }

        Debug.Log(www.text);

        helper.isUsingHelper = false;

        char divider = '$';
        myInfos = www.text.Split(divider);

        if (myInfos[0].Contains("정상"))
        {
            Save.SaveString("email", myInfos[2]);
            Save.SaveString("name", myInfos[3]);
            Save.SaveString("phone", myInfos[10]);
            Save.SaveString("birth", myInfos[5]);

            Save.SaveString("gender", myInfos[8]);
            Save.SaveString("recentAccess", myInfos[7]);

            Debug.Log("이메일: " + Load.LoadString("email"));
            Debug.Log("이름: " + Load.LoadString("name"));
            Debug.Log("휴대폰번호: " + Load.LoadString("phone"));
            Debug.Log("생년월일: " + Load.LoadString("birth"));
            Debug.Log("성별: " + Load.LoadString("gender"));

            OneSignal.SendTag("member_id", Load.LoadString("member_id"));
            OneSignal.SendTag("email", Load.LoadString("email"));
            OneSignal.SendTag("phone", Load.LoadString("phone"));
            OneSignal.SendTag("birth", Load.LoadString("birth"));
            OneSignal.SendTag("gender", Load.LoadString("gender"));

            startCanvasManager.StartFunc(); // 메인쪽으로 넘기기
        }
    }

    void SetAlignmentInvRpt() // 얼라인먼크 시도하다가 안되면 안되게
    {
        email_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter; // 얼라인먼트 셋팅해주면서
        password_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;

        if (email_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
        {
            if (password_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
            {
                CancelInvoke("SetAlignmentInvRpt"); // 믿거나 말거나.. 강제종료
            }
        }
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
            loginText.text = "로그인";
            email_Text.text = "이메일";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   이메일을 입력하세요.";
            password_Text.text = "패스워드";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   패스워드를 입력하세요.";
            button_register.text = "신규가입";
            text_confirm.text = "입장하기";
            button_findPassword.text = "패스워드 찾기";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
            loginText.text = "SIGN IN";
            email_Text.text = "Email";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   Input your email address.";
            password_Text.text = "Password";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   Input your password.";
            button_register.text = "Sign up";
            text_confirm.text = "ENTER";
            button_findPassword.text = "Find Password";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
        {
            loginText.text = "签到";
            email_Text.text = "电子邮件";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   输入您的电子邮件地址";
            password_Text.text = "密码";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   输入您的密码";
            button_register.text = "注册";
            text_confirm.text = "输入";
            button_findPassword.text = "查找密码";
        }
        else
        {
            loginText.text = "SIGN IN";
            email_Text.text = "Email";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   Input your email address.";
            password_Text.text = "Password";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   Input your password.";
            button_register.text = "Sign up";
            text_confirm.text = "ENTER";
            button_findPassword.text = "Find Password";
        }
    }
}
