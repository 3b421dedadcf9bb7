/*
 * Checks on Start whether the stored account has logged in elsewhere, skipping the check for IDs
 * in the stored betaMember_id list. When the network is reachable, it waits for the shared
 * WWWHelper to be free and posts member_id. It then reads the '$'-delimited reply. On a match it
 * deletes the stored login and settings keys, shows a localized alert and loads Start-Scene after
 * a delay. The helper's isUsingHelper flag is claimed before the post and released when the reply
 * comes back.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ConcurrentLoginCheckManager : MonoBehaviour {

	public WWWHelper helper;
	public AlertMessageCtrl alertMessageCtrl;

	private string[] myInfos;

	void Start () {
		bool isMember = false;
		// A match with any entry in the stored betaMember_id array exempts this member, and
		// GetMemberInfo is not called.
		for(int i=0; i<Load.LoadStringArray("betaMember_id").Length; i++){
			if(Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])){
				isMember = true;
			}
		}
		if(!isMember){
			GetMemberInfo();
		}
	}

	public void GetMemberInfo(){
		// 인터넷에 연결되어 있는지 확인 후, 연결되어 있지 않다면,
		if(Application.internetReachability.Equals(NetworkReachability.NotReachable)){
			// With no network, the stored network_connected flag is set false and an alert is
			// shown, and no request is sent from here.
			Save.SaveBool("network_connected", false);
			
			// 네트워크 연결 상태가 좋지 않습니다. 메시지를 띄워줌.
			string alertMessage=string.Empty;
			if(Application.systemLanguage.Equals(SystemLanguage.Korean)){
				alertMessage = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			}else if(Application.systemLanguage.Equals(SystemLanguage.English)){
				alertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)){
				alertMessage = "无网络连接。\n网络连接需要进行检查。";
			}else{
				alertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}
			alertMessageCtrl.ShowAlertMessage(alertMessage, 3.0f, 0.01f);
			return;
		}

		helper = WWWHelper.Instance;
		// The helper is shared, so this polls every 0.01 s until no other request holds it.
		InvokeRepeating("SimultaneousUse_memberInfo", 0.0f, 0.01f);
	}

	private void SimultaneousUse_memberInfo(){
		if(!helper.isUsingHelper){
			// The post starts and the flag is claimed in the same tick, then polling stops; the
			// response handler releases the flag.
			UseWWWServer_memberInfo();
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_memberInfo");
		}
	}

	private void UseWWWServer_memberInfo(){
		string getInfoUrl = "https://www.vrservice.example/vrworld/member_data.php";

		var parameters = new Dictionary<string, string>();
		parameters.Add("member_id", Load.LoadString("member_id"));

		// The reply arrives through the helper's OnHttpRequest event, with 100 passed as the
		// request id.
		helper.OnHttpRequest += OnHttpRequest_memberInfo;
		helper.post (100, getInfoUrl, parameters);
	}

	private void OnHttpRequest_memberInfo(int id, WWW www) {
		// This return comes before the release below, so after an error isUsingHelper stays true.
		if(www.error!= null){
			Debug.Log("[Error] " + www.error);
			return;
		}

		Debug.Log(www.text);
		helper.isUsingHelper = false;
		
		char splitTag = '$';
        // Field 0 holds the status text, field 7 is compared with the stored recentAccess value
        // and field 11 with this device's unique identifier.
        myInfos = www.text.Split(splitTag);

		// Logout needs all three conditions: the status contains the marker text, and both the
		// access value and the device id differ from this device's.
		if(myInfos[0].Contains("정상") && !myInfos[7].Equals(Load.LoadString("recentAccess")) && !myInfos[11].Equals(SystemInfo.deviceUniqueIdentifier)){
			// 다른 기기에서 이미 로그인되어있으므로 로그아웃해야함.
			string[] deleteKeyValues = {
				"member_id", "keepVRMode", "email", "name", "phone", "birth", "gender", "job",
				"contents_id", "password", "VRCameraPos", "camMode", "no_ad", "pushOn", "saveVRMode",
				"select_option", "network_connected", "today", "lowBattery", "networkState_wifi", "movieurl",
				"movie3d", "contents_title", "network_option", "recentAccess", "isAppMode"
			};
			// Removes every listed key, the member id and stored credentials included, then sets
			// cursorTime to 1.
			SaveDeleteKeys(deleteKeyValues);
			Save.SaveInt("cursorTime", 1);

			string alertMessage = string.Empty;
			if(Application.systemLanguage.Equals(SystemLanguage.Korean)){
			alertMessage = "최근에 다른 기기에서 로그인되어 있으므로\n이 기기에서 해당 계정을 로그아웃합니다.";
			}else if(Application.systemLanguage.Equals(SystemLanguage.English)){
				alertMessage = "The account doesn't remain logged on anymore\nbecause it is recently logged on the another device.";
			}else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)){
				alertMessage = "该帐户不再保持登录，\n因为它最近登录在另一台设备上。";
			}else{
				alertMessage = "The account doesn't remain logged on anymore\nbecause it is recently logged on the another device.";
			}
			alertMessageCtrl.ShowAlertMessage(alertMessage, 5.0f, 0.01f);
			// The scene change runs 4 s later, while the alert shown for 5 s is still up.
			Invoke("MoveToStartScene", 4.0f);
		}
	}

	private void SaveDeleteKeys(string[] _keys){
		for(int i=0; i<_keys.Length; i++){
			Save.Delete(_keys[i]);
		}
	}

	private void MoveToStartScene(){
		Destroy(GameObject.Find("SoundRoot"));
		AutoFade.LoadLevel("Start-Scene", 0.3f, 0.5f, Color.black);
	}
}
