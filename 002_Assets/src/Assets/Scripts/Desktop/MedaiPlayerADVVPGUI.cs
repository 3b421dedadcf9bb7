/*
 * Plays a pre-roll ad before the 360 sphere video and then hands control to the main scene
 * objects. Start loads GData.ADVURL, unless GData.isNoAD is set, and collapses the ad widgets to
 * zero scale. Update reveals the widgets once playback passes 500 ms, shows the seconds remaining,
 * offers skip after 5 s and calls ADEnd near the end. ADEnd sends ADEnd to AllObject and Mplay to
 * CameraBundle, restores the sphere and menus, and destroys the ad widgets. When there is no ad,
 * Start performs that teardown right away.
 */
using UnityEngine;

public class MedaiPlayerADVVPGUI : MonoBehaviour {
	public MediaPlayerCtrl adscrMedia;

	private GameObject sphere;

	private GameObject adBack;
	private GameObject adSkipBack;
	private GameObject adVideo;
	private GameObject advertise;
	private GameObject allObject;
	private GameObject outLineVVP;
	private GameObject menuBundle;
	private GameObject loadingAim;
	private GameObject skipMessage;
	private GameObject cameraBundle;

	private GameObject adRemainTime;
	private GameObject adRemainTimeNum;
	
	private float temp;
	private int leftTime;
	private int leftTimeNum;

	private Vector3 adBackScale;
	private Vector3 adSkipBackScale; 
	private Vector3 adRemainTimeScale; 	
	private Vector3 adRemainTimeNumScale;

	public static bool isSkipOk;

	private bool isunLoading;
	private bool isAdPlay;
	private bool isAdEnd;
	// Use this for initialization
	void Start ()
	{
		// Without an ad, nothing is loaded and the ad player is muted.
		if (!GData.isNoAD) {
			adscrMedia.Load (GData.ADVURL);
			adscrMedia.SetVolume (GData.AllVolume);
		} else {
			adscrMedia.SetVolume(0);
		}

		 
		sphere = GameObject.Find ("Sphere");
		adBack = GameObject.Find ("AdBack");
		adSkipBack = GameObject.Find ("AdSkipBack");
		adVideo = GameObject.Find ("ADVideo");
		advertise = GameObject.Find ("Advertise");
		allObject = GameObject.Find ("AllObject");
		outLineVVP = GameObject.Find ("OutLineVVP");
		menuBundle = GameObject.Find ("MenuBundle");
		loadingAim = GameObject.Find ("LoadingAim"); 
		skipMessage = GameObject.Find("SkipMessage");
		adRemainTime = GameObject.Find ("AdRemainTime");
		adRemainTimeNum = GameObject.Find ("AdRemainTimeNum");

		cameraBundle = GameObject.FindWithTag ("CameraBundle");
		
		// Each widget's authored scale is saved before it is collapsed to zero, because Update
		// restores exactly these values when playback begins.
		adBackScale = adBack.transform.localScale;
		adBack.transform.localScale = new Vector3 (0f, 0f, 0f);

		adSkipBackScale = adSkipBack.transform.localScale;
		adSkipBack.transform.localScale = new Vector3 (0f, 0f, 0f);

		adRemainTimeScale = adRemainTime.transform.localScale;
		adRemainTime.transform.localScale = new Vector3 (0f, 0f, 0f);

		adRemainTimeNumScale = adRemainTimeNum.transform.localScale;
		adRemainTimeNum.transform.localScale = new Vector3 (0f, 0f, 0f);

		isSkipOk = true;
		isunLoading = true;
		isAdPlay = false;
		isAdEnd = false;

		skipMessage.GetComponent<TextMesh> ().text = " ";
		adRemainTime.GetComponent<TextMesh> ().text = " ";
		adRemainTimeNum.GetComponent<TextMesh> ().text = " "; 

		menuBundle.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		outLineVVP.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);

