/*
 * Handles the contents provider panel. On Start it sets the button labels from the system
 * language. On close it hides the provider and detail panels and brings back either the search
 * panel or the main panel, depending on the stored previous panel. It also resets the ColliderItem
 * overlap counters used by edge triggers such as Collider_R. Colliders are switched off at once on
 * the closing panel and switched back on one second later on the panel being shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;
using ArabicSupport;

public class ContentsProviderManager : MonoBehaviour {
	public FadeInOut fadeInOut;

	public GameObject mainPanel;
	public GameObject contentsProviderPanel;
	public GameObject contentsDetailPanel;
	public GameObject searchPanel;

	public Text button_contentsDescription;
	public Text button_providerContentsList;

	public HomeManager homeManager;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public AddItemContentsProvider addItemContentsProvider;
	public SoundCtrl soundCtrl;
	
	void Start () {
		LanguageSet();
	}

	public void OnClickBackButton(){
		soundCtrl.ClickPlay();
	}

	public void OnClickCloseButton(){
		// 제작사 창을 닫고, 메인패널로 옮김.
		soundCtrl.ClickPlay();
		contentsDetailPanel.SetActive(false);
		mainPanel.SetActive(true);
		addItemContentsProvider.DestroyItem();

		// Turns off every BoxCollider under the provider panel and zeroes the H and V counters of
		// any item that owns a Collider_L, Collider_R, Collider_T or Collider_B child.
		DisableBoxCollider2D(contentsProviderPanel);
		// 이전 패널이 검색 패널이면, 검색 패널을 키워줌.
		// 그렇지 않으면, 메인패널을 키워줌.
		if(currentPanelDistinguisher.previousPanel.Equals(searchPanel))
		{
			searchPanel.SetActive(true);
			searchPanel.GetComponent<CanvasGroup>().alpha = 1.0f;
			currentPanelDistinguisher.CurrentPanelIs(searchPanel);
			StartCoroutine(EnableBoxCollider2D(searchPanel));
		}else
		{
			mainPanel.SetActive(true);
			mainPanel.GetComponent<CanvasGroup>().alpha = 1.0f;
			currentPanelDistinguisher.CurrentPanelIs(mainPanel);
			StartCoroutine(EnableBoxCollider2D(mainPanel));
		}
		fadeInOut.FadeOut(contentsProviderPanel, 0.001f);
	}

	private void DisableBoxCollider2D(GameObject _panel){
		// GetComponentsInChildren includes the panel's own collider but by default skips inactive
		// children.
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for(int i=0; i<bcs.Length; i++)
        {
			bcs[i].enabled = false;

			string name = bcs[i].name;
			if(name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B")){
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
        }
	}

	private IEnumerator EnableBoxCollider2D(GameObject _panel){
		// Waits one second after the panel is shown before touching its colliders.
		yield return (new WaitForSeconds(1.0f));
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
		int enableColliderNum = 0;
        for(int i=0; i<bcs.Length; i++)
        {
			string name = bcs[i].name;
			// At most two enabler colliders are turned on, in any mix of V and H; for example, two
			// EnableCollider_H found first stop the loop before any V is reached.
			if(name.Equals("EnableCollider_V") || name.Equals("EnableCollider_H")){
				bcs[i].enabled = true;
				enableColliderNum++;
				if(enableColliderNum.Equals(2)) break;
			}
        }
        // Edge colliders get their parent's counters zeroed here. An object with its own
        // ColliderItem keeps its collider only when both counts are 2, so H=2 and V=1 disables it.
        // Any collider without a ColliderItem, edge colliders included, ends up enabled even after
        // the disable just above.
        for(int i=0; i<bcs.Length; i++)
        {
			string name = bcs[i].name;
			if(name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B")){
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				bcs[i].enabled = false;
			}
			if(bcs[i].GetComponent<ColliderItem>()!=null){
				if(!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)){
					bcs[i].enabled = false;
				}else if(bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)){
					bcs[i].enabled = true;
				}
			}else{
				bcs[i].enabled = true;
			}
        }
	}

	/// <summary>
	/// Korean and Simplified Chinese get their own labels; every other language, English included,
	/// gets the English text.
	/// </summary>
	private void LanguageSet(){
		if(Application.systemLanguage.Equals(SystemLanguage.Korean)){
			button_contentsDescription.text = "월드 소개";
			button_providerContentsList.text = "제공중인 콘텐츠";
		}else if(Application.systemLanguage.Equals(SystemLanguage.English)){
			button_contentsDescription.text = "Description";
			button_providerContentsList.text = "Uploads";
		}else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)){
			button_contentsDescription.text = "描述";
			button_providerContentsList.text = "上传";
		}else{
			button_contentsDescription.text = "Description";
			button_providerContentsList.text = "Uploads";
		}
	}
}
