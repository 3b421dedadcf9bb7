/*
 * Drives a video player's world-space labels. At start it loads GData.TvMovieVURL with the stored
 * volume and video name. Update hides the loading indicator once playback passes 200 ms, or pauses
 * the player when ads are enabled, and shows the hovered time while VBar reports that the bar is
 * being looked at. The other methods are message handlers that play, pause, stop, seek and set
 * volume on scrMedia, and refresh the time labels and bars from it.
 */
using UnityEngine;

public class MedaiPlayerTMSphereGUI : MonoBehaviour {
    
    public MediaPlayerCtrl scrMedia;//mediaplayer의 스크립트 정보를 받아오기 위한 장치

	GameObject vnowbar;
	GameObject allTime;
	GameObject nowTime;
	GameObject vedioName;
	GameObject stateText;
    GameObject vbufferbar;
	GameObject loadingAim;

	float temp;
	int tempTotalSec;
	int tempSec;
	int tempMin;
	int tempHour;
    int SeekResult;
	string tempstrSec;
	string tempstrMin;
	string tempstrHour;
	/// <summary>
	/// Status text saved when the bar preview starts and restored when VBar.isbarout fires.
	/// </summary>
	string beforeString;

	bool isunLoading;
	/// <summary>
	/// True while beforeString may be captured, so the preview never saves its own time text as the
	/// status.
	/// </summary>
	bool unReadString;

	// Use this for initialization
	void Start () {
		vnowbar = GameObject.Find ("VNowBar");
		allTime = GameObject.Find ("AllTime");
		nowTime = GameObject.Find ("NowTime");
		vedioName = GameObject.Find ("VideoName");
		stateText = GameObject.Find ("StateText");
        vbufferbar = GameObject.Find ("VBufferBar");
		loadingAim = GameObject.Find ("LoadingAim");
        
        scrMedia.Load(GData.TvMovieVURL);
		scrMedia.SetVolume (GData.AllVolume);
		vedioName.GetComponent<TextMesh> ().text = GData.TvMovieVName;
		stateText.GetComponent<TextMesh> ().text = "Streaming";

		tempTotalSec = 0;
		unReadString = true;

		isunLoading = true;
	}
	
	// Update is called once per frame
	void Update () {
		//loading
		if (isunLoading) {
			// Seek position is in milliseconds, so this fires once playback passes 0.2 s.
			if(scrMedia.GetSeekPosition () > 200){
				if(GData.isNoAD){
					loadingAim.SendMessage("LoadingHide");
				}
				else
				{
					scrMedia.Pause();//광고를 잠시 멈추어 낸다.
				}
				isunLoading = false;
			}
		}//loading End
		

		
		//ShowSeckPosintNum
		if (VBar.islookbar) {
			if (unReadString) {
				beforeString = stateText.GetComponent<TextMesh> ().text;
				unReadString = false;
			}
			
			// VBar.iSeekpoint is used as a fraction of the duration in ms. For example, 3,723,000
			// ms × 0.5 gives 1861 s, which displays as 00:31:01.
			float a = scrMedia.GetDuration () * VBar.iSeekpoint;
			tempTotalSec = (int)a;//토탈 초를 받아내어
			tempTotalSec = tempTotalSec / 1000;			
			tempSec = tempTotalSec % 60;//초를 구하고
			tempMin = tempTotalSec / 60;//전체 분을 받아내어
			tempHour = tempMin / 60;//분이 몇시냐를 받아내고
			tempMin = tempMin % 60;//분에서 시간을 뺌
			
			//초가 10보다 밑이면 블라블라
			if (tempSec < 10) {
				tempstrSec = "0" + tempSec.ToString ();
			} else {
				tempstrSec = tempSec.ToString ();
			}
			if (tempMin < 10) {
				tempstrMin = "0" + tempMin.ToString ();
			} else {
				tempstrMin = tempMin.ToString ();
			}
			if (tempHour < 10) {
				tempstrHour = "0" + tempHour.ToString ();
			} else {
				tempstrHour = tempHour.ToString ();
			}				
			
			stateText.GetComponent<TextMesh> ().text = tempstrHour + ":" + tempstrMin + ":" + tempstrSec;
		}		
		
		// VBar.isbarout is a one-shot flag and is cleared here after the status text is restored.
		if (VBar.isbarout) {
			stateText.GetComponent<TextMesh> ().text = beforeString;
			VBar.isbarout = false;
			unReadString = true;
		}
		
	}

