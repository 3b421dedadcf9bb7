/*
 * Plays a pre-roll ad on the cinema screen, then starts the main video. The ad widgets are hidden
 * by moving them to local z 20 and shown by bringing them forward. Update reveals them after 500
 * ms of playback, refreshes the countdown, and after 5 s shows the skip backdrop and unhides the
 * aim cursor. ADEnd notifies MenuZone, sends Mplay to CameraBundle, resizes CinemaVideo, turns off
 * CinemaLight and destroys the ad widgets. The cursor trigger callbacks switch between the skip
 * backdrop and the skip widget while skip is available.
 */
using UnityEngine;

public class MediaPlayerADCinemaGUI : MonoBehaviour {
	public MediaPlayerCtrl adscrMedia;

	private GameObject adBack;
	private GameObject adSkip;
	private GameObject adSkipBack;
	private GameObject adVideo;
	private GameObject menuZone;
	private GameObject advertise;
	private GameObject aimBundle;
	private GameObject allObject;
	private GameObject loadingAim;
	private GameObject cinemaVideo;
	private GameObject cinemaLight;
	private GameObject cameraBundle;

	private GameObject adRemainTime;
	private GameObject adRemainTimeNum;
	
	private float temp;
	private int leftTime;
	private int leftTimeNum;

	private Vector3 adBackPosition;
	private Vector3 adSkipPosition;
	private Vector3 adSkipBackPosition; 
	private Vector3 adRemainTimePosition; 	
	private Vector3 adRemainTimeNumPosition;

