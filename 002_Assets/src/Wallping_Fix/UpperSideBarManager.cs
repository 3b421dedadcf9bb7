/*
 * Drives a phone-style status bar. StartUpdates schedules three repeating polls: one rewrites the
 * date and time label, one the battery gauge and charge icon, and one the network label.
 * CancelUpdates stops all three by the same method names. Each poll reads device state through
 * DateTime, SystemInfo and Application and writes straight to the assigned UI components, so those
 * inspector references must be set before StartUpdates runs. Labels follow the system language,
 * with Korean, English and Simplified Chinese wording and English wording for any other language.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class UpperSideBarManager : MonoBehaviour {

	public Text networkText;
	public Text timeText;
	public Image battery_full;
	public Image battery_charge;
	public Text batteryText;

	/// <summary>
	/// These start as two different values that match no reachability state, so the first
	/// NetworkUpdate always sees a change and sets the label; after that, each poll shifts the
	/// current state into the previous one.
	/// </summary>
	private string previousNetworkState = "pre";
	private string currentNetworkState = "cur";


	public AlertMessageCtrl alertMessageCtrl;

	/// <summary>
	/// Time refreshes every 0.05 s, battery every 5 s and network every 0.2 s, each starting
	/// immediately; the lowBattery flag is set back to false whenever polling starts.
	/// </summary>
	public void StartUpdates()
	{
		InvokeRepeating("TimeUpdate", 0.0f, 0.05f);
		InvokeRepeating("BatteryUpdate", 0.0f, 5.0f);
		Save.SaveBool("lowBattery", false);
		InvokeRepeating("NetworkUpdate", 0.0f, 0.2f);
	}

	/// <summary>
	/// The method names must match those passed to InvokeRepeating in StartUpdates, or that poll
	/// keeps running.
	/// </summary>
	public void CancelUpdates()
	{
		CancelInvoke("TimeUpdate");
		CancelInvoke("BatteryUpdate");
		CancelInvoke("NetworkUpdate");
	}
	
	/// <summary>
	/// Builds a 12-hour clock with a two-digit hour. Hours 0–11 take the AM word, 12 stays 12 with
	/// the PM word, and later hours drop 12, so 14:05 becomes PM 02:05 and 0:07 becomes AM 00:07.
	/// </summary>
	void TimeUpdate()
	{
		string AV_PM = string.Empty;
		string todayMinuteString = DateTime.Now.Minute.ToString();
		string todayPM;	// 오후
		string todayAM;	// 오전
		todayAM = string.Empty;
		todayPM = string.Empty;

		if( Application.systemLanguage.Equals(SystemLanguage.Korean) )
		{
			todayAM = "오전";
			todayPM = "오후";
		}
		else if( Application.systemLanguage.Equals(SystemLanguage.English) )
		{
			todayAM = "AM";
			todayPM = "PM";
		}
		else
		{
			todayAM = "AM";
			todayPM = "PM";
		}

		
		// 오전
		if( DateTime.Now.Hour <= 11 )
		{
			// 09
			if( DateTime.Now.Hour < 10 )
				AV_PM = todayAM + " 0"+ DateTime.Now.Hour.ToString();
			// 10 ~ 
			else
				AV_PM = todayAM + " "+ DateTime.Now.Hour.ToString();
		}
		// 오후
		else
		{
			// 12
			if( DateTime.Now.Hour.Equals(12) )
				AV_PM = todayPM + " "+ DateTime.Now.Hour.ToString();
			// 13 ~ 24
			else
			{
				int convertHour = DateTime.Now.Hour - 12;

				if( convertHour < 10 )
					AV_PM = todayPM + " 0"+ convertHour.ToString();
				else
					AV_PM = todayPM + " "+ convertHour.ToString();
			}
		}
		
		// Pads the minute to two digits, so 5 becomes 05.
		if( DateTime.Now.Minute < 10 )
			todayMinuteString = "0"+ DateTime.Now.Minute.ToString();
		else
			todayMinuteString = DateTime.Now.Minute.ToString();
		

		// Korean and Chinese put the month and day numbers before the clock; English and every
		// other language use the three-letter month from SetTodayForEng, giving for example MAR 7
		// followed by the clock.
		if( Application.systemLanguage.Equals(SystemLanguage.Korean) )
		{
			timeText.text = DateTime.Now.Month +"월 "+ DateTime.Now.Day +"일   "+ AV_PM +":"+ todayMinuteString;
		}
		else if( Application.systemLanguage.Equals(SystemLanguage.English) )
		{
			timeText.text = (SetTodayForEng(DateTime.Now.Month) +" "+ DateTime.Now.Day +"   "+ AV_PM +":"+ todayMinuteString);
		}
		else if( Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified) )
		{
			timeText.text = DateTime.Now.Month +"月 "+ DateTime.Now.Day +"日   "+ AV_PM +":"+ todayMinuteString;
		}
		else
		{
			timeText.text = (SetTodayForEng(DateTime.Now.Month) +" "+ DateTime.Now.Day +"   "+ AV_PM +":"+ todayMinuteString);
		}
	}

	/// <summary>
	/// Maps month 1–12 to its English abbreviation; any other value returns an empty string.
	/// </summary>
	private string SetTodayForEng(int _month)
	{
		string todayMonth = string.Empty;
		
		switch( _month )
		{
		case 1:
			todayMonth = "JAN";
			break;
		case 2:
			todayMonth = "FEB";
			break;
		case 3:
			todayMonth = "MAR";
			break;
		case 4:
			todayMonth = "APR";
			break;
		case 5:
			todayMonth = "MAY";
			break;
		case 6:
			todayMonth = "JUN";
			break;
		case 7:
			todayMonth = "JUL";
			break;
		case 8:
			todayMonth = "AUG";
			break;
		case 9:
			todayMonth = "SEP";
			break;
		case 10:
			todayMonth = "OCT";
			break;
		case 11:
			todayMonth = "NOV";
			break;
		case 12:
			todayMonth = "DEC";
			break;
		default:
			break;
		}

		return todayMonth;
	}
	
	
	/// <summary>
	/// batteryLevel is read as a 0–1 fraction, so it fills the gauge directly and is multiplied by
	/// 100 for the text and the low check. Levels at or below 15 on that scale tint the gauge red,
	/// and anything higher resets it to white.
	/// </summary>
	void BatteryUpdate()
	{
		batteryText.text = ((SystemInfo.batteryLevel*100)+"%");	// 배터리 잔량
		battery_full.fillAmount = SystemInfo.batteryLevel; // 배터리 잔량을 백분율로 표시
		
		// 배터리 15%
		if( (SystemInfo.batteryLevel*100) <= 15 )
		{
			battery_full.color = new UnityEngine.Color(0.8745098f, 0f, 0f, 1);
		}
		// 배터리 충분한 상태
		else
		{
			battery_full.color = new UnityEngine.Color(1, 1, 1, 1);
		}
		
		// 충전 중
		if( SystemInfo.batteryStatus.Equals(BatteryStatus.Charging) )
		{
			// The charge icon is shown only while the status is Charging; every other status hides
			// it.
			battery_charge.gameObject.SetActive(true);
		}
		// 충전 중 X
		else
		{
			battery_charge.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Maps reachability to a state string, and only when it differs from the previous poll does it
	/// rewrite the label, so the text changes once per transition rather than every 0.2 s.
	/// </summary>
	void NetworkUpdate()
	{
		// This local hides the networkText field; the field is reached through this.networkText
		// when the label is written.
		string networkText = string.Empty;

		if( Application.internetReachability.Equals(NetworkReachability.NotReachable) )
		{
			this.previousNetworkState = this.currentNetworkState;
			this.currentNetworkState = "NotReachable";
		}
		else if( Application.internetReachability.Equals(NetworkReachability.ReachableViaLocalAreaNetwork) )
		{
			this.previousNetworkState = this.currentNetworkState;
			this.currentNetworkState = "ReachableViaLocalAreaNetwork";
		}
		else if( Application.internetReachability.Equals(NetworkReachability.ReachableViaCarrierDataNetwork) )
		{
			this.previousNetworkState = this.currentNetworkState;
			this.currentNetworkState = "ReachableViaCarrierDataNetwork";
		}

		if( !this.previousNetworkState.Equals(this.currentNetworkState) )
		{
			if( this.currentNetworkState.Equals("NotReachable") )
			{
				if( Application.systemLanguage.Equals(SystemLanguage.Korean) )
					networkText = "연결된 네트워크 없음";
				else if( Application.systemLanguage.Equals(SystemLanguage.English) )
					networkText = "No Network Connected";
				else if( Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified) )
					networkText = "没有网络连接的";
				else
					networkText = "No Network Connected";
			}
			else if( this.currentNetworkState.Equals("ReachableViaLocalAreaNetwork") )
			{
				if( Application.systemLanguage.Equals(SystemLanguage.Korean) )
					networkText = "WIFI 네트워크로 연결되어 있음";
				else if( Application.systemLanguage.Equals(SystemLanguage.English) )
					networkText = "WIFI Network Connected";
				else if( Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified) )
					networkText = "WIFI网络连接的";
				else
					networkText = "WIFI Network Connected";
			}
			else if( this.currentNetworkState.Equals("ReachableViaCarrierDataNetwork") )
			{
				if( Application.systemLanguage.Equals(SystemLanguage.Korean) )
					networkText = "데이터 네트워크로 연결되어 있음";
				else if( Application.systemLanguage.Equals(SystemLanguage.English) )
					networkText = "Data Network Connected";
				else if( Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified) )
					networkText = "数据网络相连接";
				else
					networkText = "Data Network Connected";
			}

			this.networkText.text = networkText;
		}
	}
}