    void Mplay()
    {
		stateText.GetComponent<TextMesh> ().text = "Streaming";
		scrMedia.Play();
    }
    void Mpause()
    {
		stateText.GetComponent<TextMesh> ().text = "Pause";
		scrMedia.Pause();
    }
    void Mstop()
    {
        stateText.GetComponent<TextMesh>().text = "Stop";
        scrMedia.Stop();
    }
    void Mfoward()
    {
		// Skips 10 s ahead only if that stays within the duration; nearer the end the call does
		// nothing.
		if (scrMedia.GetSeekPosition () + 10000 <= scrMedia.GetDuration ()) {
			scrMedia.SeekTo (scrMedia.GetSeekPosition () + 10000);
		}
    }
    void Mrewind()
    {
		// Rewinds 10 s and clamps to the start, so a position of 7000 ms goes to 0.
		if (scrMedia.GetSeekPosition () > 10000) {
			scrMedia.SeekTo (scrMedia.GetSeekPosition () - 10000);
		} else {
			scrMedia.SeekTo(0);
		}
    }
    void Mseek(float seekpoint)
    {
		float a = scrMedia.GetDuration () * seekpoint;
		// The fraction times the duration is truncated to whole milliseconds.
		SeekResult = (int)a;
		scrMedia.SeekTo (SeekResult);
    }

	void Gseek(){		
		// tempTotalSec is shared with the preview in Update and ends each call holding the current
		// position in seconds. AllTime is therefore rewritten only when that value was below 1, as
		// on the first call. For example, 3,723,000 ms gives 01:02:03.
		if (tempTotalSec < 1) {
			tempTotalSec = scrMedia.GetDuration () / 1000;
			
			tempSec = tempTotalSec % 60;
			tempMin = tempTotalSec / 60;
			tempHour = tempMin / 60;
			tempMin = tempMin % 60;
		
			if (tempSec < 10) {
				tempstrSec = "0" + tempSec.ToString ();
			} else {
				tempstrSec = tempSec.ToString ();
			}
			if (tempMin < 10) {
				tempstrMin = "0" + tempMin.ToString ();
			} else {
				tempstrMin = tempMin.ToString ();
			}
			if (tempHour < 10) {
				tempstrHour = "0" + tempHour.ToString ();
			} else {
				tempstrHour = tempHour.ToString ();
			}
		
		
			allTime.GetComponent<TextMesh> ().text = tempstrHour + ":" + tempstrMin + ":" + tempstrSec;
		}
		tempTotalSec = scrMedia.GetSeekPosition () / 1000;
		
		tempSec = tempTotalSec % 60;
		tempMin = tempTotalSec / 60;
		tempHour = tempMin / 60;
		tempMin = tempMin % 60;
		
		if (tempSec < 10) {
			tempstrSec = "0" + tempSec.ToString ();
		} else {
			tempstrSec = tempSec.ToString ();
		}
		if (tempMin < 10) {
			tempstrMin = "0" + tempMin.ToString ();
		} else {
			tempstrMin = tempMin.ToString ();
		}
		if (tempHour < 10) {
			tempstrHour = "0" + tempHour.ToString ();
		} else {
			tempstrHour = tempHour.ToString ();
		}
		
		
		nowTime.GetComponent<TextMesh> ().text = tempstrHour + ":" + tempstrMin + ":" + tempstrSec;

		//move NowBar
		temp = (float)scrMedia.GetSeekPosition () / (float)scrMedia.GetDuration ();
		vnowbar.SendMessage ("MoveNowBar", temp);
	}
	void Bufferingval(){
        // Forwards the player's buffered percent to the Buffermove handler on VBufferBar.
        vbufferbar.SendMessage ("Buffermove", scrMedia.GetCurrentSeekPercent ());
	}
    void Mvolume(float myVolume)
    {
		scrMedia.SetVolume (myVolume);
    }
}