	private bool isSkipOk;
	private bool isunLoading;
	private bool isAdPlay;
	private bool isAdEnd;
	// Use this for initialization
	void Start ()
	{
		if (!GData.isNoAD) {
			adscrMedia.Load (GData.ADVURL);
			adscrMedia.SetVolume (GData.AllVolume);
		} else {
			adscrMedia.SetVolume(0);
		}

		adBack = GameObject.Find ("AdBack");
		adSkip = GameObject.Find ("AdSkip");
		adSkipBack = GameObject.Find ("AdSkipBack");
		adVideo = GameObject.Find ("ADVideo");
		menuZone = GameObject.Find ("MenuZone");
		advertise = GameObject.Find ("Advertise");
		allObject = GameObject.Find ("AllObject");
		aimBundle = GameObject.Find ("AimBundle");
		loadingAim = GameObject.Find ("LoadingAim");
		cinemaVideo = GameObject.Find ("CinemaVideo");
		cinemaLight = GameObject.Find ("CinemaLight");
		adRemainTime = GameObject.Find ("AdRemainTime");
		adRemainTimeNum = GameObject.Find ("AdRemainTimeNum");

		cameraBundle = GameObject.FindWithTag ("CameraBundle");
		
		// Only z is changed, so each saved position keeps its authored x and y for the later
		// reveal.
		adBackPosition = adBack.transform.localPosition;
		adBackPosition.z = 20;
		adBack.transform.localPosition = adBackPosition;

		adSkipBackPosition = adSkipBack.transform.localPosition;
		adSkipBackPosition.z = 20;
		adSkipBack.transform.localPosition = adSkipBackPosition;

		adSkipPosition = adSkip.transform.localPosition;
		adSkipPosition.z = 20;
		adSkip.transform.localPosition = adSkipPosition;

		adRemainTimePosition = adRemainTime.transform.localPosition;
		adRemainTimePosition.z = 20;
		adRemainTime.transform.localPosition = adRemainTimePosition;

		adRemainTimeNumPosition = adRemainTimeNum.transform.localPosition;
		adRemainTimeNumPosition.z = 20;
		adRemainTimeNum.transform.localPosition = adRemainTimeNumPosition;
		
		isSkipOk = true;
		isunLoading = true;
		isAdPlay = false;
		isAdEnd = false;

		adRemainTime.GetComponent<TextMesh> ().text = " ";
		adRemainTimeNum.GetComponent<TextMesh> ().text = " ";

		// The no-ad path marks the ad as ended so OnTriggerExit leaves the skip widgets alone.
		// Unlike ADEnd, it does not send Mplay.
		if (GData.isNoAD) {

			isunLoading = false;
			isAdEnd = true;
			
			adRemainTime.GetComponent<TextMesh> ().text = " ";
			adRemainTimeNum.GetComponent<TextMesh> ().text = " ";
			menuZone.SendMessage ("ADEnd");
			adscrMedia.UnLoad ();
			advertise.transform.localPosition = new Vector3(0f, 0f, 25f);
			cinemaVideo.transform.localScale = new Vector3(12.4f, 7.0f, 0.01f);
			aimBundle.BroadcastMessage ("CusorHide");
			cinemaLight.SendMessage ("TurnOffLight");
			Destroy (adRemainTime);		
			Destroy (adRemainTimeNum);
			Destroy (adSkip);
			Destroy (adSkipBack);
			Destroy (adBack);

		}
	}
	// Update is called once per frame
	void Update ()
	{
		// A position above 500 ms means the ad is really playing; moving the backdrop to z 0 and
		// the labels to -0.01 reveals them once.
		if (isunLoading && adscrMedia.GetSeekPosition () > 500) {
			adVideo.transform.localScale = new Vector3(12.0f, 6.75f, 0.001f);
			adBackPosition.z = 0;
			adBack.transform.localPosition = adBackPosition;

			adRemainTimePosition.z = -0.01f;
			adRemainTime.transform.localPosition = adRemainTimePosition;
			adRemainTimeNumPosition.z = -0.01f;
			adRemainTimeNum.transform.localPosition = adRemainTimeNumPosition;

			loadingAim.SendMessage ("LoadingHide"); 
			isunLoading = false;
			isAdPlay = true;
		}

		if (isAdPlay) {
			// Milliseconds are truncated to whole seconds, so 4,999 ms left shows as 4.
			leftTime = adscrMedia.GetDuration () - adscrMedia.GetSeekPosition ();
			leftTimeNum = leftTime / 1000;
			
			adRemainTime.GetComponent<TextMesh>().text = GData.MyLanguagePack [18];
			adRemainTimeNum.GetComponent<TextMesh> ().text = leftTimeNum.ToString ();
		}
		
		// Clearing isAdPlay after ADEnd makes this run once and stops Update from writing to the
		// destroyed TextMesh objects.
		if (leftTime < 500 && adscrMedia.GetSeekPosition () > 500 && isAdPlay) { 
			ADEnd ();
			isAdPlay = false;
		}

		// isSkipOk stays true until the 5 s mark; once it turns false, the skip backdrop sits at z
		// -1 and the cursor hover swap is active.
		if (isSkipOk == true && adscrMedia.GetSeekPosition () > 5000) { 
			adSkipBackPosition.z = -1;
			adSkipBack.transform.localPosition = adSkipBackPosition;
			aimBundle.BroadcastMessage ("CusorUnHide");
			isSkipOk = false;
		}

	}
	/// <summary>
	/// Besides hiding the ad, this starts the main playback through CameraBundle and destroys every
	/// ad widget, including LoadingAim.
	/// </summary>
	void ADEnd ()
	{
		isAdEnd = true;

		adRemainTime.GetComponent<TextMesh> ().text = " ";
		adRemainTimeNum.GetComponent<TextMesh> ().text = " ";

		menuZone.SendMessage ("ADEnd");
		adscrMedia.UnLoad ();
		cameraBundle.SendMessage("Mplay");
		advertise.transform.localPosition = new Vector3(0f, 0f, 25f);
		cinemaVideo.transform.localScale = new Vector3(12.4f, 7.0f, 0.01f);
		cinemaLight.SendMessage ("TurnOffLight");		
		aimBundle.BroadcastMessage ("CusorHide");

		Destroy (adRemainTime);	
		Destroy (adRemainTimeNum);
		Destroy (loadingAim);
		Destroy (adSkip);
		Destroy (adSkipBack);
		Destroy (adBack);
	}

	/// <summary>
	/// While the cursor hovers, the backdrop is pushed back to z 20 and the skip widget is brought
	/// forward to -0.01.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.tag == "Cursor") {

			if(isSkipOk == false)
			{
				adSkipBackPosition.z = 20;
				adSkipBack.transform.localPosition = adSkipBackPosition; 

				adSkipPosition.z = -0.01f;
				adSkip.transform.localPosition = adSkipPosition;  
			}
		}
	}
	
	void OnTriggerExit (Collider other) {
		
		if (other.gameObject.tag == "Cursor") {
			
			// The isAdEnd check keeps an exit after the ad finishes from moving the skip widgets
			// that ADEnd destroyed.
			if(isSkipOk == false && isAdEnd == false)
			{
				adSkipBackPosition.z = -1;
				adSkipBack.transform.localPosition = adSkipBackPosition;
				
				adSkipPosition.z = 20;
				adSkip.transform.localPosition = adSkipPosition;  
			}
			
			
		}
	}
}
