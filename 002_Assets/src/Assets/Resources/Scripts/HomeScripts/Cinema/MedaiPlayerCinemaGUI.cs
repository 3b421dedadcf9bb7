/*
 * Drives the cinema player's on-screen controls and readouts around the scrMedia player. Start
 * finds the bar and text objects by name, loads GData.CinemaVURL, applies GData.AllVolume and
 * shows the video name. Update ends the loading state once playback has moved past 200 ms. While
 * VBar.islookbar is set, Update shows the time under the gaze point in stateText, and it restores
 * the saved text when VBar.isbarout is raised. The remaining handlers take messages by name to
 * play, pause, stop, skip, seek, refresh the clock and bars, and change volume. Positions and
 * durations are in milliseconds, which is why every clock conversion divides by 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedaiPlayerCinemaGUI : MonoBehaviour {
	
	public MediaPlayerCtrl scrMedia;
	private GameObject vnowbar;
	private GameObject allTime;
	private GameObject nowTime;
	private GameObject vedioName;
	private GameObject stateText;
	private GameObject vbufferbar;
	private GameObject loadingAim;
	
	/// <summary>
	/// Holds the playback ratio that Gseek sends to the now bar.
	/// </summary>
	private float temp;
	
	//시간 변환 변수들
	private int tempTotalSec;
	private int tempSec;
	private int tempMin;
	private int tempHour;
	
	//시간 변환 스트링 변수들
	private string tempstrSec;
	private string tempstrMin;
	private string tempstrHour;
	
	//버퍼바 시커 비주얼 결과
	private int SeekResult;
	
	//lookbar 체크변수
	private string beforeString;
	/// <summary>
	/// One-shot flag, so the loading handling in Update runs only once.
	/// </summary>
	private bool isunLoading;
	/// <summary>
	/// Set when stateText should be saved on the next hover frame, so that the text from before the
	/// hover can be restored afterwards.
	/// </summary>
	private bool unReadString;

	void Start () {
		
		vnowbar = GameObject.Find("VNowBar");
		allTime = GameObject.Find ("AllTime");
		nowTime = GameObject.Find ("NowTime");
		vedioName = GameObject.Find ("VideoName");
		stateText = GameObject.Find ("StateText");
		vbufferbar = GameObject.Find ("VBufferBar");
		loadingAim = GameObject.Find ("LoadingAim");
		
		scrMedia.Load (GData.CinemaVURL);
		
		scrMedia.SetVolume (GData.AllVolume);
		
		vedioName.GetComponent<TextMesh>().text = GData.CinemaVName;
		
		stateText.GetComponent<TextMesh>().text = "Streaming";
		
		tempTotalSec = 0;
		
		unReadString = true;
		
		isunLoading = true;
		
	}
	
	// Update is called once per frame
	void Update () {

		// With ads, the video is paused here instead of hiding the loading indicator.
		if(isunLoading && scrMedia.GetSeekPosition() > 200 )
		{
			if(GData.isNoAD)
			{
				//노광고일 경우
				loadingAim.SendMessage ("LoadingHide");
			}
			else
			{
				//광고가 있을 경우
				scrMedia.Pause ();
			}
			
			isunLoading = false;
		}
		
		
		if(VBar.islookbar)
		{
			if(unReadString)
			{
				// Taken only on the first frame of a hover, so the saved text is the label from
				// before the hover and not a hover time.
				beforeString = stateText.GetComponent<TextMesh>().text;
				unReadString = false;
				
			}
			
			// VBar.iSeekpoint is used as a fraction of the length. Example: a duration of
			// 5,400,000 ms at 0.5 gives 2,700,000 ms, then 2700 s, which is 0 h 45 min 0 s and
			// shows as "00:45:00".
			float valuetemp = scrMedia.GetDuration () * VBar.iSeekpoint;
			tempTotalSec = (int)valuetemp;
			// Integer division drops the leftover milliseconds.
			tempTotalSec = tempTotalSec/1000;
			tempSec = tempTotalSec%60;
			tempMin = tempTotalSec/60;
			tempHour = tempMin/60;
			tempMin = tempMin%60;
			
			// Pads single digits to two. An hour count of 100 or more prints all of its digits.
			if(tempSec < 10)
			{
				tempstrSec = "0" + tempSec.ToString ();
			}
			else
			{
				tempstrSec = tempSec.ToString ();
			}
			
			if(tempMin < 10)
			{
				tempstrMin = "0" + tempMin.ToString ();
			}
			else
			{
				tempstrMin = tempMin.ToString ();
			}
			
			if(tempHour < 10)
			{
				tempstrHour = "0" + tempHour.ToString ();
			}
			else
			{
				tempstrHour = tempHour.ToString ();
			}
			
			stateText.GetComponent<TextMesh>().text = tempstrHour + ":" + tempstrMin + ":" + tempstrSec;
			
		}
		
		// isbarout is cleared here, so each bar exit restores the text once and re-arms the
		// snapshot for the next hover.
		if(VBar.isbarout)
		{
			stateText.GetComponent<TextMesh>().text = beforeString;
			VBar.isbarout = false;
			unReadString = true;
			
		}
		
		
		
	}
	
	//재생
	void Mplay()
	{
		stateText.GetComponent<TextMesh>().text = "Streaming";
		scrMedia.Play ();
	}
	
	//일시정지
	void Mpause()
	{
		stateText.GetComponent<TextMesh>().text = "Pause";
		scrMedia.Pause ();
	}
	
	//정지
	void Mstop()
	{
		stateText.GetComponent<TextMesh>().text = "Stop";
		scrMedia.Stop ();
	}
	
	//빨리감기
	void Mfoward()
	{
		// Skips only when a full 10 s fits. Example: at 55,000 ms of 60,000 ms the target 65,000
		// is too far, so nothing happens.
		if(scrMedia.GetSeekPosition() + 10000 <= scrMedia.GetDuration())
		{
			scrMedia.SeekTo (scrMedia.GetSeekPosition() + 10000);
		}
	}
	
	//되감기
	void Mrewind()
	{
		// Positions of 10 s or less clamp to 0 instead of seeking to a negative time.
		if(scrMedia.GetSeekPosition() > 10000)
		{
			scrMedia.SeekTo (scrMedia.GetSeekPosition() - 10000);
		}
		else
		{
			scrMedia.SeekTo (0);
		}
	}
	
	//원하는 위치 탐색 (파라미터로 seekpoint를 넘겨줌)
	void Mseek(float seekpoint)
	{
		
		// seekpoint is a fraction of the length, and the cast truncates. Example: 0.25 × 60,000
		// gives SeekTo(15000).
		float tempresult = scrMedia.GetDuration () * seekpoint;
		
		SeekResult = (int)tempresult;
		
		scrMedia.SeekTo (SeekResult);
	}
	
	//현재 시간을 바꿔줌
	void Gseek()
	{
		
		//라이브일때는 수정해줌
		if(tempTotalSec < 1)
		{
			// Runs when tempTotalSec is below 1: on the first call after Start, while the last
			// computed time was under one second, or after a hover near the start. The total-time
			// label is rewritten only then.
			tempTotalSec = scrMedia.GetDuration ()/1000;
			tempSec = tempTotalSec%60;
			tempMin = tempTotalSec/60;
			tempHour = tempMin/60;
			tempMin = tempMin%60;
			
			if(tempSec < 10)
			{
				tempstrSec = "0" + tempSec.ToString ();
			}
			else
			{
				tempstrSec = tempSec.ToString ();
			}
			
			if(tempMin < 10)
			{
				tempstrMin = "0" + tempMin.ToString ();
			}
			else
			{
				tempstrMin = tempMin.ToString ();
			}
			
			if(tempHour < 10)
			{
				tempstrHour = "0" + tempHour.ToString ();
			}
			else
			{
				tempstrHour = tempHour.ToString ();
			}
			
			allTime.GetComponent<TextMesh>().text = tempstrHour + ":" + tempstrMin + ":" + tempstrSec;
		}
		
		// Overwrites the shared tempTotalSec with the current time. This is also the value the
		// next call tests to decide whether to refresh the total label.
		tempTotalSec = scrMedia.GetSeekPosition ()/1000;
		tempSec = tempTotalSec%60;
		tempMin = tempTotalSec/60;
		tempHour = tempMin/60;
		tempMin = tempMin%60;
		
		if(tempSec < 10)
		{
			tempstrSec = "0" + tempSec.ToString ();
		}
		else
		{
			tempstrSec = tempSec.ToString ();
		}
		
		if(tempMin < 10)
		{
			tempstrMin = "0" + tempMin.ToString ();
		}
		else
		{
			tempstrMin = tempMin.ToString ();
		}
		
		if(tempHour < 10)
		{
			tempstrHour = "0" + tempHour.ToString ();
		}
		else
		{
			tempstrHour = tempHour.ToString ();
		}
		
		nowTime.GetComponent<TextMesh>().text = tempstrHour + ":" + tempstrMin + ":" + tempstrSec;
		
		//nowbar 움직임관련
		temp = (float)scrMedia.GetSeekPosition()/(float)scrMedia.GetDuration ();
		
		vnowbar.SendMessage("MoveNowBar", temp);
		
	}
	
	//버퍼바 움직임
	void Bufferingval()
	{
		
		// Passes the player's buffered percentage to the buffer bar unchanged.
		vbufferbar.SendMessage ("Buffermove", scrMedia.GetCurrentSeekPercent ());
	}
	
	//볼륨조정가능
	void Mvolume(float myVolume)
	{
		scrMedia.SetVolume (myVolume);
	}
}
