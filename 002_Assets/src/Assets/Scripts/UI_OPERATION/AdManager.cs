using UnityEngine;
using System;

// 홈 화면의 광고 팝업: 닫기, "오늘 하루 보지 않기".
// 오늘 보지 않기를 고르면 no_ad와 그 날짜(today)를 저장하고, 같은 날에는 팝업을 다시 띄우지 않는다.
public class AdManager : MonoBehaviour {

    public GameObject adPanel;
    public SoundCtrl soundCtrl;

    void Start()
    {
        adPanel.SetActive(!(Load.LoadBool("no_ad") && Load.LoadString("today").Equals(Today())));
    }

    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();
        adPanel.SetActive(false);
    }

    public void OnClickNotTodayToggle()
    {
        soundCtrl.ClickPlay();
        Save.SaveBool("no_ad", true);
        Save.SaveString("today", Today());
        adPanel.SetActive(false);
    }

    string Today()
    {
        return DateTime.Now.ToString("yyyy-MM-dd");
    }
}
