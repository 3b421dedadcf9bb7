/*
 * Drives one review item in the contents detail list: its review bubble opens the shared detail
 * panel, and its answer bubble opens the reply editor. OnClickReview copies ReviewerDetail and
 * WorldManagerDetail into the detail panel's views. It also hands reviewer_id and this GameObject
 * to ReviewNAnswerDetailManager, and it enables that manager's modification button only for the
 * signed-in member's review. OnClickAnswer compares answerer_id, which may hold several
 * '$'-separated ids, with the stored "member_id"; it then either opens addReviewPanel for editing
 * or shows a localized alert. Both paths switch panels the same way: disable colliders on
 * contentsDetailPanel, pass the new panel to FadeIn, mark it current, then restore its colliders
 * after one second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ReviewDetails : MonoBehaviour {
	
	public FadeInOut fadeInOut;
	public GameObject contentsDetailPanel;
	public GameObject addReviewPanel;
	public GameObject reviewNAnswerDetailPanel;
	public string reviewer_id;
	public string answerer_id;
	
	public Reviewer reviewer;
	public ReviewerDetail reviewerDetail;
	
	public WorldManager worldManager;
	public WorldManagerDetail worldManagerDetail;
	
	public BoxCollider review_BoxCollider;
	public BoxCollider answer_BoxCollider;
	
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public LoadingImgCtrl loadingImgCtrl;
	public AddReviewManager addReviewManager;
	public AlertMessageCtrl alertMessageCtrl;
	public SoundCtrl soundCtrl;
	public ReviewNAnswerDetailManager reviewNAnswerDetailManager;
	
	void Start(){
		
		// Sizes each collider to its RectTransform and moves its center down by half the height.
		// For example, a 300×120 rect gives size (300, 120, 0) and center (0, -60, 0).
		review_BoxCollider.size = new Vector3(  review_BoxCollider.GetComponent<RectTransform>().rect.width, review_BoxCollider.GetComponent<RectTransform>().rect.height 	 );
		review_BoxCollider.center = new Vector3(0, -review_BoxCollider.GetComponent<RectTransform>().rect.height*0.5f, 0);
		
		answer_BoxCollider.size = new Vector3(  answer_BoxCollider.GetComponent<RectTransform>().rect.width, answer_BoxCollider.GetComponent<RectTransform>().rect.height 	 );
		answer_BoxCollider.center = new Vector3(0, -answer_BoxCollider.GetComponent<RectTransform>().rect.height*0.5f, 0);
		
		
	}
	
	public void OnClickReview(){
		
		soundCtrl.ClickPlay();
		
		
		Debug.Log("리뷰 말풍선");
		
		reviewer.name.GetComponent<Text>().text = reviewerDetail.name;
		reviewer.reviewText.GetComponent<Text>().text = reviewerDetail.reviewText;
		// The star value is divided by 5 for the fill, so 3.5 gives a fill of 0.7 and 5 gives a
		// full bar.
		reviewer.star.GetComponent<Image>().fillAmount = reviewerDetail.star/5f;
		reviewer.dateTimeText.GetComponent<Text>().text = reviewerDetail.dateTimeText;

		
		worldManager.profile.GetComponent<RawImage>().texture = worldManagerDetail.profile;
		worldManager.name.GetComponent<Text>().text = worldManagerDetail.name;
		
		// These two hand-offs let ReviewNAnswerDetailManager check ownership and read this item's
		// Review/ReviewText child when the review is edited.
		reviewNAnswerDetailManager.reviewer_id = this.reviewer_id;
		
		reviewNAnswerDetailManager.currentReviewItem = this.transform.gameObject;
		
		// Only the placeholder text depends on the language; English is used for any language that
		// is not listed.
		string noReply = string.Empty;
		
		switch( Application.systemLanguage ){
			
			case SystemLanguage.Korean:
				noReply = "답변이 아직 없습니다 :(";
			break;
			
			case SystemLanguage.English:
				noReply = "No response yet :(";
			break;
			
			case SystemLanguage.ChineseSimplified:
				noReply = "没有回应 :(";
			break;
			
			default:
				noReply = "No response yet :(";
			break;				
		
		}
		
		// An empty answer shows the placeholder in grey rich text, centered; a real answer is
		// shown left-aligned.
		if( worldManagerDetail.answerText.Equals( string.Empty ) ){
		
			worldManager.answerText.GetComponent<Text>().text = "<color=grey>" +noReply +"</color>";
			
			worldManager.answerText.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			
		
		}
		else{
		
			worldManager.answerText.GetComponent<Text>().text = worldManagerDetail.answerText;
			
			worldManager.answerText.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
		
		}
		
		
		worldManager.dateTimeText.GetComponent<Text>().text = worldManagerDetail.dateTimeText;
		
		
		// contentsDetailPanel's colliders go off at once, while the detail panel's colliders are
		// restored one second later by the coroutine.
		DisableBoxCollider2D(contentsDetailPanel);
		fadeInOut.FadeIn(reviewNAnswerDetailPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(reviewNAnswerDetailPanel);
		StartCoroutine(EnableBoxCollider2D(reviewNAnswerDetailPanel));
		
		// The modification button fades in only for the author of this review; other viewers never
		// trigger EnableButton.
		if( reviewer_id.Equals( Load.LoadString("member_id") ) ){
			
			reviewNAnswerDetailManager.EnableButton();
			
		}
		

	}
	
	public void OnClickAnswer(){
		
		soundCtrl.ClickPlay();
		
		string warningMessage = string.Empty;
		
		// answerer_id may list several managers joined by '$'; for example, "a$b" splits into "a"
		// and "b". The first entry equal to the stored member_id prefills the editor with mode 3
		// and this item's Answer/AnswerText, opens it, and returns before any alert.
		if( answerer_id.Contains("$") ){
		
			string[] splitIds = answerer_id.Split( '$' );
			
			for(int i=0; i < splitIds.Length; i++){
			
				if( splitIds[i].Equals( Load.LoadString("member_id") ) ){
					
					if( Application.systemLanguage.Equals( SystemLanguage.Korean ) ){
						
						addReviewManager.InitializeReviewPanel(3, "답글 수정하기", false, false, "수정하기", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
						
					}
					else if( Application.systemLanguage.Equals( SystemLanguage.English ) ){
						
						addReviewManager.InitializeReviewPanel(3, "MODIFY REPLY", false, false, "Done", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
						
					}
					
					else if( Application.systemLanguage.Equals( SystemLanguage.ChineseSimplified ) ){
						
						addReviewManager.InitializeReviewPanel(3, "修改回覆", false, false, "完成", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
						
					}

					
					else{
						
						addReviewManager.InitializeReviewPanel(3, "MODIFY REPLY", false, false, "Done", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
						
					}
					
					OpenAddReviewPanel();
					
					return;
					
					
				}
			
			}
			
			// Reached only when no split id matched the member. The alert text is chosen by system
			// language, with English as the fallback.
			if( Application.systemLanguage.Equals( SystemLanguage.Korean ) ){
					
				warningMessage = "월드 관리자만 답변을 달거나\n수정할 수 있습니다.";
					
			}
			else if( Application.systemLanguage.Equals( SystemLanguage.English ) ){
					
				warningMessage = "World managers can\nreply to or modify the reviews only.";
					
			}
				
			else if( Application.systemLanguage.Equals( SystemLanguage.ChineseSimplified ) ){
					
				warningMessage = "World 经理只能回复或修改评论。";
					
			}
				
			else{
					
				warningMessage = "World managers can\nreply to or modify the reviews only.";
					
			}

			alertMessageCtrl.ShowAlertMessage(warningMessage, 3, 0.01f);
			
		}
		else if( !answerer_id.Contains("$") ){
			
			string check = answerer_id as string;
		
			
			if( check.Equals( Load.LoadString("member_id") ) ){
			
				if( Application.systemLanguage.Equals( SystemLanguage.Korean ) ){
						
					addReviewManager.InitializeReviewPanel(3, "답글 수정하기", false, false, "수정하기", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
					
				}
				else if( Application.systemLanguage.Equals( SystemLanguage.English ) ){
					
					addReviewManager.InitializeReviewPanel(3, "MODIFY REPLY", false, false, "Done", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
					
				}
				else if( Application.systemLanguage.Equals( SystemLanguage.ChineseSimplified ) ){
						
					addReviewManager.InitializeReviewPanel(3, "修改回覆", false, false, "完成", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
						
				}
				else{
					
					addReviewManager.InitializeReviewPanel(3, "MODIFY REPLY", false, false, "Done", this.transform.FindChild("Answer").FindChild("AnswerText").GetComponent<Text>().text );
					
				}
					
				OpenAddReviewPanel();
			
			}
			else{
				
				if( Application.systemLanguage.Equals( SystemLanguage.Korean ) ){
					
					warningMessage = "월드 관리자만 답변을 달거나\n수정할 수 있습니다.";
					
				}
				else if( Application.systemLanguage.Equals( SystemLanguage.English ) ){
					
					warningMessage = "World managers can\nreply to or modify the reviews only.";
					
				}
				
				else if( Application.systemLanguage.Equals( SystemLanguage.ChineseSimplified ) ){
					
					warningMessage = "World 经理只能回复或修改评论。";
					
				}
				
				else{
					
					warningMessage = "World managers can\nreply to or modify the reviews only.";
					
				}

				alertMessageCtrl.ShowAlertMessage(warningMessage, 3, 0.01f);
				
				
			}
			
			
			
			
		}

		
	}
	
	/// <summary>
	/// The same panel switch as OnClickReview, but toward addReviewPanel; it leaves
	/// ReviewNAnswerDetailManager untouched.
	/// </summary>
	void OpenAddReviewPanel(){
	
		
		DisableBoxCollider2D(contentsDetailPanel);
		fadeInOut.FadeIn(addReviewPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(addReviewPanel);
		StartCoroutine(EnableBoxCollider2D(addReviewPanel));
	
	}
	
	/// <summary>
	/// Works the same way as in ReviewNAnswerDetailManager: every BoxCollider under the panel goes
	/// off, and edge colliders named Collider_L/R/T/B zero their parent ColliderItem's counters.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel){
	
		BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();
		
		for(int i=0; i < boxColliders.Length; i++){
		
			boxColliders[i].enabled = false;
	
	
			
			string colliderName = boxColliders[i].name as string;
	
			if( colliderName.Equals("Collider_L") || colliderName.Equals("Collider_R") || colliderName.Equals("Collider_T") || colliderName.Equals("Collider_B") ){
			
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				
				
			}
	
		}
	
	
	
	}
	
	/// <summary>
	/// Waits one second, then enables up to two EnableCollider_V/H colliders. Next, it switches off
	/// edge colliders after zeroing their parent's counters. Finally, it enables a ColliderItem
	/// collider only when both of its counters equal 2, and it enables any collider without a
	/// ColliderItem.
	/// </summary>
	IEnumerator EnableBoxCollider2D(GameObject _panel){
	
		yield return new WaitForSeconds(1);
	
		BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();
		
		int enableColliderNum = 0;
		
		for(int i=0; i < boxColliders.Length; i++){
		
			string colliderName = boxColliders[i].name as string;
			
			if( colliderName.Equals("EnableCollider_V") || colliderName.Equals("EnableCollider_H") ){
			
				boxColliders[i].enabled = true;
				
				enableColliderNum++;
				
				if(enableColliderNum.Equals( 2 )){
				
					break;
				
				}
			
			}
			
		}
		
		
		for(int i=0; i < boxColliders.Length; i++){
		
			
			string colliderName = boxColliders[i].name as string;
			
	
			if( colliderName.Equals("Collider_L") || colliderName.Equals("Collider_R") || colliderName.Equals("Collider_T") || colliderName.Equals("Collider_B") ){
			
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				boxColliders[i].enabled = false;
				
			}
			
			
			if( boxColliders[i].GetComponent<ColliderItem>() != null ){
	
			
				if( 
				!boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) 
				||
				!boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) 
				){
				
					boxColliders[i].enabled = false;
					
				}
				else if( 
				boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) 
				||
				boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) 
				){
					
					boxColliders[i].enabled = true;
				
				}
			
			}
			else{
				boxColliders[i].enabled = true;
			}
	
	
	
		
		}
	
	
	
	}
	
	/// <summary>
	/// View references written by OnClickReview; each field is a GameObject whose Text, Image or
	/// RawImage component is fetched when it is used.
	/// </summary>
	public struct Reviewer{
		public GameObject profile;
		public GameObject name;
		public GameObject reviewText;
		public GameObject star;
		public GameObject dateTimeText;
	}
	/// <summary>
	/// Values copied into the Reviewer views; star is treated as a score out of 5.
	/// </summary>
	public struct ReviewerDetail{
		
		public Texture profile;
		public string name;
		public string reviewText;
		public float star;
		public string dateTimeText;
		
		
		
	}
	
	
	/// <summary>
	/// View references for the reply side of the detail panel, filled by OnClickReview.
	/// </summary>
	public struct WorldManager{
		public GameObject profile;
		public GameObject name;
		public GameObject answerText;
		public GameObject dateTimeText;
	
	}
	
	/// <summary>
	/// Reply data; an empty answerText makes OnClickReview show the grey placeholder instead.
	/// </summary>
	public struct WorldManagerDetail{
		
		public Texture profile;
		public string name;
		public string answerText;
		public string dateTimeText;
		
	}
	
}
