/*
 * Plays a pre-roll ad for the VideoPlane player and then starts the main video. The ad widgets
 * start parked at local z 20; Update brings them forward after 500 ms, updates the countdown and,
 * after 5 s, places the skip backdrop at z -1.1 and unhides the aim cursor. ADEnd hides the
 * cursor, sends ADEnd to OutLineTM and Mplay to CameraBundle, moves Advertise to z 30, resizes
 * VideoPlane and destroys the ad widgets. While skip is available, the cursor triggers switch
 * between the skip backdrop and the skip widget.
 */
using UnityEngine;

public class MediaPlayerADTMGUI : MonoBehaviour {

	public MediaPlayerCtrl adscrMedia;
	
	private GameObject adBack;
	private GameObject adSkip;
	private GameObject adSkipBack;
	private GameObject aDVideo;
	private GameObject outLineTM;
	private GameObject advertise;
	private GameObject allObject;
	private GameObject aimBundle;
	private GameObject videoPlane;
	private GameObject loadingAim;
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
		aDVideo = GameObject.Find ("ADVideo");
		outLineTM = GameObject.Find ("OutLineTM");
		advertise = GameObject.Find ("Advertise");
		allObject = GameObject.Find ("AllObject");
		aimBundle = GameObject.Find ("AimBundle");
		videoPlane = GameObject.Find ("VideoPlane");
		loadingAim = GameObject.Find ("LoadingAim");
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

		// The no-ad path runs the ADEnd steps at once, including Mplay. isAdEnd is set so that
		// OnTriggerExit does not restore the skip widgets.
		if (GData.isNoAD) {
			
			isunLoading = false;
			isAdPlay = false;
			isAdEnd = true;
			
			adRemainTime.GetComponent<TextMesh> ().text = " ";
			adRemainTimeNum.GetComponent<TextMesh> ().text = " ";
			aimBundle.BroadcastMessage ("CusorHide");
			outLineTM.SendMessage ("ADEnd");
			adscrMedia.UnLoad ();
			cameraBundle.SendMessage ("Mplay");
			advertise.transform.localPosition = new Vector3(0f, 0f, 30f);
			videoPlane.transform.localScale =  new Vector3(16f, 9.5f, 0.01f);
			Destroy (adRemainTime);		
			Destroy (adRemainTimeNum);
			Destroy (adSkip);
			Destroy (adSkipBack);

		}
	}
	// Update is called once per frame
	void Update ()
	{
		// A position above 500 ms means the ad is really playing. This reveal runs once and sets
		// the remaining-time label from language pack entry 18.
		if (isunLoading && adscrMedia.GetSeekPosition () > 500) {
			aDVideo.transform.localScale = new Vector3(12.0f, 6.75f, 0.01f);
			adBackPosition.z = 0;
			adBack.transform.localPosition = adBackPosition;
			
			adRemainTimePosition.z = -0.01f;
			adRemainTime.transform.localPosition = adRemainTimePosition;
			adRemainTimeNumPosition.z = -0.01f;
			adRemainTimeNum.transform.localPosition = adRemainTimeNumPosition;

			loadingAim.SendMessage ("LoadingHide"); 
			isunLoading = false;
			isAdPlay = true;
			adRemainTime.GetComponent<TextMesh>().text = GData.MyLanguagePack [18];
		}
		
		if (isAdPlay) {
			// The value is in milliseconds; integer division turns 12,400 into 12 seconds.
			leftTime = adscrMedia.GetDuration () - adscrMedia.GetSeekPosition ();
			leftTimeNum = leftTime / 1000;

			adRemainTimeNum.GetComponent<TextMesh> ().text = leftTimeNum.ToString ();
		}
		
		// leftTime starts at 0, so isAdPlay and the position check stop the ad from ending early.
		// Clearing isAdPlay afterwards makes this run once.
		if (leftTime < 500 && adscrMedia.GetSeekPosition () > 500 && isAdPlay) { 
			ADEnd ();
			isAdPlay = false;
		}
		
		// The skip backdrop appears only once, after 5000 ms; from then on isSkipOk stays false
		// and the hover swap below is active.
		if (isSkipOk == true && adscrMedia.GetSeekPosition () > 5000) { 
			adSkipBackPosition.z = -1.1f;
			adSkipBack.transform.localPosition = adSkipBackPosition;
			aimBundle.BroadcastMessage ("CusorUnHide");
			isSkipOk = false;
		} 
		
	}
	
	/// <summary>
	/// The ad player is unloaded before Mplay is sent, and the destroyed widgets do not include
	/// AdBack.
	/// </summary>
	void ADEnd ()
	{
		isAdEnd = true;

		adRemainTime.GetComponent<TextMesh> ().text = " ";
		adRemainTimeNum.GetComponent<TextMesh> ().text = " ";
		
		aimBundle.BroadcastMessage ("CusorHide");
		outLineTM.SendMessage ("ADEnd");
		adscrMedia.UnLoad ();
		cameraBundle.SendMessage ("Mplay");
		advertise.transform.localPosition = new Vector3(0f, 0f, 30f);
		videoPlane.transform.localScale =  new Vector3(16, 9.5f, 0.01f);

		Destroy (adRemainTime);		
		Destroy (adRemainTimeNum);
		Destroy (loadingAim);
		Destroy (adSkip);
		Destroy (adSkipBack);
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
			
			// Checking isAdEnd keeps an exit after the ad finishes from moving the skip widgets
			// that ADEnd destroyed.
			if(isSkipOk == false && isAdEnd == false)
			{
				adSkipBackPosition.z = -1.1f;
				adSkipBack.transform.localPosition = adSkipBackPosition;
				
				adSkipPosition.z = 20;
				adSkip.transform.localPosition = adSkipPosition;  
			}
			
			
		}
	}
}
