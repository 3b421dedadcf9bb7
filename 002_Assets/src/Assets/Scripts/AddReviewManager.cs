/*
 * Drives the panel where a user writes or edits a content review or a reply. InitializeReviewPanel
 * fills the panel, the star slider snaps to half-star steps, and Confirm posts the text (plus the
 * star for reviews) as a form to a server script. Each request goes through the shared WWWHelper
 * singleton: the action polls until the helper's isUsingHelper flag is false, then sends, marks
 * the helper busy and waits for its OnHttpRequest callback. reviewReplyCode, set on init and reset
 * to -1 on back, picks the request and the messages. Panel switches disable every box collider of
 * the panel being left, record the new panel in CurrentPanelDistinguisher and re-enable the
 * target's colliders after one second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using System.Collections;
using LitJson;

public class AddReviewManager : MonoBehaviour {

	public FadeInOut fadeInOut;
	public GameObject contentsDetailPanel;
	public GameObject addReviewPanel;
	public GameObject keyboardPanel_public;
	public GameObject upperCursorOnOffButton;

	public Text addReviewText;
	public InputField addReview_InputField;
	public Text characterLenghText;
	public GameObject star_Text;
	public Slider star_Slider;
	public Text text_confirm;

	/// <summary>
	/// Also -1 when no mode is set, as after Start or Back. With -1, Confirm sends no request.
	/// </summary>
	public int reviewReplyCode; // 0: review add, 1: review edit, 2: reply add, 3: reply edit
	/// <summary>
	/// Sent as contents_id in every request. This class never assigns it, so the caller must set it
	/// before Confirm.
	/// </summary>
	public string contents_id;
	/// <summary>
	/// Rating as the text form posted to the server ("0.5" to "5"). It is set only by the slider
	/// snapping, the VR digit handler and InitializeReviewPanel.
	/// </summary>
	private string star;
	/// <summary>
	/// Re-entry guard for OnValueChangedStar_Slider, whose own writes to star_Slider.value can
	/// raise the slider's change event again.
	/// </summary>
	private bool isSnappingStarSlider;
	
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public ObjectMovementCtrl objectMovementCtrl;
	public ModeChange modeChange;
	public AlertMessageCtrl alertMessageCtrl;
	public LoadingImgCtrl loadingImgCtrl;
	public SoundCtrl soundCtrl;
	
	public AddItemReview addItemReview;

	//웹서버
	public WWWHelper helper;

	/// <summary>
	/// Used only by the Back button. The other fades pass the same 0.001f as a literal.
	/// </summary>
	private float fadeSpeed = 0.001f;
	
	// Use this for initialization
	void Start () {
		LanguageSet();
		reviewReplyCode = -1;
	}
	
	/// <summary>
	/// Call this before showing the panel to set the mode and labels. The review text is prefilled
	/// for edits. When the slider is shown, the rating starts at full, i.e. 1f and "5". When it is
	/// hidden, star keeps its previous value, which reply requests do not send anyway.
	/// </summary>
	public void InitializeReviewPanel(int _reviewReplyCode, string _addReviewText, bool _star_Text, bool _star_Slider, string _text_confirm, string _review)
	{
		this.reviewReplyCode = _reviewReplyCode;
		addReviewText.text = _addReviewText;
		star_Text.SetActive(_star_Text);
		star_Slider.gameObject.SetActive(_star_Slider);
		text_confirm.text = _text_confirm;
		
		if(_star_Slider)
		{
			star_Slider.value = 1f;
			star = "5";
		}
		
		addReview_InputField.text = _review;
	}

	/// <summary>
	/// Resets only the text and the slider. Setting the value to 1f can trigger the snapping
	/// handler, which then maps it to "5".
	/// </summary>
	public void ClearInputFields()
	{
		addReview_InputField.text = string.Empty;
		star_Slider.value = 1f;
	}
	
	/// <summary>
	/// Colliders of the review panel go off before the fade starts, so it takes no more clicks
	/// while fading. The previous panel becomes current again, and its colliders come back one
	/// second later via the coroutine.
	/// </summary>
	public void OnClickBackButton()
	{
		soundCtrl.ClickPlay();
		
		reviewReplyCode = -1;
		
		DisableBoxCollider2D(addReviewPanel);
		
		fadeInOut.FadeOut(addReviewPanel, fadeSpeed);
		
		GameObject goCurPanel = currentPanelDistinguisher.previousPanel;
		currentPanelDistinguisher.CurrentPanelIs(goCurPanel);
		
		StartCoroutine(EnableBoxCollider2D(goCurPanel));
		
		addReviewText.text = string.Empty;
		text_confirm.text = string.Empty;
		
		ClearInputFields();
	}
	
	/// <summary>
	/// Shows the current length against 100. This handler only displays the count and enforces no
	/// limit.
	/// </summary>
	public void OnValueChangedAddReview_InputField()
	{
		characterLenghText.text = addReview_InputField.text.Length.ToString() + " / 100자";
	}

	/// <summary>
	/// Only in VR mode does the click open the on-screen keyboard. Outside VR only the click sound
	/// plays.
	/// </summary>
	public void OnClickAddReviewInputField()
	{
		soundCtrl.ClickPlay();

		if(modeChange.curState.Equals("VR"))
		{
			DisableBoxCollider2D(addReviewPanel);
			
			fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
			
			currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
			
			// Points the VR keyboard at this field, so its key presses edit the review text.
			keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = addReview_InputField;
			
			StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
			
			// Turns off the upper cursor toggle while the keyboard is open.
			upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
		}
	}
	
	/// <summary>
	/// Rounds the slider value up to the next of ten fixed stops and sets the matching half-star
	/// rating. Example: 0.3 lies in [0.293, 0.416), so the slider moves to 0.416 and star becomes
	/// "2".
	/// </summary>
	public void OnValueChangedStar_Slider()
	{
		if(isSnappingStarSlider)
		{
			return;
		}
		// Set before any write to star_Slider.value, so a nested change event raised by the writes
		// below returns at once and is not processed again.
		isSnappingStarSlider = true;

		soundCtrl.ClickPlay();

		float sliderAmount = star_Slider.value;
		
		// Each stop sits at the upper end of its own range, so snapping to it lands in the same
		// branch again if reprocessed. A value below 0 or above 1 matches no branch, and star
		// stays unchanged.
		if(sliderAmount >= 0 && sliderAmount < 0.084f)
		{
			star_Slider.value = 0.084f;
			star = "0.5";
		}
		else if(sliderAmount >= 0.084 && sliderAmount < 0.206f)
		{
			star_Slider.value = 0.206f;
			star = "1";
		}
		else if(sliderAmount >= 0.206f && sliderAmount < 0.293f)
		{
			star_Slider.value = 0.293f;
			star = "1.5";
		}
		else if(sliderAmount >= 0.293f && sliderAmount < 0.416f)
		{
			star_Slider.value = 0.416f;
			star = "2";
		}
		else if(sliderAmount >= 0.416f && sliderAmount < 0.5f)
		{
			star_Slider.value = 0.5f;
			star = "2.5";
		}
		else if(sliderAmount >= 0.5f && sliderAmount < 0.625f)
		{
			star_Slider.value = 0.625f;
			star = "3";
		}
		else if(sliderAmount >= 0.625f && sliderAmount < 0.708f)
		{
			star_Slider.value = 0.708f;
			star = "3.5";
		}
		else if(sliderAmount >= 0.708f && sliderAmount < 0.834f)
		{
			star_Slider.value = 0.834f;
			star = "4";
		}
		else if(sliderAmount >= 0.834f && sliderAmount < 0.915f)
		{
			star_Slider.value = 0.915f;
			star = "4.5";
		}
		else if(sliderAmount >= 0.915f && sliderAmount <= 1f)
		{
			star_Slider.value = 1f;
			star = "5";
		}

		isSnappingStarSlider = false;
	}

	/// <summary>
	/// VR input path that takes a digit and sets the same ten slider stops as the snapping handler:
	/// '0' gives "0.5" and '9' gives "5". Any other character changes nothing, though the click
	/// sound still plays.
	/// </summary>
	public void OnValueChangedForVRMode(char _lastInd)
	{
		soundCtrl.ClickPlay();

		switch(_lastInd)
		{
		case '0':
			star_Slider.value = 0.084f;
			star = "0.5";
			break;
		case '1':
			star_Slider.value = 0.206f;
			star = "1";
			break;
		case '2':
			star_Slider.value = 0.293f;
			star = "1.5";
			break;
		case '3':
			star_Slider.value = 0.416f;
			star = "2";
			break;
		case '4':
			star_Slider.value = 0.5f;
			star = "2.5";
			break;
		case '5':
			star_Slider.value = 0.625f;
			star = "3";
			break;
		case '6':
			star_Slider.value = 0.708f;
			star = "3.5";
			break;
		case '7':
			star_Slider.value = 0.834f;
			star = "4";
			break;
		case '8':
			star_Slider.value = 0.915f;
			star = "4.5";
			break;
		case '9':
			star_Slider.value = 1f;
			star = "5";
			break;
		}
	}

	/// <summary>
	/// Empty text stops here with a localized alert and sends nothing. Otherwise reviewReplyCode
	/// picks the request: 0 add review, 1 edit review, 2 and 3 both AddContentsReply, which tells
	/// them apart only in its success message.
	/// </summary>
	public void OnClickConfirmButton()
	{
		soundCtrl.ClickPlay();
		
		if(addReview_InputField.text.Length.Equals(0))
		{
			string strAlertMessage = string.Empty;
			
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "내용을 입력하세요.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "Input your review.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "输入您的评论。";
			}
			else
			{
				strAlertMessage = "Input your review.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			
			return;
		}
		
		switch(reviewReplyCode)
		{
		case 0:
			AddContentsReview();
			break;
		case 1:
			EditContentsReview();
			break;
		case 2:
			AddContentsReply();
			break;
		case 3:
			AddContentsReply();
			break;
		}
		
		// Runs straight after the request is queued, without waiting for the server reply. It also
		// runs when reviewReplyCode matches no case.
		addItemReview.GetReviewList_InvRpt();
	}

	/// <summary>
	/// Offline: records network_connected as false, shows an alert and returns without touching the
	/// helper. Online: starts the spinner and polls every 0.01 s until the shared helper is free.
	/// </summary>
	public void AddContentsReview()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Save.SaveBool("network_connected", false);
			
			string strAlertMessage = string.Empty;
			
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "无网络连接。\n网络连接需要进行检查。";
			}
			else
			{
				strAlertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);

			return;
		}
		
		helper = WWWHelper.Instance;
		loadingImgCtrl.RotateLoadingImg();
		InvokeRepeating("SimultaneousUse_contentsReviewAdd", 0f, 0.01f);
	}
	/// <summary>
	/// Sends only when no other request holds the helper. It then marks the helper busy and stops
	/// its own polling, so the request goes out once.
	/// </summary>
	void SimultaneousUse_contentsReviewAdd()
	{
		if(!helper.isUsingHelper)
		{
			UseWWWServer_contentsReviewAdd();
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_contentsReviewAdd");
		}
	}

	/// <summary>
	/// Builds the form fields member_id (from saved data), contents_id, star and review. The
	/// handler is subscribed before posting, and the callback ignores the request id 100.
	/// </summary>
	void UseWWWServer_contentsReviewAdd()
	{
		string uri = "https://www.contentportal.example/vrworld/contents_review_add.php";
		Dictionary<string, string> dicData = new Dictionary<string, string>();
		dicData.Add("member_id", Load.LoadString("member_id"));
		dicData.Add("contents_id", 	contents_id);
		dicData.Add("star", star);
		
		dicData.Add("review", addReview_InputField.text);
		
		Debug.Log(dicData["review"]);
		Debug.Log(addReview_InputField.text);
		
		helper.OnHttpRequest += this.OnHttpRequest_contentsReviewAdd;
		helper.post(100, uri, dicData);
	}
	/// <summary>
	/// A transport error only stops the spinner and logs, and the panel stays open. Success is
	/// recognised only by a fixed phrase in the response body. Without it, a failure alert is shown
	/// and the panel stays open for a retry.
	/// </summary>
	void OnHttpRequest_contentsReviewAdd(int id, WWW www)
	{
		if (www.error != null)
		{
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			return;
		}

		Debug.Log(www.text);
		loadingImgCtrl.CancelRotating();

		string strAlertMessage = string.Empty;
		if(!www.text.Contains("등록하였습니다"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "리뷰 등록 실패.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "Failed to send review.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "发送失败审核。";
			}
			else
			{
				strAlertMessage = "Failed to send review.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			
			return;
		}

		// On success the panel fades out, the detail panel becomes current, and its colliders
		// return after one second. The fields are then cleared for the next use.
		DisableBoxCollider2D(addReviewPanel);
		fadeInOut.FadeOut(addReviewPanel, 0.001f);

		if (Application.systemLanguage.Equals(SystemLanguage.Korean))
		{
			strAlertMessage = "리뷰가 등록되었습니다.";
		}
		else if (Application.systemLanguage.Equals(SystemLanguage.English))
		{
			strAlertMessage = "Review has been sent successfully.";
		}
		else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
		{
			strAlertMessage = "回顾已成功发送。";
		}
		else
		{
			strAlertMessage = "Review has been sent successfully.";
		}
		
		alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
		
		currentPanelDistinguisher.CurrentPanelIs(contentsDetailPanel);
		
		StartCoroutine(EnableBoxCollider2D(contentsDetailPanel));

		ClearInputFields();
	}
	
	/// <summary>
	/// Same network check and polling as AddContentsReview, but the edit script is called.
	/// </summary>
	public void EditContentsReview()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Save.SaveBool("network_connected", false);
			
			string strAlertMessage = string.Empty;
			
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "无网络连接。\n网络连接需要进行检查。";
			}
			else
			{
				strAlertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			
			return;
		}
		
		helper = WWWHelper.Instance;
		loadingImgCtrl.RotateLoadingImg();
		InvokeRepeating("SimultaneousUse_contentsReviewEdit", 0f, 0.01f);
	}
	/// <summary>
	/// Same one-shot send as SimultaneousUse_contentsReviewAdd.
	/// </summary>
	void SimultaneousUse_contentsReviewEdit()
	{
		if(!helper.isUsingHelper)
		{
			UseWWWServer_contentsReviewEdit();
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_contentsReviewEdit");
		}
	}
	
	/// <summary>
	/// Sends the same four fields as the add request, so the server finds the review by member_id
	/// and contents_id.
	/// </summary>
	void UseWWWServer_contentsReviewEdit()
	{
		string uri = "https://www.contentportal.example/vrworld/contents_review_edit.php";
		Dictionary<string, string> dicData = new Dictionary<string, string>();
		dicData.Add("member_id", Load.LoadString("member_id"));
		dicData.Add("contents_id", 	contents_id);
		dicData.Add("star", star);
		dicData.Add("review", addReview_InputField.text);
		
		helper.OnHttpRequest += this.OnHttpRequest_contentsReviewEdit;
		helper.post(100, uri, dicData);
	}
	/// <summary>
	/// Same flow as the add handler. Success is detected by a different fixed phrase in the
	/// response.
	/// </summary>
	void OnHttpRequest_contentsReviewEdit(int id, WWW www)
	{
		if (www.error != null)
		{
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			return;
		}

		Debug.Log(www.text);
		loadingImgCtrl.CancelRotating();
		
		string strAlertMessage = string.Empty;
		if(!www.text.Contains("수정하였습니다"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "리뷰 수정 실패.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "Failed to modify review.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "无法修改审查。";
			}
			else
			{
				strAlertMessage = "Failed to modify review.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			
			return;
		}

		DisableBoxCollider2D(addReviewPanel);
		fadeInOut.FadeOut(addReviewPanel, 0.001f);

		if (Application.systemLanguage.Equals(SystemLanguage.Korean))
		{
			strAlertMessage = "리뷰가 수정되었습니다.";
		}
		else if (Application.systemLanguage.Equals(SystemLanguage.English))
		{
			strAlertMessage = "Review has been modified successfully.";
		}
		else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
		{
			strAlertMessage = "评论已经成功修改。";
		}
		else
		{
			strAlertMessage = "Review has been modified successfully.";
		}
		
		alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);

		currentPanelDistinguisher.CurrentPanelIs(contentsDetailPanel);
		
		StartCoroutine(EnableBoxCollider2D(contentsDetailPanel));

		ClearInputFields();
	}

	/// <summary>
	/// Serves both reply add (code 2) and reply edit (code 3). Both go to the same reply script.
	/// </summary>
	public void AddContentsReply()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Save.SaveBool("network_connected", false);
			
			string strAlertMessage = string.Empty;
			
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "无网络连接。\n网络连接需要进行检查。";
			}
			else
			{
				strAlertMessage = "No network connected.\nNetwork connection needs to be checked.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			
			return;
		}
		
		helper = WWWHelper.Instance;
		loadingImgCtrl.RotateLoadingImg();
		InvokeRepeating("SimultaneousUse_contentsReplyAdd", 0f, 0.01f);
	}
	void SimultaneousUse_contentsReplyAdd()
	{
		if(!helper.isUsingHelper)
		{
			UseWWWServer_contentsReplyAdd();
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_contentsReplyAdd");
		}
	}

	/// <summary>
	/// Reply form carries no star field, and the text goes under the key reply instead of review.
	/// </summary>
	void UseWWWServer_contentsReplyAdd()
	{
		string uri = "https://www.contentportal.example/vrworld/contents_review_reply.php";
		Dictionary<string, string> dicData = new Dictionary<string, string>();
		dicData.Add("member_id", Load.LoadString("member_id"));
		dicData.Add("contents_id", 	contents_id);
		dicData.Add("reply", addReview_InputField.text);
		
		helper.OnHttpRequest += this.OnHttpRequest_contentsReplyAdd;
		helper.post(100, uri, dicData);
	}
	void OnHttpRequest_contentsReplyAdd(int id, WWW www)
	{
		if (www.error != null)
		{
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			return;
		}

		Debug.Log(www.text);
		loadingImgCtrl.CancelRotating();

		string strAlertMessage = string.Empty;
		// Response check is a plain substring test on the body, as in the review handlers.
		if(!www.text.Contains("달았습니다"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "답글 등록 실패.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "Failed to reply the review.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "没有回复的审查。";
			}
			else
			{
				strAlertMessage = "Failed to reply the review.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			
			return;
		}
		
		DisableBoxCollider2D(addReviewPanel);
		fadeInOut.FadeOut(addReviewPanel, 0.001f);

		// Only the success message depends on the mode. For any code other than 2 or 3,
		// strAlertMessage stays empty and no alert is shown.
		switch(reviewReplyCode)
		{
		case 2:
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "답글이 등록되었습니다.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "Reply has been sent successfully.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "回复已成功发送。";
			}
			else
			{
				strAlertMessage = "Reply has been sent successfully.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			break;
		case 3:
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				strAlertMessage = "답글이 수정되었습니다.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				strAlertMessage = "Reply has been modified successfully.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			{
				strAlertMessage = "回复已修改成功。";
			}
			else
			{
				strAlertMessage = "Reply has been modified successfully.";
			}
			
			alertMessageCtrl.ShowAlertMessage(strAlertMessage, 3f, 0.01f);
			break;
		}
		
		currentPanelDistinguisher.CurrentPanelIs(contentsDetailPanel);
		
		StartCoroutine(EnableBoxCollider2D(contentsDetailPanel));

		ClearInputFields();
	}

	/// <summary>
	/// Turns off every enabled-or-not BoxCollider under the panel's active hierarchy. For the edge
	/// colliders named Collider_L, _R, _T and _B, it zeroes the hit counters on the parent's
	/// ColliderItem, and that parent must have one.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel)
	{
		BoxCollider[] bc = _panel.GetComponentsInChildren<BoxCollider>();
		for(int i=0; i<bc.Length; i++)
		{
			bc[i].enabled = false;
			
			string tag = bc[i].name;
			if(tag.Equals("Collider_L") || tag.Equals("Collider_R") || tag.Equals("Collider_T") || tag.Equals("Collider_B"))
			{
				bc[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bc[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
		}
	}

	/// <summary>
	/// Runs one second after the call, then restores interaction on the panel. In a first pass it
	/// enables at most two colliders named EnableCollider_V or EnableCollider_H and stops at the
	/// second.
	/// </summary>
	IEnumerator EnableBoxCollider2D(GameObject _panel)
	{
		yield return new WaitForSeconds(1);

		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
		
		int enableColliderNum = 0;
		for(int i=0; i<bcs.Length; i++)
		{
			string tag = bcs[i].name;
			if(tag.Equals("EnableCollider_V") || tag.Equals("EnableCollider_H"))
			{
				bcs[i].enabled = true;
				enableColliderNum++;
				if(enableColliderNum.Equals(2))
				{
					break;
				}
			}
		}
		
		// Second pass: each edge collider zeroes its parent's counters and is switched off. Then
		// any collider whose own object has a ColliderItem is enabled only if both counters equal
		// 2 at that moment, e.g. H=2 with V=1 leaves it off. Every collider without its own
		// ColliderItem ends enabled, including the edge colliders and the EnableCollider ones.
		for(int i=0; i<bcs.Length; i++)
		{
			string tag = bcs[i].name;
			if(tag.Equals("Collider_L") || tag.Equals("Collider_R") || tag.Equals("Collider_T") || tag.Equals("Collider_B"))
			{
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H= 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V= 0;
				bcs[i].enabled = false;
			}
			
			if(bcs[i].GetComponent<ColliderItem>() != null)
			{
				if(!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
				{
					bcs[i].enabled = false;
				}
				else if(bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
				{
					bcs[i].enabled = true;
				}
			}
			else
			{
				bcs[i].enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Localizes the placeholder, found by the child path Text Area/Placeholder, along with the
	/// counter and the star label. Any language other than Korean or Simplified Chinese falls back
	/// to English.
	/// </summary>
	void LanguageSet()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Korean:
			addReview_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   100자 이하로 작성할 수 있습니다.";
			characterLenghText.text = "0 / 100자";
			star_Text.GetComponent<Text>().text = "별점";
			break;
		case SystemLanguage.English:
			addReview_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   Input your review with 100 characters or less.";
			characterLenghText.text = "0 / 100";
			star_Text.GetComponent<Text>().text = "Stars";
			break;
		case SystemLanguage.ChineseSimplified:
			addReview_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   输入您的评论有100个字符以内。";
			characterLenghText.text = "0 / 100";
			star_Text.GetComponent<Text>().text = "明星";
			break;
		default:
			addReview_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   Input your review with 100 characters or less.";
			characterLenghText.text = "0 / 100";
			star_Text.GetComponent<Text>().text = "Stars";
			break;
		}
	}
}