		// This runs the same teardown as ADEnd straight away, except that Mplay is not sent to
		// CameraBundle and LoadingAim is left in place.
		if (GData.isNoAD) {
			isAdPlay = false;
			
			adRemainTime.GetComponent<TextMesh> ().text = " ";
			adRemainTimeNum.GetComponent<TextMesh> ().text = " ";
			skipMessage.GetComponent<TextMesh> ().text = " ";
			allObject.SendMessage ("ADEnd");
			adscrMedia.UnLoad ();
			sphere.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			sphere.transform.localScale = new Vector3 (30f, 30f, 30f);
			advertise.transform.localPosition = new Vector3 (0.0f, 0.0f, 25.0f);
			menuBundle.transform.localScale = new Vector3 (1.2f, 1.2f, 1.0f);
			outLineVVP.transform.localScale = new Vector3 (1.2f, 1.2f, 1.0f);
			Destroy (skipMessage);
			Destroy (adRemainTime);
			Destroy (adRemainTimeNum);
			Destroy (adSkipBack);
			Destroy (adBack);

		}
	}
	// Update is called once per frame
	void Update ()
	{
		// A seek position above 500 ms is taken as proof that the ad is really playing. Clearing
		// isunLoading makes this reveal run only once.
		if (isunLoading && adscrMedia.GetSeekPosition () > 500) {
			adVideo.transform.localScale = new Vector3 (13.3f, 7.475f, 0.001f);
			adBack.transform.localScale = adBackScale; 

			adRemainTime.transform.localScale = adRemainTimeScale; 			
			adRemainTimeNum.transform.localScale = adRemainTimeNumScale;

			adRemainTime.GetComponent<TextMesh>().text = GData.MyLanguagePack [18];

			loadingAim.SendMessage ("LoadingHide"); 
			isunLoading = false;
			isAdPlay = true;
		}

		if (isAdPlay) {
			// Both values are in milliseconds. For example, a duration of 30,000 at position
			// 17,600 leaves 12,400, which integer division shows as 12.
			leftTime = adscrMedia.GetDuration () - adscrMedia.GetSeekPosition ();
			leftTimeNum = leftTime / 1000;
			adRemainTimeNum.GetComponent<TextMesh> ().text = leftTimeNum.ToString ();
		}

		// leftTime is still 0 before the first playing frame, so the isAdPlay and position checks
		// keep the ad from ending before it starts.
		if (leftTime < 500 && adscrMedia.GetSeekPosition () > 500 && isAdPlay) { 
			ADEnd ();
		}




		// Skip is offered once, after 5000 ms, and the message comes from language pack entry 22
		// or 23 depending on Cardboard VR mode.
		if (isSkipOk == true && adscrMedia.GetSeekPosition () > 5000) { 
			
			adSkipBack.transform.localScale = adSkipBackScale; 
			isSkipOk = false;

			if(Cardboard.SDK.VRModeEnabled == true){
				skipMessage.GetComponent<TextMesh>().text = GData.MyLanguagePack[22];
			}

			else{
				skipMessage.GetComponent<TextMesh>().text = GData.MyLanguagePack[23];
			}
		} 
	}

	void ADEnd ()
	{
		// Clearing isAdPlay stops Update from writing to the TextMesh objects destroyed below.
		isAdPlay = false;
		
		adRemainTime.GetComponent<TextMesh> ().text = " ";
		adRemainTimeNum.GetComponent<TextMesh> ().text = " ";
		skipMessage.GetComponent<TextMesh> ().text = " ";

		allObject.SendMessage ("ADEnd");
		adscrMedia.UnLoad ();
		sphere.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
		sphere.transform.localScale = new Vector3 (30f, 30f, 30f);
		cameraBundle.SendMessage("Mplay");



		advertise.transform.localPosition = new Vector3 (0.0f, 0.0f, 25.0f);
		menuBundle.transform.localScale = new Vector3 (1.2f, 1.2f, 1.0f);
		outLineVVP.transform.localScale = new Vector3 (1.2f, 1.2f, 1.0f);
		Destroy (skipMessage);
		Destroy (adRemainTime);
		Destroy (adRemainTimeNum);
		Destroy(loadingAim);
		Destroy (adSkipBack);
		Destroy (adBack);
	}

}
