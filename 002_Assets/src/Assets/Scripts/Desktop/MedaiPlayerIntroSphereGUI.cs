/*
 * Plays the intro video at the saved volume and changes scene near its end. If an external action
 * is pending, it goes to TvMoviePlayer with that video; otherwise it goes to HomeMenu.
 */
using UnityEngine;

public class MedaiPlayerIntroSphereGUI : MonoBehaviour {
	public MediaPlayerCtrl scrMedia;
	
	float now;
	float total;
	
	// Use this for initialization
	void Start () {
		// If no AllVolume value has been saved yet, the volume defaults to 0.5.
		if (!PlayerPrefs.HasKey ("AllVolume")) {
			scrMedia.SetVolume (0.5f);
		} else {
			scrMedia.SetVolume(PlayerPrefs.GetFloat("AllVolume"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		now = scrMedia.GetSeekPosition ();
		total = scrMedia.GetDuration ();
		
		// While the duration still reads 0, now >= total-500 would already hold, so the 500 ms
		// guard waits for real playback.
		if (now > 500.0f) {
			if(now >= total-500.0f )
			{
				if(ExternalPlugin.isActionSend == true)
				{
					GData.isNoAD = true;
					GData.TvMovieVName = string.Empty;
					GData.RayCastLong = 12.5f;
					// Clearing the flag means the pending external action is used only once.
					ExternalPlugin.isActionSend = false;
					GData.whereAreYouCuration = "HomeMenu";
					
					if(ExternalPlugin.ActionSendText.Contains("http:") == true || ExternalPlugin.ActionSendText.Contains("https:") == true)
					{
						GData.TvMovieVURL = ExternalPlugin.ActionSendText;
					}
					
					else{
						GData.TvMovieVURL = "file://" + ExternalPlugin.ActionSendText;
					}
					
					Application.LoadLevel("TvMoviePlayer");
				}
				
				else{
					Application.LoadLevel ("HomeMenu");
				}
			} 
		}
	}
}
