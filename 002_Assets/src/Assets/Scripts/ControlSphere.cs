/*
 * Runs a carousel of three spheres. nowSphere lists sphere indexes by slot (left, middle, right),
 * nowImage gives the photo index shown on each sphere, and middleImage is the photo in the middle
 * slot. MoveRight and MoveLeft carry one sphere from one end to the other, shift its photo by
 * three and reposition all spheres through MoveSphere. They then hand the sphere and photo to
 * GalleryImage through its static fields before sending LoadImg. GPlay and GPause switch automatic
 * advance in Update on and off.
 */
using UnityEngine;

public class ControlSphere : MonoBehaviour
{
	private int i;

	private int temp;

	private int[] nowSphere;

	private int[] nowImage;

	private int middleImage;

	private GameObject gPause;

	private GameObject gRewind;

	private GameObject gFoward;

	private GameObject allGallery;

	private GameObject nowGallery;

	private GameObject galleryName;

	private GameObject galleryImage;

	private int playTimeNum;
	private bool isGalleryPlay;
	private float playTime;

	// Use this for initialization
	void Start ()
	{
		gPause = GameObject.Find ("GPause");
		gRewind = GameObject.Find ("GRewind");
		gFoward = GameObject.Find ("GFoward");

		allGallery = GameObject.Find ("AllGallery");
		nowGallery = GameObject.Find ("NowGallery");

		galleryName = GameObject.Find ("GalleryName");

		galleryImage = GameObject.Find ("GalleryImage");
		galleryImage.SendMessage ("FirstLoadImg");

		nowImage = new int[3];
		nowSphere = new int[3];

		for (i = 0; i < 3; i++) {
			nowImage [i] = i - 1;
			nowSphere [i] = i;
		}

		playTime = 0;
		isGalleryPlay = false;

		if (GData.PhotoCount == 1) {
			Destroy (gRewind);
			Destroy (gFoward);
		} 

		galleryName.GetComponent<TextMesh> ().text = GData.GLYName [middleImage];
		nowGallery.GetComponent<TextMesh> ().text = (middleImage + 1).ToString();
		allGallery.GetComponent<TextMesh> ().text = GData.PhotoCount.ToString();

	}
	
	// Update is called once per frame
	void Update ()
	{

		if (isGalleryPlay) {
			playTimeNum = (int)playTime;
			playTime += Time.deltaTime;
			// While playing, advances one photo every GData.GalleryPlayTerm seconds.
			if (playTime > GData.GalleryPlayTerm) {
				playTime = 0;
				MoveRight ();
			}
		}

	}

	void MoveRight ()
	{
		//位置の更新
		temp = nowSphere [0];
		nowSphere [0] = nowSphere [1];
		nowSphere [1] = nowSphere [2];
		nowSphere [2] = temp;

		// The recycled sphere jumps past the two others and is wrapped into 0..PhotoCount-1. With
		// PhotoCount 5 and photos {-1,0,1}, sphere 0 gets 2 while the middle becomes photo 1.
		// Using a loop rather than a single subtraction also covers PhotoCount 2.
		nowImage [temp] += 3;
		middleImage++;

		if (middleImage >= GData.PhotoCount) {
			middleImage -= GData.PhotoCount;
		} 

		while (nowImage [temp] >= GData.PhotoCount) {
			nowImage [temp] -= GData.PhotoCount;
		} 

		MoveSphere ();
	
		// These are set before LoadImg is sent, so they hold this move's sphere and photo when
		// that message is received.
		GalleryImage.targetSphere = temp;
		GalleryImage.targetImage = nowImage [temp];

		galleryImage.SendMessage ("LoadImg");
	}

	void MoveLeft ()
	{
	
		temp = nowSphere [2];
		nowSphere [2] = nowSphere [1];
		nowSphere [1] = nowSphere [0];
		nowSphere [0] = temp;
	
		nowImage [temp] -= 3;
		middleImage--;
		if (middleImage < 0) {
			middleImage += GData.PhotoCount;
		}
		while (nowImage [temp] < 0) {
			nowImage [temp] += GData.PhotoCount;
		} 

		MoveSphere ();

		GalleryImage.targetSphere = temp;
		GalleryImage.targetImage = nowImage [temp];

		galleryImage.SendMessage ("LoadImg");

	}

	void MoveSphere ()
	{

		//球体を配置位置に動かし、テキストを変更
		GalleryImage.GallerySphere [nowSphere [0]].transform.localPosition = new Vector3 (-35f, 0, 0);

		GalleryImage.GallerySphere [nowSphere [1]].transform.localPosition = new Vector3 (0f, 0, 0);

		GalleryImage.GallerySphere [nowSphere [2]].transform.localPosition = new Vector3 (35f, 0, 0);

		galleryName.GetComponent<TextMesh> ().text =  GData.GLYName[middleImage];
		nowGallery.GetComponent<TextMesh> ().text = (middleImage + 1).ToString();
	}

	void GPlay ()
	{
		isGalleryPlay = true;

	}

	void GPause ()
	{
		isGalleryPlay = false;
	}
}
