/*
 * Loads the signed-in member's questions and answers from a web service and shows them as a paged
 * scroll list. GetQnAList checks reachability and polls until the shared WWWHelper is free;
 * UseWWWServer_qna then posts member_id, and the callback parses a JSON array into json_qna. An
 * empty array produces an alert; otherwise InitializeQnAList clears the old list and, after a
 * delay, AddItemFunction adds up to ten rows. Entering a trigger tagged "MoreItem" loads the next
 * page while invokeCheck allows it. AddItem sizes each row from the preferred height of its
 * question and answer text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using UnityEngine.EventSystems;


public class AddItemQnAList : MonoBehaviour {

	public GameObject itemObject;
	public GameObject itemObjectBundle;
	GameObject itemObject_prv;
	/// <summary>
	/// Container for all rows of the current list; destroying it clears the list.
	/// </summary>
	GameObject itemObjectBundle_prv;
	RectTransform itemObjectRect;
	public RectTransform scrollPanel;
	public float posY;
	public float padd_y;
	public int itemNum;

	JsonData json_qna;
	/// <summary>
	/// Number of entries in the reply, which bounds the paging.
	/// </summary>
	int jsonCount_qna;

	public FadeInOut fadeInOut;
	public LoadingImgCtrl loadingImgCtrl;
	public AlertMessageCtrl alertMessageCtrl;

	public WWWHelper helper;


	bool firstAddedItem = true;
	/// <summary>
	/// True while another page may still be loaded; the trigger consumes it so one entry into the
	/// trigger loads one page.
	/// </summary>
	public bool invokeCheck;

	public void GetQnAList(){
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Save.SaveBool("network_connected", false);
			string msg = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Korean)
				msg = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			else if (Application.systemLanguage == SystemLanguage.English)
				msg = "No network connected.\nNetwork connection needs to be checked.";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
				msg = "无网络连接。\n网络连接需要进行检查。";
			else
				msg = "No network connected.\nNetwork connection needs to be checked.";

			alertMessageCtrl.ShowAlertMessage(msg, 3f, 0.01f);
			return;
		}
		helper = WWWHelper.Instance;

		loadingImgCtrl.RotateLoadingImg ();
		// Polls every 0.001 s until no other caller holds the shared helper.
		InvokeRepeating ("SimultaneousUse_qna", 0f, 0.001f);
	}

	void SimultaneousUse_qna(){
		if (!helper.isUsingHelper) {
			UseWWWServer_qna ();
			helper.isUsingHelper = true;
			CancelInvoke ("SimultaneousUse_qna");
		} 
	}

	void UseWWWServer_qna(){
		//WWW server
		string url = "https://www.service.example/vrworld/qna_list.php";
		Dictionary<string, string> post = new Dictionary<string, string>();
		// The member id stored under "member_id" selects whose questions the server returns.
		post.Add ("member_id", Load.LoadString ("member_id"));

		helper.OnHttpRequest += OnHttpRequest_qna;
		helper.post(100, url, post);
	}

	void OnHttpRequest_qna(int id, WWW www){
		if(www.error != null) {
			loadingImgCtrl.CancelRotating ();

			Debug.Log("[Error] " + www.error);
			return;
		}
		Debug.Log(www.text);

		// Each entry is read later through its "question", "writer", "createtime" and "answer"
		// fields.
		json_qna =  JsonMapper.ToObject(www.text);
		jsonCount_qna = json_qna.Count;

		helper.isUsingHelper = false;

		// With no entries, a localized alert is shown, the spinner stops and no list is built.
		if (jsonCount_qna.Equals (0)) {
			string msg = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Korean)
				msg = "질문한 내역이 없습니다.";
			else if (Application.systemLanguage == SystemLanguage.English)
				msg = "No question";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
				msg = "毫无疑问";
			else
				msg = "No question";
			
			alertMessageCtrl.ShowAlertMessage(msg, 3f, 0.01f);
			loadingImgCtrl.CancelRotating ();
			return;
		}

		InitializeQnAList ();
	}

	public void InitializeQnAList(){
		DestroyItem ();
		// Rows are added half a second after the old bundle is destroyed.
		Invoke ("AddItemFunction", 0.5f);
	}

	void DestroyItem(){
		if (itemObjectBundle_prv != null) {
			firstAddedItem = true;
			DestroyObject (itemObjectBundle_prv);
			itemNum = 0;
			posY = 0;
			scrollPanel.sizeDelta = Vector2.zero;
		}
	}

	void AddItemFunction(){
		// Pages of ten: with 25 entries the calls add 10, 10 and then the remaining 5. Only a full
		// page sets invokeCheck, so the last partial page ends the loading.
		if (itemNum > jsonCount_qna - 10) {
			int x = jsonCount_qna - itemNum;
			for (int i = 0; i < x; i++) {
				AddItem ();
			}
		} else {
			for (int i = 0; i < 10; i++) {
				AddItem ();
			}
			invokeCheck = true;
		}
		loadingImgCtrl.CancelRotating ();
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("MoreItem") && invokeCheck == true) {
			// The next page is queued with the same 0.5 s delay, and clearing the flag keeps
			// repeated trigger entries from queuing more pages.
			Invoke ("AddItemFunction", 0.5f);
			invokeCheck = false;
		}
	}

	void AddItem(){

		if (firstAddedItem) {
			itemObjectBundle_prv = (GameObject)Instantiate (itemObjectBundle);
			itemObjectBundle_prv.transform.SetParent (transform);
			itemObjectBundle_prv.GetComponent<Transform> ().localScale = Vector3.one;
			itemObjectBundle_prv.transform.localPosition = Vector3.zero;
			itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;

			scrollPanel.localPosition = Vector3.zero;
			firstAddedItem = false;
		}
			
		itemObject_prv = (GameObject)Instantiate(itemObject);
		itemObject_prv.transform.SetParent(itemObjectBundle_prv.transform);
		itemObjectRect = itemObject_prv.GetComponent<RectTransform> ();
		itemObjectRect.localPosition = new Vector3(0, 0-posY, 0);
		itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;


		itemObject_prv.transform.FindChild ("Question").FindChild ("QuestionText").GetComponent<Text> ().text = json_qna[itemNum]["question"].ToString();
		itemObject_prv.GetComponent<QnAItemDetails>().fadeInOut = fadeInOut;
		// The writer id from the entry is handed to the row, while the visible writer label below
		// uses the locally stored name.
		itemObject_prv.GetComponent<QnAItemDetails>().writer_id = json_qna[itemNum]["writer"].ToString ();
		itemObject_prv.GetComponent<QnAItemDetails>().loadingImgCtrl = loadingImgCtrl;

		GameObject question = itemObject_prv.transform.FindChild ("Question").gameObject;
		GameObject questionText = question.transform.FindChild ("QuestionText").gameObject;
		GameObject arrow = itemObject_prv.transform.FindChild ("Arrow").gameObject;
		GameObject answer = itemObject_prv.transform.FindChild ("Answer").gameObject;
		GameObject answerText = answer.transform.FindChild ("AnswerText").gameObject;

		string appendix = string.Empty;
		if (Application.systemLanguage == SystemLanguage.Korean)
			appendix = " 님";
		else if (Application.systemLanguage == SystemLanguage.English)
			appendix = string.Empty;
		else if (Application.systemLanguage == SystemLanguage.Chinese)
			appendix = string.Empty;
		else
			appendix = string.Empty;

		// On Korean systems " 님" is added after the stored name; other languages get no suffix.
		question.transform.FindChild ("Writer").GetComponent<Text> ().text = Load.LoadString("name") + appendix;
		questionText.GetComponent<Text> ().text = json_qna[itemNum]["question"].ToString();
		// The text width is set before its preferred size is read, because the wrapped height
		// depends on that width.
		questionText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (-115, 36);
		question.transform.FindChild ("CreateTime").GetComponent<Text> ().text = json_qna[itemNum]["createtime"].ToString();
		Vector2 size_Question = new Vector2 (questionText.GetComponent<Text> ().preferredWidth, questionText.GetComponent<Text> ().preferredHeight);
		Debug.Log ("preferred values: " + size_Question);

		float panelHeight = itemObject_prv.GetComponent<RectTransform> ().rect.height;	// 질문, 답변 다 있을 때
		// The prefab heights are read before any resizing and serve as base sizes for the question
		// and answer blocks.
		float questionTextHeight = question.GetComponent<RectTransform> ().rect.height;
		float answerTextHeight = answer.GetComponent<RectTransform> ().rect.height;
		// For example, a preferred text height of 48 makes the text 58 high, and the question
		// block and the row each grow by that amount plus padd_y.
		questionText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (-115, size_Question.y + 10);
		question.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, questionTextHeight + questionText.GetComponent<RectTransform> ().rect.height + padd_y);
		itemObjectRect.sizeDelta = new Vector2 (0, itemObjectRect.rect.height + questionText.GetComponent<RectTransform> ().rect.height + padd_y);
		// The answer and arrow are only shown and sized when the answer is non-empty; otherwise
		// they stay as the prefab set them.
		if (json_qna [itemNum] ["answer"].ToString ().Equals (string.Empty) == false) {
			answer.SetActive(true);
			arrow.SetActive (true);
			// The answer is placed 40 units in and just below the grown question block, and the
			// arrow is aligned to the same height.
			answer.GetComponent <RectTransform> ().localPosition = new Vector3(40, 0-(question.GetComponent<RectTransform>().rect.height + padd_y));
			arrow.GetComponent<RectTransform>().localPosition = new Vector3(arrow.GetComponent<RectTransform>().localPosition.x, answer.GetComponent<RectTransform>().localPosition.y);
			Debug.Log ("arrow pos: " + arrow.GetComponent<RectTransform> ().localPosition);

			if (Application.systemLanguage == SystemLanguage.Korean)
				appendix = "답변";
			else if (Application.systemLanguage == SystemLanguage.English)
				appendix = "Reply";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
				appendix = "回复";
			else
				appendix = "Reply";

			answer.transform.FindChild ("Answerer").GetComponent<Text> ().text = appendix;
			answerText.GetComponent<Text> ().text = json_qna[itemNum]["answer"].ToString ();
			Vector2 size_Answer = new Vector2 (answerText.GetComponent<Text> ().preferredWidth, answerText.GetComponent<Text> ().preferredHeight);
			answerText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (-160, size_Answer.y + 10);
			answer.GetComponent<RectTransform> ().sizeDelta = new Vector2 (-50, answerTextHeight + answerText.GetComponent<RectTransform> ().rect.height + padd_y);
			itemObjectRect.sizeDelta = new Vector2 (0, itemObjectRect.rect.height + answer.GetComponent<RectTransform> ().rect.height + padd_y);
		}
		itemObjectRect.GetComponent<RectTransform> ().localScale = Vector3.one;
	
		// The next row starts below this row's final, content-dependent height.
		posY += itemObjectRect.rect.height + padd_y;
		itemNum++;

		itemObject_prv.name = "QnAItem" + itemNum.ToString ();

		if (itemNum < jsonCount_qna)
			scrollPanel.sizeDelta = new Vector2 (0, posY + padd_y);
		else
			scrollPanel.sizeDelta = new Vector2 (0, posY - padd_y);
		
		// The scroll panel's box collider is moved down to the bottom edge of the content, so it
		// tracks the end of the list as rows are added.
		scrollPanel.GetComponent<BoxCollider> ().center = new Vector3 (0, 0-(scrollPanel.GetComponent<RectTransform> ().rect.height), 0);

	}
		
}
