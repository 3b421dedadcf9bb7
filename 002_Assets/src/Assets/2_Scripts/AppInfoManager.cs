/*
 * Drives the app-info screen. At Start it localizes the labels and shows the stored version string
 * and whether the build targets Gear VR or Android. Button handlers move between this panel, the
 * settings, terms-of-use and member-info panels. Each move fades a panel, updates
 * CurrentPanelDistinguisher, and restarts the destination panel's colliders after one second. The
 * website button opens an external page only outside VR mode and otherwise shows a localized toast
 * through AlertMessageCtrl.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AppInfoManager : MonoBehaviour
{
    public FadeInOut fadeInOut;

    public GameObject appSettingsPanel;
    public GameObject appInfoPanel;
    public GameObject termsOfUsePanel_appInfo;
    public GameObject memberInfoPanel;

    public Text appInfoText;
    public Text appVersion_Text;
    public Text appVersion_TextInfo;
    public Text termsOfuse_ButtonText;
    public Text go2BraviRexWebSite_ButtonText;
    public Text memberInfo_ButtonText;
    public Text deviceInfo_Text;

    public ModeChange modeChange;

    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AlertMessageCtrl alertMessageCtrl;
    public SoundCtrl soundCtrl;
    public TermsOfUseManager_appInfo termsOfUseManager_appInfo;

    /// <summary>
    /// Passed to every FadeIn and FadeOut call on this screen.
    /// </summary>
    private float fadeSpeed = 0.001f;

    void Start()
    {
        LanguageSet();
        // The version text comes from the value stored under "version". It is read each time the
        // scene starts.
        appVersion_TextInfo.text = Load.LoadString("version");
        if (Load.LoadBool("isGearVR"))
        {
            deviceInfo_Text.text = "For Gear VR";
        }
        else
        {
            deviceInfo_Text.text = "For Android";
        }
    }
    
    /// <summary>
    /// Returning to settings: this panel's colliders are turned off, the panel fades out, settings
    /// becomes current, and settings' colliders are restarted after one second.
    /// </summary>
    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(appInfoPanel);
        fadeInOut.FadeOut(appInfoPanel, fadeSpeed);
        currentPanelDistinguisher.CurrentPanelIs(appSettingsPanel);
        StartCoroutine(EnableBoxCollider2D(appSettingsPanel));
    }

    public void OnClickTermsOfUseButton()
    {
        soundCtrl.ClickPlay();
        // The terms panel is reset before it fades in, so it opens in its initial state each time.
        termsOfUseManager_appInfo.InitializeTermsOfUse();
        DisableBoxCollider2D(appInfoPanel);
        fadeInOut.FadeIn(termsOfUsePanel_appInfo, fadeSpeed);
        StartCoroutine(EnableBoxCollider2D(termsOfUsePanel_appInfo));
        currentPanelDistinguisher.CurrentPanelIs(termsOfUsePanel_appInfo);
    }

    public void OnClickGo2BraviRexWebSiteButton()
    {
        soundCtrl.ClickPlay();
        // In "VR" mode no page is opened. Instead a 4-second toast explains that the page is
        // available only in normal mode, and it then fades in steps every 0.01 s.
        if (modeChange.curState.Equals("VR"))
        {
            string alertMessage = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage = "일반 모드에서만 지원 가능합니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage = "Available in Normal mode only.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alertMessage = "仅在普通模式下可用。";
            }
            else
            {
                alertMessage = "Available in Normal mode only.";
            }
            alertMessageCtrl.ShowAlertMessage(alertMessage, 4f, 0.01f);
        }
        else
        {
            string braviRexUrl = "http://www.brightfield.example/";
            Application.OpenURL(braviRexUrl);
        }
    }

    public void OnClickMemberInfoButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(appInfoPanel);
        fadeInOut.FadeIn(memberInfoPanel, fadeSpeed);
        currentPanelDistinguisher.CurrentPanelIs(memberInfoPanel);
        StartCoroutine(EnableBoxCollider2D(memberInfoPanel));
    }

    /// <summary>
    /// Unlike AlertWindowManager's version, this disables every BoxCollider under the panel. It
    /// also zeroes the H and V counters on the parent ColliderItem of each edge collider named
    /// Collider_L/R/T/B.
    /// </summary>
    void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] _boxCollider = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < _boxCollider.Length; i++)
        {
            _boxCollider[i].enabled = false;

            string colliderName = _boxCollider[i].name;
            if (colliderName.Equals("Collider_L") 
                || colliderName.Equals("Collider_R") 
                || colliderName.Equals("Collider_T")
                || colliderName.Equals("Collider_B"))
            {
                _boxCollider[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_H = 0;
                _boxCollider[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }
    /// <summary>
    /// Same restart pass as AlertWindowManager's: after one second, enable the first two
    /// EnableCollider_V/H colliders, then zero and disable the edge colliders. Here, though, any
    /// collider with a ColliderItem is tested regardless of its name.
    /// </summary>
    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        yield return new WaitForSeconds(1f);
        BoxCollider[] _boxCollider = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;

        for (int i = 0; i < _boxCollider.Length; i++)
        {
            string colliderName = _boxCollider[i].name;
            if (colliderName.Equals("EnableCollider_V") 
                || colliderName.Equals("EnableCollider_H"))
            {
                _boxCollider[i].enabled = true;
                enableColliderNum++;
                if (enableColliderNum.Equals(2))
                {
                    break;
                }
            }
        }
        for (int i = 0; i < _boxCollider.Length; i++)
        {
            string colliderName = _boxCollider[i].name;
            if (colliderName.Equals("Collider_L")
                || colliderName.Equals("Collider_R")
                || colliderName.Equals("Collider_T")
                || colliderName.Equals("Collider_B"))
            {
                _boxCollider[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                _boxCollider[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                _boxCollider[i].enabled = false;
            }
            if (_boxCollider[i].GetComponent<ColliderItem>() != null)
            {
                // A collider with a ColliderItem is enabled only when both counters equal 2.
                // Colliders without a ColliderItem are always enabled by the else branch below.
                if (!_boxCollider[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
                    || !_boxCollider[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)) {
                    _boxCollider[i].enabled = false;
                }
                else if (_boxCollider[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
                        || _boxCollider[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)){
                    _boxCollider[i].enabled = true;
                }
            }
            else
            {
                _boxCollider[i].enabled = true;
            }
        }
    }

    void LanguageSet()
    {
        // Korean, English and Chinese have their own labels, and any other system language uses
        // the English set.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                appInfoText.text = "앱 정보";
                appVersion_Text.text = "앱 버전";
                termsOfuse_ButtonText.text = "서비스 약관";
                go2BraviRexWebSite_ButtonText.text = "(주) 브라이트필드 홈페이지";
                memberInfo_ButtonText.text = "만든 사람들";
                break;
            case SystemLanguage.English:
                appInfoText.text = "APP INFO";
                appVersion_Text.text = "Version";
                termsOfuse_ButtonText.text = "Terms of Use";
                go2BraviRexWebSite_ButtonText.text = "Brightfield Corp. Homepage";
                memberInfo_ButtonText.text = "Made by...";
                break;
            case SystemLanguage.Chinese:
                appInfoText.text = "APP信息";
                appVersion_Text.text = "版";
                termsOfuse_ButtonText.text = "使用条款";
                go2BraviRexWebSite_ButtonText.text = "Brightfield 公司主页";
                memberInfo_ButtonText.text = "谁做的人";
                break;
            default:
                appInfoText.text = "APP INFO";
                appVersion_Text.text = "Version";
                termsOfuse_ButtonText.text = "Terms of Use";
                go2BraviRexWebSite_ButtonText.text = "Brightfield Corp. Homepage";
                memberInfo_ButtonText.text = "Made by...";
                break;
        }
    }
}
