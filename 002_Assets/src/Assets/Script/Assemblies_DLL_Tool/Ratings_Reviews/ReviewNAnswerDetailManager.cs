/*
 * Controls the review-and-reply detail panel: it closes back to contentsDetailPanel, opens
 * addReviewPanel for editing, and fades in the modification button. ReviewDetails.OnClickReview
 * fills reviewer_id and currentReviewItem, and it calls EnableButton only for the signed-in
 * member's own review. OnClickReviewModificationButton later reads the text under
 * currentReviewItem's Review/ReviewText child. Each panel switch first disables colliders on the
 * panel being left, then starts EnableBoxCollider2D on the new panel, which restores its colliders
 * after one second. Closing dims the button, removes its collider and clears currentReviewItem, so
 * EnableButton has to run again before the next edit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ReviewNAnswerDetailManager : MonoBehaviour {
	
	public FadeInOut fadeInOut;
	public GameObject contentsDetailPanel;
	public GameObject reviewNAnswerDetailPanel;
	public GameObject addReviewPanel;
	public Reviewer reviewer;
	public WorldManager worldManager;
	/// <summary>
	/// Written by ReviewDetails.OnClickReview and compared with the stored "member_id" before the
	/// edit panel is prefilled.
	/// </summary>
	public string reviewer_id;
	
	/// <summary>
	/// The review item last opened, set by ReviewDetails.OnClickReview; it is expected to have a
	/// Review/ReviewText child, and closing sets it to null.
	/// </summary>
	public GameObject currentReviewItem;

	public GameObject button_reviewModification;

	public CurrentPanelDistinguisher currentPanelDistinguisher;
	
	public SoundCtrl soundCtrl;
	
	public AddReviewManager addReviewManager;
	
	
	/// <summary>
	/// Serializable so Unity's inspector can show and assign these UI references.
	/// </summary>
	[System.Serializable]
	public struct Reviewer{
		public Image profile;
		public Text name;
		public Text reviewText;
		public Image star;
		public Text dateTimeText;
	}
	
	[System.Serializable]
	public struct WorldManager{
		public Image profile;
		public Text name;
		public Text answerText;
		public Text dateTimeText;
	
	}
	
	
	public void OnClickCloseButton(){
		
	
		soundCtrl.ClickPlay();
		
		
		// The reset runs before the panel leaves, so the next review opened starts with a dimmed,
		// non-clickable modification button.
		InitializeReviewNAnswerDetail();
		
		DisableBoxCollider2D(reviewNAnswerDetailPanel);
		fadeInOut.FadeOut(reviewNAnswerDetailPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(contentsDetailPanel);
		StartCoroutine(EnableBoxCollider2D(contentsDetailPanel));
	
	}
	
	
	public void OnClickReviewModificationButton(){
		
		soundCtrl.ClickPlay();
		
		DisableBoxCollider2D(reviewNAnswerDetailPanel);
		fadeInOut.FadeIn(addReviewPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(addReviewPanel);
		StartCoroutine(EnableBoxCollider2D(addReviewPanel));


		// The edit panel opens for anyone, but it is prefilled with mode 1 and the current review
		// text only when the review belongs to the stored member. The language branches change
		// only the title and the button label, and English is the fallback.
		if( reviewer_id.Equals( Load.LoadString("member_id") ) ){
		
			
		
			if( Application.systemLanguage.Equals( SystemLanguage.Korean ) ){
				
				addReviewManager.InitializeReviewPanel(1, "리뷰 수정하기", true, true, "수정하기", currentReviewItem.transform.FindChild("Review").FindChild("ReviewText").GetComponent<Text>().text );
				
				
			}
			
			else if( Application.systemLanguage.Equals( SystemLanguage.English ) ){
			
			
				addReviewManager.InitializeReviewPanel(1, "MODIFY REVIEW", true, true, "Done", currentReviewItem.transform.FindChild("Review").FindChild("ReviewText").GetComponent<Text>().text );
				
			}

			else if( Application.systemLanguage.Equals( SystemLanguage.ChineseSimplified ) ){
				
				addReviewManager.InitializeReviewPanel(1, "修改评论", true, true, "完成", currentReviewItem.transform.FindChild("Review").FindChild("ReviewText").GetComponent<Text>().text );
				
				
			}
			
			else{
				
				addReviewManager.InitializeReviewPanel(1, "MODIFY REVIEW", true, true, "Done", currentReviewItem.transform.FindChild("Review").FindChild("ReviewText").GetComponent<Text>().text );
				
			}

			
		}
		
		
	}
	

	void InitializeReviewNAnswerDetail(){
	
		// The alpha, the destroyed collider and the disabled Button together leave the button
		// dimmed and unclickable; EnableUpdate undoes all three.
		button_reviewModification.GetComponent<CanvasGroup>().alpha = 0.5f;
		Destroy(button_reviewModification.GetComponent<BoxCollider>() );
		button_reviewModification.GetComponent<Button>().enabled = false;
		currentReviewItem = null;


	}
	
	public void EnableButton(){
		
		// Runs EnableUpdate at once and then every 0.02 s; EnableUpdate cancels the repeat itself
		// when it finishes.
		InvokeRepeating("EnableUpdate", 0, 0.02f);
	}
	
	void EnableUpdate(){
		
		
		// Starting from the 0.5 set by InitializeReviewNAnswerDetail, six ticks reach 0.98 and the
		// seventh reaches 1.06, which passes 0.99 after about 0.14 s.
		button_reviewModification.GetComponent<CanvasGroup>().alpha += 0.08f;
		
		
		if(button_reviewModification.GetComponent<CanvasGroup>().alpha >= 0.99f){
			
			CancelInvoke("EnableUpdate");
			button_reviewModification.GetComponent<CanvasGroup>().alpha = 1f;
			button_reviewModification.GetComponent<Button>().enabled = true;
			
			// This adds a fresh BoxCollider in place of the one destroyed on close. For a 200×80
			// rect the center becomes (100, 40, 0) and the size becomes (200, 80, 0).
			BoxCollider boxCollider = button_reviewModification.AddComponent<BoxCollider>();
			
			Vector2 pivot = button_reviewModification.GetComponent<RectTransform>().rect.size;
			
			boxCollider.center = new Vector3(pivot.x*0.5f, pivot.y*0.5f, 0f);
			
			boxCollider.size = button_reviewModification.GetComponent<RectTransform>().rect.size;
			
			
		}
		
	}


	/// <summary>
	/// Turns off every BoxCollider found under the panel. For colliders named Collider_L,
	/// Collider_R, Collider_T or Collider_B, it also zeroes both counters on the parent's
	/// ColliderItem.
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
	/// After a one-second wait, the first pass enables at most two colliders named EnableCollider_V
	/// or EnableCollider_H and stops at the second one. The second pass then resets edge colliders
	/// and decides every collider's final state.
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
			
			
			// A collider that carries its own ColliderItem ends enabled only when both
			// collidedNum_H and collidedNum_V equal 2. Any collider without a ColliderItem ends
			// enabled, and this includes an edge collider that the block above has just switched
			// off.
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

}
