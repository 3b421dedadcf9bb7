/*
 * Runs the delete-account panel of a VR menu: it moves between that panel and the main, settings,
 * change-password and my-info panels, and collects a leave reason and the password through a
 * shared VR keyboard. Confirming checks for beta accounts and empty fields, then opens a yes/no
 * alert window whose confirm button calls LogIn. LogIn posts the saved email and the typed
 * password, and a matching reply leads to a second post that deletes the member by its saved
 * member_id. When that reply matches too, local content folders, saved keys and push tags are
 * removed and the start scene loads three seconds later. Both requests wait for the shared
 * WWWHelper to be free, by polling its isUsingHelper flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// Holds inspector-assigned references to the panels, labels, input fields and manager components
/// it drives; none are looked up at run time except the keyboard controller, the CanvasGroup and
/// the BoxColliders on those panels.
/// </summary>
public class DeleteAccountManager : MonoBehaviour {

    public FadeInOut fadeInOut;
    public GameObject mainPanel;
    public GameObject settingsPanel;
    public GameObject alertWindowPanel;
    public GameObject backgroundPanel;
    public GameObject myInfoPanel;
    public GameObject deleteAccountPanel;
    public GameObject changePasswordPanel;
    /// <summary>
    /// One keyboard panel is shared by both input fields, so each field handler retargets its
    /// VRKeyBoard_Ctrl.KeyBoardInputField before showing it.
    /// </summary>
    public GameObject keyboardPanel_public;

    public Text deleteAccountText;
    public Text deleteReason_Text;
    public Text confirmPassword_Text;
    public Text button_changePassword;
    public Text text_confirm;
    public Text button_myInfo;
    
    /// <summary>
    /// Its BoxCollider is switched off whenever the keyboard opens; nothing in this class switches
    /// it back on.
    /// </summary>
    public GameObject upperCursorOnOffButton;

    public GameObject myInfoText;
    public GameObject deleteReason_InputField;
    public GameObject confirmPassword_InputField;
    
    /// <summary>
    /// Set from the password field in OnClickConfirmButton and sent later by UseWWWServer_logIn, so
    /// it carries the value across the alert-window confirmation and the polling delay.
    /// </summary>
    private string password;



    public HomeManager homeManager;
    public VR_HomeManager vr_homeManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public LoadingImgCtrl loadingImgCtrl;
    public MyInfoManager myInfoManager;
    public AlertMessageCtrl alertMessageCtrl;
    public AlertWindowManager alertWindowManager;
    public SoundCtrl soundCtrl;

    /// <summary>
    /// Reassigned from WWWHelper.Instance at the start of each request chain; its isUsingHelper
    /// flag is the lock that the polling methods wait on.
    /// </summary>
    public WWWHelper helper;



    /// <summary>
    /// Applies the localized labels once, when the component starts.
    /// </summary>
    void Start () {
        LanguageSet();
    }
	
	/// <summary>
	/// Returns straight to the main panel: the delete panel's colliders go off at once, the main
	/// panel is made visible at full alpha, and its colliders come back only after
	/// EnableBoxCollider2D's one-second wait.
	/// </summary>
	public void OnClickCloseButton () {

        soundCtrl.ClickPlay();
        backgroundPanel.SetActive(false);
        mainPanel.SetActive(true);

        mainPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        DisableBoxCollider2D(deleteAccountPanel);
        fadeInOut.FadeOut(deleteAccountPanel, 0.001f);
        MoveText2OriginalPos();

        currentPanelDistinguisher.CurrentPanelIs(mainPanel);
        StartCoroutine(EnableBoxCollider2D(mainPanel));
    }

    /// <summary>
    /// Same steps as the close button, but cross-dissolves into the settings panel and makes that
    /// the current panel. mainPanel is still activated and set to alpha 1 here.
    /// </summary>
    public void OnClickBackButton () {

        soundCtrl.ClickPlay();

        backgroundPanel.SetActive(false);
        mainPanel.SetActive(true);

        mainPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        DisableBoxCollider2D(deleteAccountPanel);
        fadeInOut.CrossDissolve(deleteAccountPanel, settingsPanel, 0.001f);
        MoveText2OriginalPos();

        currentPanelDistinguisher.CurrentPanelIs(settingsPanel);
        StartCoroutine(EnableBoxCollider2D(settingsPanel));
    }

    /// <summary>
    /// Puts myInfoText back at local (0, 245, 0) when the panel is left.
    /// </summary>
    private void MoveText2OriginalPos () {
        myInfoText.GetComponent<RectTransform>().localPosition = new Vector3(0, 245f, 0);
    }

    /// <summary>
    /// Opens the shared keyboard for the leave-reason field, unless the signed-in member is a beta
    /// account.
    /// </summary>
    public void OnClickDeleteReasonInputField () {

        soundCtrl.ClickPlay();

        //beta account check
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {

            // Compares the saved member_id with each saved beta id in turn; the first match ends
            // the handler.
            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {

                // Unlike the other alerts in this class, this message also has a Simplified
                // Chinese text; every other language gets English.
                string betaAccountMessage = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        betaAccountMessage = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        betaAccountMessage = "Not available for beta account.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        betaAccountMessage = "不适用于测试版帐户。";
                        break;
                    default: //english
                        betaAccountMessage = "Not available for beta account.";
                        break;
                }

                // Returning here leaves the delete panel's colliders enabled, so the user stays on
                // the panel.
                alertMessageCtrl.ShowAlertMessage(betaAccountMessage, 3f, 0.01f);
                return;
            }
        }

        // Delete-panel colliders go off before the keyboard fades in, so the gaze cursor cannot
        // hit both panels at once.
        DisableBoxCollider2D(deleteAccountPanel);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);

        // Points the keyboard's typing at the reason field; if this assignment is left out, typed
        // text goes to whichever field was set last.
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = deleteReason_InputField.GetComponent<InputField>();
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
        
        // Turns off the collider on the upper cursor on/off button while the keyboard is up.
        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;

    }

    /// <summary>
    /// Same beta check and keyboard opening as the reason field, but the keyboard is bound to the
    /// password field.
    /// </summary>
    public void OnClickConfirmPasswordInputField () {

        soundCtrl.ClickPlay();

        //beta account check
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {

            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {

                string betaAccountMessage = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        betaAccountMessage = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        betaAccountMessage = "Not available for beta account.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        betaAccountMessage = "不适用于测试版帐户。";
                        break;
                    default: //english
                        betaAccountMessage = "Not available for beta account.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(betaAccountMessage, 3f, 0.01f);
                return;
            }
        }

        DisableBoxCollider2D(deleteAccountPanel);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);

        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = confirmPassword_InputField.GetComponent<InputField>();
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;

    }

    /// <summary>
    /// Cross-dissolves to the change-password panel; no beta check is made on this path.
    /// </summary>
    public void OnClickChangePasswordButton () {

        soundCtrl.ClickPlay();
        DisableBoxCollider2D(deleteAccountPanel);
        fadeInOut.CrossDissolve(deleteAccountPanel, changePasswordPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(changePasswordPanel);
        StartCoroutine(EnableBoxCollider2D(changePasswordPanel));
    }

    /// <summary>
    /// Validates the form before any request is sent: beta account first, then an empty reason,
    /// then an empty password, and only one alert shows per click.
    /// </summary>
    public void OnClickConfirmButton () {

        soundCtrl.ClickPlay();

        //beta account check
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {

            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {

                string betaAccountMessage = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        betaAccountMessage = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        betaAccountMessage = "Not available for beta account.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        betaAccountMessage = "不适用于测试版帐户。";
                        break;
                    default: //english
                        betaAccountMessage = "Not available for beta account.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(betaAccountMessage, 3f, 0.01f);
                return;
            }
        }

        // Only a completely empty string fails; a reason made of spaces passes.
        if (deleteReason_InputField.GetComponent<InputField>().text.Equals(string.Empty)) {

            string alert = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
                alert = "탈퇴 사유를 입력해주세요.";
            } else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
                alert = "Input the reason why you want to unregister.";
            } else {
                alert = "Input the reason why you want to unregister.";
            }
            
            alertMessageCtrl.ShowAlertMessage(alert, 3f, 0.01f);
        }

        else if (confirmPassword_InputField.GetComponent<InputField>().text.Equals(string.Empty)) {

            string alert = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
                alert = "비밀번호를 입력해주세요.";
            } else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
                alert = "Input your password.";
            } else {
                alert = "Input your password.";
            }
            
            alertMessageCtrl.ShowAlertMessage(alert, 3f, 0.01f);
        }
        
        else {

            // Kept in the field because the request is sent later, from LogIn, after the user
            // confirms the alert window.
            password = confirmPassword_InputField.GetComponent<InputField>().text;

            // The delete panel stays non-interactive while the alert window is open.
            DisableBoxCollider2D(deleteAccountPanel);

            //view alert message
            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
                message = "정말로 탈퇴하시겠습니까?";
            } else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
                message = "Are you sure\nyou want to unregister?";
            } else {
                message = "Are you sure\nyou want to unregister?";
            }

            alertWindowManager.ShowAlertWindow(message);
            // Reaches the confirm Button through the parent of its label and adds LogIn as a
            // listener each time this branch runs, so confirming the window starts the password
            // check.
            alertWindowManager.ButtonText_confirm.transform.parent.GetComponent<Button>().onClick.AddListener(LogIn);
            // Enables the alert window's colliders after the usual one-second delay.
            StartCoroutine(EnableBoxCollider2D(alertWindowPanel));
        }
    }

    /// <summary>
    /// Asks MyInfoManager to fetch member data before cross-dissolving to the my-info panel.
    /// </summary>
    public void OnClickMyInfoButton () {

        soundCtrl.ClickPlay();
        DisableBoxCollider2D(deleteAccountPanel);
        myInfoManager.GetMemberInfo();
        fadeInOut.CrossDissolve(deleteAccountPanel, myInfoPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(myInfoPanel);
        StartCoroutine(EnableBoxCollider2D(myInfoPanel));
    }



    /// <summary>
    /// Re-checks the password with the server before deletion; despite its name it does not change
    /// which user is signed in.
    /// </summary>
    public void LogIn () {

        //network connection check
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
            
            // Records the offline state under network_connected before alerting and stopping; no
            // request is started.
            Save.SaveBool("network_connected", false);

            string message = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
                message = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
                message = "No network connected.\nNetwork connection needs to be checked.";
            }
            else {
                message = "No network connected.\nNetwork connection needs to be checked.";
            }

            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);

            return;
        }

        // The loading spinner starts here and is stopped by the error, wrong-password or
        // delete-reply paths.
        loadingImgCtrl.RotateLoadingImg();

        helper = WWWHelper.Instance;
        // Polls every 0.01 s, starting immediately, until the shared helper is free.
        InvokeRepeating("SimultaneousUse_logIn", 0, 0.01f);
    }

    /// <summary>
    /// Called repeatedly by InvokeRepeating; on the first tick where isUsingHelper is false it
    /// sends the request, claims the helper and cancels its own repetition.
    /// </summary>
    void SimultaneousUse_logIn () {

        if (helper.isUsingHelper == false) {
            UseWWWServer_logIn();
            // The flag is set after the post call is made; the reply handler clears it again.
            helper.isUsingHelper = true;

            CancelInvoke("SimultaneousUse_logIn");
        }
    }

    

    /// <summary>
    /// Posts the saved email and the password held from the form as a form request with id 100.
    /// </summary>
    void UseWWWServer_logIn () {

        Dictionary<string, string> data = new Dictionary<string, string>();
        string URL = "https://www.vrapp.example/vrworld/member_login.php";

        data.Add("email", Load.LoadString("email"));
        data.Add("password", this.password);

        // Subscribes the reply handler to the helper's shared event before posting.
        helper.OnHttpRequest += OnHttpRequest_logIn;
        helper.post(100, URL, data);
    }

    /// <summary>
    /// Handles the login reply by matching substrings of the response body, not a status code.
    /// </summary>
    void OnHttpRequest_logIn (int id, WWW www) {

        // On a transport error it stops the spinner, logs and returns without looking at the body.
        if (www.error != null) {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
            return;
        }

        string message = www.text;
        Debug.Log(www.text);

        // Releases the helper before the delete request is queued, so
        // SimultaneousUse_deleteMemberInfo can claim it.
        helper.isUsingHelper = false;

        // A reply containing this marker moves on to deletion with the spinner still turning.
        if (message.Contains("성공")) {

            DeleteMemberInfo();
        }
        else if (message.Contains("비밀번호 다름")) {
            Debug.Log("비밀번호가 다릅니다.");

            // A reply containing the wrong-password marker stops the spinner and shows a localized
            // alert, leaving the user on the form.
            loadingImgCtrl.CancelRotating();

            string alert = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
                alert = "비밀번호가 다릅니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
                alert = "Password is not correct.";
            }
            else {
                alert = "Password is not correct.";
            }

            alertMessageCtrl.ShowAlertMessage(alert, 3f, 0.01f);
        }
    }

    

    //*************** DeleteMemberInfo ***************

    public void DeleteMemberInfo () {

        //network connection check
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {

            // Stops the spinner that LogIn started, since this path ends the chain.
            loadingImgCtrl.CancelRotating();
            Save.SaveBool("network_connected", false);

            string message = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
                message = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            } else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
                message = "No network connected.\nNetwork connection needs to be checked.";
            } else {
                message = "No network connected.\nNetwork connection needs to be checked.";
            }

            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);

            return;
        }

        // Uses the same polling pattern as LogIn, waiting for the helper flag that the login reply
        // cleared.
        helper = WWWHelper.Instance;
        InvokeRepeating("SimultaneousUse_deleteMemberInfo", 0, 0.01f);
    }

    /// <summary>
    /// Sends the delete request on the first tick where the helper is free, then claims it and
    /// stops polling.
    /// </summary>
    void SimultaneousUse_deleteMemberInfo () {

        if (helper.isUsingHelper == false) {
            UseWWWServer_deleteMemberInfo();
            helper.isUsingHelper = true;

            CancelInvoke("SimultaneousUse_deleteMemberInfo");
        }
    }

    
    /// <summary>
    /// Identifies the member to delete only by the saved member_id; no password is sent in this
    /// request.
    /// </summary>
    void UseWWWServer_deleteMemberInfo () {

        string URL = "https://www.vrapp.example/vrworld/member_delete.php";
        Dictionary<string, string> data = new Dictionary<string, string>();

        //member_id
        data.Add("member_id", Load.LoadString("member_id"));

        // Subscribes the delete reply handler and posts with request id 100, the same id as the
        // login request.
        helper.OnHttpRequest += OnHttpRequest_deleteMemberInfo;
        helper.post(100, URL, data);
    }

    /// <summary>
    /// Handles the delete reply by looking for a marker substring in the body.
    /// </summary>
    void OnHttpRequest_deleteMemberInfo (int id, WWW www) {

        if (www.error != null) {

            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);

            return;
        }

        Debug.Log(www.text);

        // The helper is released and the spinner stopped before branching, so both the success and
        // failure paths leave the UI idle.
        helper.isUsingHelper = false;

        loadingImgCtrl.CancelRotating();

        // Only a reply containing this marker clears local data; any other reply shows a localized
        // failure alert.
        if (www.text.Contains("탈퇴처리")) {
            DeleteAccount();
        } else {

            string alert = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
                alert = "회원 탈퇴 실패";
            } else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
                alert = "Failed to unregister";
            } else {
                alert = "Failed to unregister";
            }

            alertMessageCtrl.ShowAlertMessage(alert, 3f, 0.01f);
        }
    }



    /// <summary>
    /// Removes this member's local data, push tags and background music object. The start-scene
    /// load is scheduled inside DeleteContentsFiles.
    /// </summary>
    private void DeleteAccount() {

        // Every PlayerPrefs-style key listed here is removed through Save.Delete, one at a time.
        string[] _keys = { "member_id", "keepVRMode", "email", "name", "phone", "birth", "gender", "job", "contents_id", "password", "VRCameraPos", "camMode", "no_ad", "pushOn", "cursorTime", "saveVRMode", "select_option", "network_connected", "today", "lowBattery", "networkState_wifi", "movieurl", "movie3d", "contents_title", "network_option", "recentAccess", "isAppMode" };
        // Must run before SaveDeleteKeys because it builds the folder-list key from member_id,
        // which is one of the keys deleted next.
        DeleteContentsFiles();

        // Deletes each listed key in order; a key that was never saved is passed to Save.Delete
        // like any other.
        SaveDeleteKeys(_keys);

        //OneSignal tags
        List<string> tags = new List<string> { "member_id", "email", "phone", "birth", "gender" };
        // Removes the personal push tags from OneSignal and sets pushoption to true, so push
        // starts enabled for the next sign-up. The SoundRoot object found by name is destroyed
        // after this.
        OneSignal.DeleteTags(tags);
        OneSignal.SendTag("pushoption", "true"); //신규가입 시 푸쉬 on

        //BGM
        Object.Destroy(GameObject.Find("SoundRoot"));
    }

    /// <summary>
    /// Calls Save.Delete once for each key in the array.
    /// </summary>
    void SaveDeleteKeys (string[] _keys) {
        for (int i = 0; i < _keys.Length; i++) {
            Save.Delete(_keys[i]);
        }
    }

    /// <summary>
    /// For each folder name saved under "folders" + member_id, empties and deletes the folder's
    /// subfolders and then the folder itself, under persistentDataPath. It then shows the success
    /// alert and schedules the scene change.
    /// </summary>
    void DeleteContentsFiles () {

        // Base path with a trailing slash, so folder names are appended directly.
        string moveTrackX = Application.persistentDataPath + "/";
        // When no folder list is saved for this member, the loop is skipped and only the alert and
        // scene change run.
        if (Load.LoadStringArray("folders" + Load.LoadString("member_id")) != null)
        {
            // The folder list is re-read from storage on each access and not cached in a local.
            for (int i = 0; i < Load.LoadStringArray("folders" + Load.LoadString("member_id")).Length; i++)
            {
                // Builds DirectoryInfo objects for the top folder and its DataFile, Object, Sound,
                // Texture and Video subfolders; nothing is deleted until their Exists checks pass.
                DirectoryInfo directory_TJ_Contents = new DirectoryInfo
                                                (moveTrackX + Load.LoadStringArray("folders" + Load.LoadString("member_id"))[i]);
                DirectoryInfo directory_DataFile = new DirectoryInfo
                                                (moveTrackX + Load.LoadStringArray("folders" + Load.LoadString("member_id"))[i] + "/DataFile");
                DirectoryInfo directory_Object = new DirectoryInfo
                                                (moveTrackX + Load.LoadStringArray("folders" + Load.LoadString("member_id"))[i] + "/Object");
                DirectoryInfo directory_Sound = new DirectoryInfo
                                                (moveTrackX + Load.LoadStringArray("folders" + Load.LoadString("member_id"))[i] + "/Sound");
                DirectoryInfo directory_Texture = new DirectoryInfo
                                                (moveTrackX + Load.LoadStringArray("folders" + Load.LoadString("member_id"))[i] + "/Texture");
                DirectoryInfo directory_Video = new DirectoryInfo
                                                (moveTrackX + Load.LoadStringArray("folders" + Load.LoadString("member_id"))[i] + "/Video");

                // The checks are nested: Object is only handled when DataFile existed, Sound only
                // when Object existed, and so on down to the top folder. If for example Sound is
                // absent, Texture, Video and the top folder are left in place.
                if (directory_DataFile.Exists)
                { //폴더 안에 파일을 먼저 지워줘야 폴더삭제 가능

                    FileInfo[] fileInfoArray_DataFile = directory_DataFile.GetFiles();
                    foreach (FileInfo file in fileInfoArray_DataFile)
                    {
                        Debug.Log("file: " + file.Name);
                        file.Delete();
                    }
                    directory_DataFile.Delete();

                    // Each subfolder is emptied with GetFiles and FileInfo.Delete, then removed
                    // with DirectoryInfo.Delete, which removes only the folder itself.
                    if (directory_Object.Exists)
                    {
                        FileInfo[] fileInfoArray_Object = directory_Object.GetFiles();
                        foreach (FileInfo file in fileInfoArray_Object)
                        {
                            Debug.Log("file: " + file.Name);
                            file.Delete();
                        }
                        directory_Object.Delete();

                        if (directory_Sound.Exists)
                        {
                            FileInfo[] fileInfoArray_Sound = directory_Sound.GetFiles();
                            foreach (FileInfo file in fileInfoArray_Sound)
                            {
                                Debug.Log("file: " + file.Name);
                                file.Delete();
                            }
                            directory_Sound.Delete();

                            if (directory_Texture.Exists)
                            {
                                FileInfo[] fileInfoArray_Texture = directory_Texture.GetFiles();
                                foreach (FileInfo file in fileInfoArray_Texture)
                                {
                                    Debug.Log("file: " + file.Name);
                                    file.Delete();
                                }
                                directory_Texture.Delete();

                                if (directory_Video.Exists)
                                {
                                    FileInfo[] fileInfoArray_Video = directory_Video.GetFiles();
                                    foreach (FileInfo file in fileInfoArray_Video)
                                    {
                                        Debug.Log("file: " + file.Name);
                                        file.Delete();
                                    }
                                    directory_Video.Delete();

                                    if (directory_TJ_Contents.Exists)
                                    {

                                        FileInfo[] fileInfoArray_top = directory_TJ_Contents.GetFiles();
                                        foreach (FileInfo file in fileInfoArray_top)
                                        {
                                            Debug.Log("file: " + file.Name);
                                            file.Delete();
                                        }

                                        // Removes the top folder by rebuilding its path from
                                        // storage, after its own loose files were deleted.
                                        Directory.Delete(moveTrackX + Load.LoadStringArray("folders" + Load.LoadString("member_id"))[i]);

                                    }

                                }

                            }

                        }

                    }

                }

            }
        }

        

        //탈퇴 알림창 이동
        string alert = string.Empty;

        // Runs whether or not any folders were found, so reaching this method always ends in the
        // success alert.
        if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
            alert = "정상적으로 탈퇴되었습니다.\n시작화면으로 이동합니다.";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English)) {
            alert = "Unregistration was successful.\nYou will move to Start place.";
        }
        else {
            alert = "Unregistration was successful.\nYou will move to Start place.";
        }

		// Shows the alert for 3 seconds, which matches the delay before the scene change below.
		alertMessageCtrl.ShowAlertMessage(alert, 3f, 0.01f);

        // Loads the start scene 3 seconds later, so the alert can be read before the fade.
        Invoke("MoveToStartScene", 3.0f);

    }

    /// <summary>
    /// Fades to black over 0.3 s out and 0.3 s in while loading Start-Scene.
    /// </summary>
    void MoveToStartScene () {
        AutoFade.LoadLevel("Start-Scene", 0.3f, 0.3f, Color.black);
    }





	
    /// ****************************** @등등 ******************************

    void DisableBoxCollider2D (GameObject _panel) {

        // GetComponentsInChildren skips inactive children by default, so only colliders on active
        // objects are turned off.
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < bcs.Length; i++) {

            bcs[i].enabled = false;

            // For edge colliders named L, R, T or B, the hit counters on the parent's ColliderItem
            // are also reset to 0.
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B")) {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    /// <summary>
    /// Coroutine that turns a panel's colliders back on after a one-second wait, leaving the panel
    /// time to finish fading in.
    /// </summary>
    IEnumerator EnableBoxCollider2D (GameObject _panel) {

        // The one-second wait is longer than the 0.001 fade steps the callers pass.
        yield return new WaitForSeconds(1.0f);

        // Collects the colliders again after the wait, so children activated during the fade are
        // included.
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;

        // Turns on the first two colliders named EnableCollider_V or EnableCollider_H and stops
        // after the second match.
        for (int i = 0; i < bcs.Length; i++) {
            if (bcs[i].name.Equals("EnableCollider_V") || bcs[i].name.Equals("EnableCollider_H")) {
                bcs[i].enabled = true;
                enableColliderNum++;
                // With three such colliders, only the first two found in hierarchy order are
                // enabled.
                if (enableColliderNum.Equals(2)) {
                    break;
                }
            }
        }

        // Second pass over all colliders decides each one's final state.
        for (int i = 0; i < bcs.Length; i++) {

            // Edge colliders have their parent's counters reset to 0 and are switched off.
            if ((bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B")) == true) {

                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;

                bcs[i].enabled = false;
            }

            // A collider carrying its own ColliderItem stays enabled only when both counters equal
            // 2. For example H=2, V=1 fails the first test and is disabled, so the else-if below
            // is reached only when both are 2.
            if (bcs[i].GetComponent<ColliderItem>() != null) {

                // Any counter pair other than (2, 2) disables the collider, including the (0, 0)
                // just set by the reset above.
                if ((bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) && bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)) == false) {
                    bcs[i].enabled = false;
                }
                else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)) {
                    bcs[i].enabled = true;
                }
            }
            else {
                // Colliders without a ColliderItem of their own are enabled, and this includes an
                // edge collider that was switched off just above if it has no ColliderItem itself.
                bcs[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Fills the six panel labels from the system language: Korean gets Korean texts and every
    /// other language gets English.
    /// </summary>
    void LanguageSet () {

        // The default case repeats the English texts, so any language without its own case is
        // shown in English.
        switch (Application.systemLanguage) {

            case SystemLanguage.Korean:

                deleteAccountText.text = "회원 탈퇴";
                deleteReason_Text.text = "탈퇴 사유";
                confirmPassword_Text.text = "패스워드 확인";
                button_changePassword.text = "패스워드 변경";
                text_confirm.text = "탈퇴하기";
                button_myInfo.text = "내 정보";

                break;

            case SystemLanguage.English:

                deleteAccountText.text = "DELETE ACCOUNT";
                deleteReason_Text.text = "Reason why you want to unregister";
                confirmPassword_Text.text = "Confirm Password";
                button_changePassword.text = "Change Password";
                text_confirm.text = "I want to delete this account.";
                button_myInfo.text = "MY";

                break;

            default: //English

                deleteAccountText.text = "DELETE ACCOUNT";
                deleteReason_Text.text = "Reason why you want to unregister";
                confirmPassword_Text.text = "Confirm Password";
                button_changePassword.text = "Change Password";
                text_confirm.text = "I want to delete this account.";
                button_myInfo.text = "MY";

                break;
        }
    }
}
