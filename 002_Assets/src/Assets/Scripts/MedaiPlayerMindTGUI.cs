/*
 * Drives a streaming video player and its world-space labels. Start loads GData.MindTVURL into
 * scrMedia and sets the volume and name. Update hides the loading animation once the position
 * passes 200. While VBar reports a look at the seek bar, Update shows the time under the gaze in
 * place of the state text, then restores that text when VBar.isbarout is set. The other methods
 * wrap playback commands and refresh the time labels and bars, treating positions and durations as
 * milliseconds divided by 1000 for display.
 */
using UnityEngine;

/// <summary>
/// 비디오 플레이어를 움직이기 위한 스크립트
/// </summary>
public class MedaiPlayerMindTGUI : MonoBehaviour
{
		public MediaPlayerCtrl scrMedia;
		GameObject vnowbar;
		GameObject vbufferbar;

		GameObject allTime;
		GameObject nowTime;
		GameObject vedioName;
		GameObject stateText;
		GameObject loadingAim;
		GameObject videoPlane;
		float temp;
		int tempTotalSec;
		int tempSec;
		int tempMin;
		int tempHour;
		int SeekResult;
		string tempstrSec;
		string tempstrMin;
		string tempstrHour;
		string beforeString;
		bool isunLoading;
		/// <summary>
		/// True while the state text has not yet been saved for the current seek-bar look.
		/// </summary>
		bool unReadString;

		// Use this for initialization
		void Start ()
		{

				vnowbar = GameObject.Find ("VNowBar");
				allTime = GameObject.Find ("AllTime");
				nowTime = GameObject.Find ("NowTime");
				vedioName = GameObject.Find ("VideoName");
				stateText = GameObject.Find ("StateText");
				loadingAim = GameObject.Find ("LoadingAim");
				vbufferbar = GameObject.Find ("VBufferBar");
        
				videoPlane = GameObject.Find ("VideoPlane");
		
				scrMedia.Load (GData.MindTVURL);
						

				scrMedia.SetVolume (GData.AllVolume);

				vedioName.GetComponent<TextMesh> ().text = GData.MindTVName;
				stateText.GetComponent<TextMesh> ().text = "Streaming";

				tempTotalSec = 0;


				unReadString = true;
				isunLoading = true;

		}
	
		// Update is called once per frame
		void Update ()
		{
		

				// Runs once: when the position exceeds 200 the loading animation is hidden and the
				// plane is enlarged to 16 by 9.5.
				if (isunLoading && scrMedia.GetSeekPosition () > 200) {
						loadingAim.SendMessage ("LoadingHide");
						videoPlane.transform.localScale = new Vector3 (16, 9.5f, 0.01f);
						isunLoading = false;
				}
		
				if (VBar.islookbar) {
						// The text is saved only on the first frame of a look, so the preview time
						// never overwrites the saved state.
						if (unReadString) {
								beforeString = stateText.GetComponent<TextMesh> ().text;
								unReadString = false;
						}

						float tiTime;

						// Example: a duration of 3,725,000 ms at seek point 0.5 gives 1,862,500
						// ms, which is 1862 s and shows as 00:31:02.
						tiTime = scrMedia.GetDuration () * VBar.iSeekpoint;


						tempTotalSec = (int)tiTime;
						tempTotalSec = tempTotalSec / 1000;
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
		
						stateText.GetComponent<TextMesh> ().text = tempstrHour + ":" + tempstrMin + ":" + tempstrSec;
		
				}
		
		
		
				// Restores the saved state text, clears the flag and re-arms the save for the next
				// look.
				if (VBar.isbarout) {
			
						stateText.GetComponent<TextMesh> ().text = beforeString;
						VBar.isbarout = false;
						unReadString = true;
				}

		
		
		



		}

		void Mplay ()
		{
			
				stateText.GetComponent<TextMesh> ().text = "Streaming";
				scrMedia.Play ();

		}
	
		void Mpause ()
		{
				stateText.GetComponent<TextMesh> ().text = "Pause";
			
				scrMedia.Pause ();

		}
	
		void Mstop ()
		{
				stateText.GetComponent<TextMesh> ().text = "Stop";
			
				scrMedia.Stop ();
		}
	
		void Mfoward ()
		{
				// Skips ahead 10 s only when that stays within the duration; closer to the end
				// nothing happens.
				if ((scrMedia.GetSeekPosition () + 10000) <= scrMedia.GetDuration ()) {
						scrMedia.SeekTo (scrMedia.GetSeekPosition () + 10000);
			
				} 
		
		}
	
		void Mrewind ()
		{
				// Rewinds 10 s, clamping to 0 when 10 s or less has played.
				if (scrMedia.GetSeekPosition () > 10000) {
						scrMedia.SeekTo (scrMedia.GetSeekPosition () - 10000);
			
				} else {
						scrMedia.SeekTo (0);
				}
		

		}
	
		void Mseek (float seekpoint)
		{
				float tiResult;

				// seekpoint is a fraction of the duration: 0.25 of 360,000 gives 90,000.
				tiResult = scrMedia.GetDuration () * seekpoint;
				SeekResult = (int)tiResult;

				scrMedia.SeekTo (SeekResult);

		}
	
		void Gseek ()
		{
		
				// The total-time label is filled only while tempTotalSec is below 1. The lines
				// below overwrite it with the current position in seconds, so after that it is
				// refilled only when the last value written was under one second.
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
		
				// Fraction played for the progress bar: 90,000 of 360,000 gives 0.25. With a zero
				// duration, float division gives NaN or infinity instead of throwing.
				temp = (float)scrMedia.GetSeekPosition () / (float)scrMedia.GetDuration ();
				vnowbar.SendMessage ("MoveNowBar", temp);
		}
	
		void Bufferingval ()
		{

				// Forwards the player's buffered percentage unchanged to the buffer bar.
				vbufferbar.SendMessage ("Buffermove", scrMedia.GetCurrentSeekPercent ());
		}
	
		void Mvolume (float myVolume)
		{
			
				scrMedia.SetVolume (myVolume);

		}
}
