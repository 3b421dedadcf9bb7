using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class AdditionalInfoManager : MonoBehaviour
{
    public GameObject startPanel;
    public GameObject termsOfUsePanel;
    public GameObject registerPanel;
    public GameObject additionalInfoPanel;
    public GameObject loginPanel;
    public GameObject findPasswordPanel;
    public GameObject jobPanel;
    public GameObject cardInfoPanel_StartScene;
    public GameObject keyboardPanel_public;

    public Text additionalInfoText; // ADDITIONAL INFORMATION
    public Text name_Text; // Name
    public Text cardInfo_Text; // Card (Optional)
    public Text cardInfo_ButtonText; // Register Card Info
    public Text cardInfo_detailExplanation; // Card registration lets you make payment convenient.
    public Text phoneNumber_Text; // Cell Phone Number
    public Text job_Text; // Job
    public Text job_ButtonText; //  Select your job
    public Text dateOfBirth_Text; // Date Of Birth
    public Text sexInfo_Text; // Gender
    public Text maleText;
    public Text femaleText;
    public Text button_findPassword; // Find Password
    public Text text_confirm; // Done
    public Text button_login; // Sign in
    public Text jobText; // Job

    public InputField name_InputField;
    public InputField phoneNumber_InputField;
    public InputField dateOfBirth_InputField;

    public GameObject name_alertMessage;
    public GameObject phoneNumber_alertMessage;
    public GameObject dateOfBirth_alertMessage;
    public GameObject job_alertMessage;
    public GameObject sexInfo_alertMessage;

    public GameObject maleButton;
    public GameObject femaleButton;
    bool maleButtonSelected = false;
    bool femaleButtonSelected = false;

    Color originalSexInfoButtonColor;

    public FadeInOut fadeInOut;
    public RegisterManager registerManager;
    public PersonalInfoContainer personalInfoContainer;
    public LoadingImgCtrl loadingImgCtrl;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public SoundCtrl soundCtrl;
    public AddItemJobs addItemJobs;

    bool jobInitialized = false;

    void Start()
    {
        LanguageSet();
    }

    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();
        // The current panel's colliders are disabled before the cross-dissolve so it takes no hits
        // while fading. The target's colliders come back through the delayed coroutine.
        DisableBoxCollider2D(additionalInfoPanel);

        fadeInOut.CrossDissolve(additionalInfoPanel, registerPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(registerPanel);
        StartCoroutine(EnableBoxCollider2D(registerPanel));
    }

    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(additionalInfoPanel);

        fadeInOut.CrossDissolve(additionalInfoPanel, startPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(startPanel);
        StartCoroutine(EnableBoxCollider2D(startPanel));

        // Clearing the fields runs their value-changed events. If the handlers above are wired to
        // them, the container's name, phone and birth date become empty too.
        ClearInputFields();
    }

    public void OnValueChangedNameInputField ()
    {
        // Keeps the container in step with each edit, not only on confirm.
        personalInfoContainer.userName = name_InputField.text;
    }

    public void OnValueChangedPhoneInputField()
    {
        personalInfoContainer.phoneNumber = phoneNumber_InputField.text;
    }

    public void OnValueChangedBirthInputField()
    {
        personalInfoContainer.dateOfBirth = dateOfBirth_InputField.text;
    }

    public void ClearInputFields() // name, phoneNumber, dateOfBirth InputFields 제거하는 함수
    {
        name_InputField.text = string.Empty;
        phoneNumber_InputField.text = string.Empty;
        dateOfBirth_InputField.text = string.Empty;
    }

    // alert message 요구 조건 순서
    // 1. 이름 혹은 닉네임 입력했는가 (공백 X)
    // 2. 번호 입력했는가
    // 3. 생년월일 입력했는가 : '생년월일' 올바른 양식인지 확인
    // 4. 직업 선택했는가
    // 5. 성별 입력했는가
    void GetInputInfo()
    {
        // Only an empty string fails this check; a name made of spaces passes. Checks run in the
        // listed order, and each confirm shows just the first failing alert.
        if (name_InputField.text.Equals(string.Empty))
        {
            string alertMessage = string.Empty;

            // Alert text follows the same language choice as LanguageSet, with English as the
            // fallback.
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage = "이름을 입력하세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage = "Input your full name.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alertMessage = "输入您的全名。";
            }
            else
            {
                alertMessage = "Input your full name.";
            }

            name_alertMessage.GetComponent<Text>().text = alertMessage;

            InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
            fadeInOut.FadeOutAfterSetActive(name_alertMessage, 4f, 0.05f); // fadeOut 적용
        }
        else if (phoneNumber_InputField.text.Equals(string.Empty))
        {
            string alertMessage = string.Empty;

            // alertMessage 다국어 처리
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage = "휴대폰 번호를 입력하세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage = "Input your cell phone number.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alertMessage = "输入您的手机号码。";
            }
            else
            {
                alertMessage = "Input your cell phone number.";
            }

            phoneNumber_alertMessage.GetComponent<Text>().text = alertMessage;

            InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
            fadeInOut.FadeOutAfterSetActive(phoneNumber_alertMessage, 4f, 0.05f); // fadeOut 적용
        }
        else if (dateOfBirth_InputField.text.Equals(string.Empty) || dateOfBirth_InputField.text.Length < 8)
        {
            string alertMessage = string.Empty;

            // alertMessage 다국어 처리
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage = "생년월일을 입력하세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage = "Input your date of birth.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alertMessage = "输入你的出生日期。";
            }
            else
            {
                alertMessage = "Input your date of birth.";
            }

            dateOfBirth_alertMessage.GetComponent<Text>().text = alertMessage;

            InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
            fadeInOut.FadeOutAfterSetActive(dateOfBirth_alertMessage, 4f, 0.05f); // fadeOut 적용
        }
        else // inputField에 입력되어있는 데이터가 있을 경우, 각 해당 입력 칸마다 '올바른' 데이터를 입력했는가를 추가로 체크
        {
            string birthDayInputField = dateOfBirth_InputField.text;

            int inputDate_Year, inputDate_Month, inputDate_Day;
            // Only the first eight characters are read: four for the year, two for the month, two
            // for the day. The length check in the previous branch guarantees Substring has enough
            // text. "19930927" gives 1993, 9 and 27, and any characters after the eighth are
            // ignored.
            int.TryParse((birthDayInputField).Substring(0, 4), out inputDate_Year); // date(Year) 저장
            int.TryParse((birthDayInputField).Substring(4, 2), out inputDate_Month); // date(Month) 저장
            // A part that is not digits fails TryParse and leaves 0. The range checks below then
            // reject it, because the year must be above 1900 and the month and day must be at
            // least 1.
            int.TryParse((birthDayInputField).Substring(6, 2), out inputDate_Day); // date(Day) 저장

            string alertMessage = string.Empty;

            // alertMessage 다국어 처리
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage = "생년월일이 올바르지 않습니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage = "Invalid date of birth.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alertMessage = "出生日期无效。";
            }
            else
            {
                alertMessage = "Invalid date of birth.";
            }

            // '생년월일'이 올바르게 입력됐는가
            if (inputDate_Year <= 1900 || inputDate_Year > DateTime.Today.Year) // '인식한 년일' 혹은 앱이 실행되는 해 미래의 년도를 입력했을 경우
            {
                dateOfBirth_alertMessage.GetComponent<Text>().text = alertMessage; // '생년월일' : alert message

                InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                fadeInOut.FadeOutAfterSetActive(dateOfBirth_alertMessage, 4f, 0.05f); // fadeOut 적용
            }
            else if (inputDate_Month < 1 || inputDate_Month > 12) // '인식한 월'을 벗어나는 월을 입력했을 경우
            {
                dateOfBirth_alertMessage.GetComponent<Text>().text = alertMessage; // '생년월일' : alert message

                InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                fadeInOut.FadeOutAfterSetActive(dateOfBirth_alertMessage, 4f, 0.05f); // fadeOut 적용
            }
            else if (inputDate_Day < 1 || inputDate_Day > 31) // '인식한 일'을 벗어나는 일을 입력했을 경우
            {
                dateOfBirth_alertMessage.GetComponent<Text>().text = alertMessage; // '생년월일' : alert message

                InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                fadeInOut.FadeOutAfterSetActive(dateOfBirth_alertMessage, 4f, 0.05f); // fadeOut 적용
            }
            else if (inputDate_Year.Equals(DateTime.Today.Year)) // 입력한 생년월일의 년도가 올해년도와 같은 경우
            {
                if (inputDate_Month > DateTime.Today.Month) // 입력한 생년월일의 월이 올해 월보다 '미래 월'인 경우
                {
                    dateOfBirth_alertMessage.GetComponent<Text>().text = alertMessage; // '생년월일' : alert message

                    InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                    fadeInOut.FadeOutAfterSetActive(dateOfBirth_alertMessage, 4f, 0.05f); // fadeOut 적용
                }
                else // 입력한 생년월일의 월이 올해 월과 같거나 이전인 경우
                {
                    // A birth date equal to today is rejected, as well as any later date. In the
                    // current month only days before today pass.
                    if (inputDate_Month.Equals(DateTime.Today.Month) && inputDate_Day >= DateTime.Today.Day) // 입력한 생년월일의 일이 올해 일과 같거나 '미래 일'인 경우
                    {
                        dateOfBirth_alertMessage.GetComponent<Text>().text = alertMessage; // '생년월일' : alert message

                        InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                        fadeInOut.FadeOutAfterSetActive(dateOfBirth_alertMessage, 4f, 0.05f); // fadeOut 적용
                    }
                    else // 입력한 생년월일의 일이 올해 일 이전 일인 경우
                    {
                        // Job is checked only after the date passes, and gender only after a job
                        // is chosen.
                        if (personalInfoContainer.job.Equals(string.Empty)) //'직업'이 선택되지 않았을 경우
                        {
                            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                            {
                                alertMessage = "직업을 선택하세요.";
                            }
                            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                            {
                                alertMessage = "Select your job.";
                            }
                            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                            {
                                alertMessage = "选择你的工作。";
                            }
                            else
                            {
                                alertMessage = "Select your job.";
                            }

                            job_alertMessage.GetComponent<Text>().text = alertMessage;

                            InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                            fadeInOut.FadeOutAfterSetActive(job_alertMessage, 4f, 0.05f); // fadeOut 적용
                        }
                        else // '직업'이 선택되었을 경우
                        {
                            if (!maleButtonSelected && !femaleButtonSelected)
                            {
                                if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                                {
                                    alertMessage = "성별을 선택하세요.";
                                }
                                else if (Application.systemLanguage.Equals(SystemLanguage.English))
                                {
                                    alertMessage = "Select your gender.";
                                }
                                else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                                {
                                    alertMessage = "选择您的性别。";
                                }
                                else
                                {
                                    alertMessage = "Select your gender.";
                                }

                                sexInfo_alertMessage.GetComponent<Text>().text = alertMessage;

                                InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                                fadeInOut.FadeOutAfterSetActive(sexInfo_alertMessage, 4f, 0.05f); // fadeOut 적용
                            }
                            else // 모든 정보 입력란을 빠짐없이 기입했을 경우
                            {
                                loadingImgCtrl.RotateLoadingImg();
                                DisableBoxCollider2D(additionalInfoPanel);

                                fadeInOut.CrossDissolve(additionalInfoPanel, startPanel, 0.001f);
                                currentPanelDistinguisher.CurrentPanelIs(startPanel);
                                StartCoroutine(EnableBoxCollider2D(startPanel));

                                personalInfoContainer.userName = name_InputField.text; // name 저장(personalInfoContainer.cs 이용)
                                personalInfoContainer.phoneNumber = phoneNumber_InputField.text; // phoneNumber 저장(personalInfoContainer.cs 이용)
                                personalInfoContainer.dateOfBirth = dateOfBirth_InputField.text; // dateOfBirth 저장(personalInfoContainer.cs 이용)

                                if (maleButtonSelected) // 성별 정보 저장(남성 선택)
                                {
                                    // The stored gender value is the same Korean string whatever
                                    // the UI language is.
                                    personalInfoContainer.sexInfo = "남자";
                                }
                                else if (femaleButtonSelected) // 성별 정보 저장(여성 선택)
                                {
                                    personalInfoContainer.sexInfo = "여자";
                                }
                                else // Impossible!
                                {
                                    personalInfoContainer.sexInfo = string.Empty;
                                }

                                // Register is looked up by name on PersonalInfoContainer and runs
                                // half a second later. The fields are written just above so it
                                // sees this form's values.
                                personalInfoContainer.Invoke("Register", 0.5f); // 회원가입(personalInfoContainer.cs 이용)
                            }
                        }

                    }
                }
            }
            else  // 해당 조건 : 입력한 생년월일의 년도가 올해 이전 해인 경우
            {
                if (personalInfoContainer.job.Equals(string.Empty)) //'직업'이 선택되지 않았을 경우
                {
                    if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                    {
                        alertMessage = "직업을 선택하세요.";
                    }
                    else if (Application.systemLanguage.Equals(SystemLanguage.English))
                    {
                        alertMessage = "Select your job.";
                    }
                    else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                    {
                        alertMessage = "选择你的工作。";
                    }
                    else
                    {
                        alertMessage = "Select your job.";
                    }

                    job_alertMessage.GetComponent<Text>().text = alertMessage;

                    InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                    fadeInOut.FadeOutAfterSetActive(job_alertMessage, 4f, 0.05f); // fadeOut 적용
                }
                else // '직업'이 선택되었을 경우
                {
                    if (!maleButtonSelected && !femaleButtonSelected)
                    {
                        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                        {
                            alertMessage = "성별을 선택하세요.";
                        }
                        else if (Application.systemLanguage.Equals(SystemLanguage.English))
                        {
                            alertMessage = "Select your gender.";
                        }
                        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                        {
                            alertMessage = "选择您的性别。";
                        }
                        else
                        {
                            alertMessage = "Select your gender.";
                        }

                        sexInfo_alertMessage.GetComponent<Text>().text = alertMessage;

                        InvokeRepeating("SetAlignmentInvRpt", 0, 0.001f); // Update 등에 함수로 호출하는 것은 비효율적이므로 InvokeRepeating함수 사용
                        fadeInOut.FadeOutAfterSetActive(sexInfo_alertMessage, 4f, 0.05f); // fadeOut 적용
                    }
                    else // 모든 정보 입력란을 빠짐없이 기입했을 경우
                    {
                        loadingImgCtrl.RotateLoadingImg();
                        DisableBoxCollider2D(additionalInfoPanel);

                        fadeInOut.CrossDissolve(additionalInfoPanel, startPanel, 0.001f);
                        currentPanelDistinguisher.CurrentPanelIs(startPanel);
                        StartCoroutine(EnableBoxCollider2D(startPanel));

                        personalInfoContainer.userName = name_InputField.text; // name 저장(personalInfoContainer.cs 이용)
                        personalInfoContainer.phoneNumber = phoneNumber_InputField.text; // phoneNumber 저장(personalInfoContainer.cs 이용)
                        personalInfoContainer.dateOfBirth = dateOfBirth_InputField.text; // dateOfBirth 저장(personalInfoContainer.cs 이용)

                        if (maleButtonSelected) // 성별 정보 저장(남성 선택)
                        {
                            personalInfoContainer.sexInfo = "남자";
                        }
                        else if (femaleButtonSelected) // 성별 정보 저장(여성 선택)
                        {
                            personalInfoContainer.sexInfo = "여자";
                        }
                        else // Impossible!
                        {
                            personalInfoContainer.sexInfo = string.Empty;
                        }

                        personalInfoContainer.Invoke("Register", 0.5f); // 회원가입(personalInfoContainer.cs 이용)
                    }
                }
            }
        }
    }

    /// <summary>
    /// The five alignments are assigned at the top of this method, so the nested checks below hold
    /// on the first run. The repeat is therefore cancelled on that first call. Each alert branch
    /// starts it again.
    /// </summary>
    void SetAlignmentInvRpt()
    {
        name_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        phoneNumber_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        dateOfBirth_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        job_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        sexInfo_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;

        if (name_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
        {
            if (phoneNumber_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
            {
                if (dateOfBirth_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
                {
                    if (job_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
                    {
                        if (sexInfo_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
                        {
                            // CancelInvoke stops every pending SetAlignmentInvRpt call on this
                            // component. This includes calls started by an earlier alert.
                            CancelInvoke("SetAlignmentInvRpt");
                        }
                    }
                }
            }
        }
    }

    public void OnClickNameInputField()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(additionalInfoPanel);

        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        // Points the shared keyboard at the name field so typed keys land there. The keyboard
        // opens over this panel without a cross-dissolve.
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = name_InputField;
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    public void OnClickPhoneNumberInputField()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(additionalInfoPanel);

        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        // The same shared keyboard is retargeted to the phone field, so only the most recently
        // clicked field receives input.
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = phoneNumber_InputField;
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    public void OnClickDateOfBirthInputField()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(additionalInfoPanel);

        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        // The same shared keyboard is retargeted to the birth date field.
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = dateOfBirth_InputField;
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    public void OnClickCardInfoButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(additionalInfoPanel);

        // The card panel fades in over this panel. Card info is optional and is not checked on
        // confirm.
        fadeInOut.FadeIn(cardInfoPanel_StartScene, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(cardInfoPanel_StartScene);
        StartCoroutine(EnableBoxCollider2D(cardInfoPanel_StartScene));
    }

    public void OnClickJobSelectButton()
    {
        soundCtrl.ClickPlay();

        // The flag is set before the fetch, so the job list is requested at most once in this
        // component's lifetime. This holds even if GetJobList fails.
        if(!jobInitialized)
        {
            jobInitialized = true;
            addItemJobs.GetJobList();
        }

        DisableBoxCollider2D(additionalInfoPanel);

        fadeInOut.FadeIn(jobPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(jobPanel);
        StartCoroutine(EnableBoxCollider2D(jobPanel));
    }

    public void OnClickMaleButton()
    {
        // On Gear VR the first persistent onClick listener of this button is switched off, so
        // repeated clicks on it do nothing. The other button's first listener is turned back on at
        // the same time. This relies on this handler being listener 0 on each button.
        if (Load.LoadBool("isGearVR"))
        {
            // Male Button 중복 클릭 이벤트 방지
            maleButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            femaleButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
        }

        soundCtrl.ClickPlay();
        // Choosing male always clears the female flag, so at most one of the two flags is ever
        // true.
        femaleButtonSelected = false;

        if (maleButtonSelected)
        {
            return;
        }
        else // 남자성별 버튼을 '클릭'한 경우
        {
            // buttonSelected 초기화
            originalSexInfoButtonColor = maleButton.GetComponent<Image>().color; // 원래 버튼 색 백업
            maleButtonSelected = true;

            // 전체적인 버튼 색 변경
            maleButton.GetComponent<Image>().color = maleButton.GetComponent<Button>().colors.pressedColor;

            // 버튼 원래 색상으로 초기화
            femaleButton.GetComponent<Image>().color = originalSexInfoButtonColor;
        }

        // A repeat click returns before reaching this line. The value stays as it was set by the
        // first click.
        personalInfoContainer.sexInfo = "남자";
    }

    public void OnClickFemaleButton()
    {
        // Mirrors the male button: this button's listener 0 is switched off and the male button's
        // listener 0 is turned back on.
        if (Load.LoadBool("isGearVR"))
        {
            // Female Button 중복 클릭 이벤트 방지
            femaleButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            maleButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
        }

        soundCtrl.ClickPlay();
        // Choosing female always clears the male flag.
        maleButtonSelected = false;

        if (femaleButtonSelected)
        {
            return;
        }
        else // 여자성별 버튼을 '클릭'한 경우
        {
            // buttonSelected 초기화
            originalSexInfoButtonColor = femaleButton.GetComponent<Image>().color; // 원래 버튼 색 백업
            femaleButtonSelected = true;

            // 버튼 색 변경
            femaleButton.GetComponent<Image>().color = femaleButton.GetComponent<Button>().colors.pressedColor;

            // 버튼 원래 색상으로 초기화
            maleButton.GetComponent<Image>().color = originalSexInfoButtonColor;
        }

        personalInfoContainer.sexInfo = "여자";
    }

    public void OnClickConfirmButton()
    {
        soundCtrl.ClickPlay();

        // 입력받은 정보 매니저에 전달 & alert message(빈칸) or 이동
        GetInputInfo();
    }

    public void OnClickBackButton_jobPanel()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(jobPanel);

        // Only the job overlay fades out. The additional info panel stays underneath, so its
        // colliders are the ones re-enabled.
        fadeInOut.FadeOut(jobPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(additionalInfoPanel);
        StartCoroutine(EnableBoxCollider2D(additionalInfoPanel));
    }

    // PanelCenter_Canvas 툴 - 패널 중앙의 서로 다른 방향으로 검출할 수 있는 콜라이더들을 추가한 목적은 콜라이더 오작동 수정을 위함
    void DisableBoxCollider2D(GameObject _panel) // ADDITIONAL INFO 패널로 이동하기전, 해당 패널의 Collider2D를 비활성화하여 콜라이더가 편하게 움직일 수 있도록 조치(공통 메서드)
    {
        // 수평방향(4개), 수직방향(4개), 기준 콜라이더(2개)의 Collider2D 비활성화
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        // Every BoxCollider under the panel is disabled, whatever its name. Edge colliders named
        // Collider_L/R/T/B also reset their parent's counters. Each such parent must carry a
        // ColliderItem, or GetComponent returns null and the assignment throws.
        for (int i = 0; i < bcs.Length; i++)
        {
            bcs[i].enabled = false; // 모든 childObject의 BoxCollider 비활성화

            // 마우스 콜라이더 오작동 수정을 위한 조치
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R")
                || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    /// <summary>
    /// Used by every transition here. It waits 1.5 s before touching colliders, so a click during
    /// the fade finds the target panel's colliders still in whatever state they were in.
    /// </summary>
    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        yield return new WaitForSeconds(1.5f); // 1.5초 후부터 리턴후 이후 줄의 코드가 수행됨(공통 메서드)

        // 수평방향(4개), 수직방향(4개), 기준 콜라이더(2개)의 Collider2D 비활성화 상태이므로 다시 활성화
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>(); // 기준 콜라이더만 활성화

        int enableColliderNum = 0;

        for (int i = 0; i < bcs.Length; i++)
        {
            // Only the two reference colliders are turned on first. The loop stops as soon as two
            // have been found, so any further ones with these names stay as they are.
            if (bcs[i].name.Equals("EnableCollider_V") || bcs[i].name.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true; // 기준 콜라이더만 활성화
                enableColliderNum++;
                if (enableColliderNum.Equals(2)) break; // 기준 콜라이더 조건이 두 개이므로 반복문 종료
            }
        }

        for (int i = 0; i < bcs.Length; i++)
        {
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R")
               || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B"))
            {
                // Edge colliders reset their parent's counters here as well, in array order. A
                // parent reached earlier in the loop has already been judged on its previous
                // counts.
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }

            // A collider whose object has a ColliderItem stays enabled only if both its horizontal
            // and vertical counts are exactly 2. Everything else is turned on unconditionally,
            // such as the buttons and reference colliders without a ColliderItem.
            if (bcs[i].GetComponent<ColliderItem>() != null) // ColliderItem Script가 할당된 BoxCollider를 가진 GameObject라면
            {
                if (!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = false; // 가로, 세로 둘 다 '중앙' Collider가 아니면 비활성화
                }
                else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = true; // 가로, 세로 둘 다 '중앙' Collider면 활성화
                }
            }
            else
            {
                bcs[i].enabled = true; // ColliderItem Script가 할당된 BoxCollider를 가지지 않은 childObject라면(NEXT, BACK BUTTON)
            }
        }
    }

    /// <summary>
    /// Sets labels once at Start from the system language. Korean, English and Chinese have their
    /// own text, and any other language falls back to English.
    /// </summary>
    void LanguageSet()
    {
        if (Application.systemLanguage.Equals(SystemLanguage.Korean)) // 한글인 경우
        {
            additionalInfoText.text = "추가 정보"; // ADDITIONAL INFORMATION
            name_Text.text = "이름"; // Name
            // The placeholder is found by the path TextArea/Placeholder under the field. If that
            // path is renamed, FindChild returns null and this line throws.
            name_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   ex) 홍길동"; // ex) 홍길동
            cardInfo_Text.text = "결제카드 (선택)"; // Card (Optional)
            cardInfo_ButtonText.text = "카드 등록하러가기"; // Register Card Info
            cardInfo_detailExplanation.text = "카드를 등록하면 결제가 매우 편리해집니다."; // Card registration lets you make payment convenient.
            phoneNumber_Text.text = "휴대폰 번호"; // Cell Phone Number
            phoneNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   '-' 없이 입력"; // no '-' required
            job_Text.text = "직업"; // Job
            job_ButtonText.text = "직업 선택"; //  Select your job
            dateOfBirth_Text.text = "생년월일"; // Date Of Birth
            dateOfBirth_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   ex) 19930927"; // ex) YYYYMMDD
            sexInfo_Text.text = "성별"; // Gender
            maleText.text = "남자";
            femaleText.text = "여자";
            button_findPassword.text = "패스워드 찾기"; // Find Password
            text_confirm.text = "가입완료 (2/2)"; // Done
            button_login.text = "로그인"; // Sign in
            jobText.text = "직업"; // Job
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English)) // 영문인 경우
        {
            additionalInfoText.text = "ADDITIONAL INFORMATION"; // ADDITIONAL INFORMATION
            name_Text.text = "Name"; // Name
            name_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   e.g) Jane Doe"; // ex) Jane Doe
            cardInfo_Text.text = "Card (Optional)"; // Card (Optional)
            cardInfo_ButtonText.text = "Register Card Info"; // Register Card Info
            cardInfo_detailExplanation.text = "Card registration lets you make payment convenient."; // Card registration lets you make payment convenient.
            phoneNumber_Text.text = "Cell Phone Number"; // Cell Phone Number
            phoneNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   no '-' required"; // no '-' required
            job_Text.text = "Job"; // Job
            job_ButtonText.text = "Select your job"; //  Select your job
            dateOfBirth_Text.text = "Date Of Birth"; // Date Of Birth
            dateOfBirth_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   e.g.) YYYYMMDD"; // ex) YYYYMMDD
            sexInfo_Text.text = "Gender"; // Gender
            maleText.text = "Male";
            femaleText.text = "Female";
            button_findPassword.text = "Find Password"; // Find Password
            text_confirm.text = "Done (2/2)"; // Done
            button_login.text = "Sign in"; // Sign in
            jobText.text = "Job"; // Job
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) // 중문인 경우
        {
            additionalInfoText.text = "附加信息"; // ADDITIONAL INFORMATION
            name_Text.text = "名"; // Name
            // The name placeholder is left empty for Chinese.
            name_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = string.Empty;
            cardInfo_Text.text = "卡 (可选)"; // Card (Optional)
            cardInfo_ButtonText.text = "注册卡信息"; // Register Card Info
            cardInfo_detailExplanation.text = "卡注册让你付款方便。"; // Card registration lets you make payment convenient.
            phoneNumber_Text.text = "手机号码"; // Cell Phone Number
            phoneNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   没有 '-' 需要"; // no '-' required
            job_Text.text = "工作"; // Job
            job_ButtonText.text = "选择你的工作"; //  Select your job
            dateOfBirth_Text.text = "出生日期"; // Date Of Birth
            dateOfBirth_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   e.g.) YYYYMMDD"; // ex) YYYYMMDD
            sexInfo_Text.text = "性别"; // Gender
            maleText.text = "男性";
            femaleText.text = "女性";
            button_findPassword.text = "找回密码"; // Find Password
            text_confirm.text = "完成(2/2)"; // Done
            button_login.text = "登录"; // Sign in
            jobText.text = "工作"; // Job
        }
        else // 다른 언어인 경우 영문으로 출력
        {
            additionalInfoText.text = "ADDITIONAL INFORMATION"; // ADDITIONAL INFORMATION
            name_Text.text = "Name"; // Name
            name_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   e.g) Jane Doe"; // ex) Jane Doe
            cardInfo_Text.text = "Card (Optional)"; // Card (Optional)
            cardInfo_ButtonText.text = "Register Card Info"; // Register Card Info
            cardInfo_detailExplanation.text = "Card registration lets you make payment convenient."; // Card registration lets you make payment convenient.
            phoneNumber_Text.text = "Cell Phone Number"; // Cell Phone Number
            phoneNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   no '-' required"; // no '-' required
            job_Text.text = "Job"; // Job
            job_ButtonText.text = "Select your job"; //  Select your job
            dateOfBirth_Text.text = "Date Of Birth"; // Date Of Birth
            dateOfBirth_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   e.g.) YYYYMMDD"; // ex) YYYYMMDD
            sexInfo_Text.text = "Gender"; // Gender
            maleText.text = "Male";
            femaleText.text = "Female";
            button_findPassword.text = "Find Password"; // Find Password
            text_confirm.text = "Done (2/2)"; // Done
            button_login.text = "Sign in"; // Sign in
            jobText.text = "Job"; // Job
        }
    }
}
