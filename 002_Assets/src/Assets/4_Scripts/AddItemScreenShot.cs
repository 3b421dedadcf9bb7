/*
 * Builds a vertical list of screenshot images from a '$'-separated string of URLs and downloads
 * each image into its entry. InitializeScreenShotList_InvRpt is polled until screenShotStr is
 * filled in. It then splits the string and adds one entry per URL in a single pass, and each entry
 * starts its own download coroutine. posY, itemNum and the bundle object hold the layout state,
 * which DestroyItem or the next rebuild resets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;

public class AddItemScreenShot : MonoBehaviour {

	//Item
	public GameObject itemObject;
	public GameObject itemObjectBundle;
	private GameObject itemObject_prv;
	private GameObject itemObjectBundle_prv;
	private RectTransform itemObjectRect;
	private bool firstAddedItem = true;

	public RectTransform scrollPanel;
	public float posY;
	public float padd_y;
	public int itemNum;
	/// <summary>
	/// True once every URL has an entry; it does not track whether the downloads have finished.
	/// </summary>
	public bool isLoaded;

	/// <summary>
	/// URLs joined with '$'; an empty value means the list is not yet available.
	/// </summary>
	public string screenShotStr;
	string[] screenShots;

	public GameObject screenShotPanel;
	public GameObject screenShot_alertMessage;
	public FadeInOut fadeInOut;

	public LoadingImgCtrl loadingImgCtrl;
	public SoundCtrl soundCtrl;

	/// <summary>
	/// Repeats until screenShotStr is non-empty, then cancels its own repeat so the list is built
	/// once per fill. On each pass the alert text is localized and hidden.
	/// </summary>
	public void InitializeScreenShotList_InvRpt(){
		if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
			screenShot_alertMessage.GetComponent<Text>().text = "등록된 스크린샷이 없습니다.";
			
		} else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
			screenShot_alertMessage.GetComponent<Text>().text = "No screenshot";
			
		} else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)) {
			screenShot_alertMessage.GetComponent<Text>().text = "没有截图";
			
		} else {
			screenShot_alertMessage.GetComponent<Text>().text = "No screenshot";
		}
		
		screenShot_alertMessage.SetActive(false);
		
		if( !screenShotStr.Equals( string.Empty ) ){
			CancelInvoke( "InitializeScreenShotList_InvRpt" );
			Debug.Log("screen shot list has been initialized.");

			loadingImgCtrl.RotateLoadingImg();

			char splitPivot = '$';
			screenShots = screenShotStr.Split( splitPivot );
			
			if( screenShots.Length.Equals( 0 ) ){
				screenShot_alertMessage.SetActive(true);
				loadingImgCtrl.CancelRotating();
			}else{
				AddItemFunction();
			}

		}
	}

	/// <summary>
	/// Public reset; unlike the reset inside AddItemFunction, it also clears isLoaded.
	/// </summary>
	public void DestroyItem(){
		if( itemObjectBundle_prv != null ){
			firstAddedItem = true;
			isLoaded = false;
			DestroyObject( itemObjectBundle_prv );
			itemNum = 0;
			posY = 0f;
			itemObjectRect.localPosition = Vector3.zero;
			scrollPanel.sizeDelta = Vector2.zero;
		}
	}

	private void AddItemFunction(){

		// A rebuild always starts from an empty list, so calling this again replaces the entries
		// instead of appending to them.
		if( itemObjectBundle_prv != null ){
			firstAddedItem = true;
			DestroyObject( itemObjectBundle_prv );
			itemNum = 0;
			posY = 0f;
			scrollPanel.sizeDelta = Vector2.zero;
		}

		for( int i = 0; i < screenShots.Length; i ++ ){
			AddItem();
		}
	}

	private void AddItem(){

		if( firstAddedItem ){
			itemObjectBundle_prv = Instantiate( itemObjectBundle ) as GameObject;
			itemObjectBundle_prv.transform.SetParent( this.transform );
			itemObjectBundle_prv.GetComponent<Transform>().localScale = Vector3.one;
			itemObjectBundle_prv.transform.localPosition = new Vector3( 0, 0, 0 );
			itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;
			scrollPanel.localPosition = Vector3.zero;
			firstAddedItem = false;
		}
		
		itemObject_prv = Instantiate( itemObject ) as GameObject;
		itemObject_prv.transform.SetParent( itemObjectBundle_prv.transform );

		itemObjectRect = itemObject_prv.GetComponent<RectTransform>();
		itemObjectRect.localPosition = new Vector3( 0, -posY, 0 );
		// Each entry spans this object's width and is 0.5625 (9/16) of the grandparent rect's
		// width tall, so an 800-wide panel gives 450-high images.
		itemObjectRect.GetComponent<RectTransform>().sizeDelta = new Vector2( this.GetComponent<RectTransform>().rect.width, itemObject_prv.transform.parent.parent.GetComponent<RectTransform>().rect.width * 0.5625f );
		itemObjectRect.GetComponent<RectTransform>().localScale = Vector3.one;
		itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;

		// Downloads run at the same time. itemNum is passed by value, so each coroutine keeps its
		// own index while the loop keeps counting.
		StartCoroutine( GetScreenShot( itemNum, itemObject_prv ) );

		posY = posY + itemObjectRect.rect.height + padd_y;
		itemNum++;
		itemObject_prv.name = "ScreenShot" + itemNum.ToString();

		// Sized like the purchase list: one extra padd_y while entries remain, and one gap less
		// after the last.
		if( itemNum < screenShots.Length ){
			scrollPanel.sizeDelta = new Vector2( 0, posY + padd_y );
		}else{
			scrollPanel.sizeDelta = new Vector2( 0, posY - padd_y );
			isLoaded = true;
		}
	}
	
	private IEnumerator GetScreenShot( int i, GameObject _itemObj ){
		// Yielding the WWW suspends the coroutine until the download ends; its texture is then
		// assigned to the entry's RawImage.
		WWW screenShotsWWW = new WWW( screenShots[i]);
		yield return screenShotsWWW;
		
		_itemObj.GetComponent<RawImage>().texture = screenShotsWWW.texture;
		
		// itemNum is read when the coroutine resumes, not when it started.
		if( itemNum >= screenShots.Length ){
			loadingImgCtrl.CancelRotating();
		}
	}

	/// <summary>
	/// Localizes the alert text, with a trailing period, through a switch on the system language.
	/// </summary>
	private void LanguageSet() {
		switch (Application.systemLanguage) {
		case SystemLanguage.Korean:
			screenShot_alertMessage.GetComponent<Text>().text = "등록된 스크린샷이 없습니다.";
			break;
		case SystemLanguage.English:
			screenShot_alertMessage.GetComponent<Text>().text = "No screenshot.";
			break;
		case SystemLanguage.ChineseSimplified:
			screenShot_alertMessage.GetComponent<Text>().text = "没有截图。";
			break;
		default:
			screenShot_alertMessage.GetComponent<Text>().text = "No screenshot.";
			break;
		}
	}
}
