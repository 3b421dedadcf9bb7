/*
 * Closes the start scene's shared VR keyboard. It clears the pending key combination, disables the
 * keyboard's colliders and fades it out. If the keyboard was the current panel, focus returns to
 * the previous panel, whose colliders are reopened one second later by a two-pass rule.
 */
using UnityEngine;
using System.Collections;

// 시작 씬 VR 키보드(KeyboardPanel_public) 닫기.
// 키보드는 입력칸이 있는 패널에서 열리므로(CurrentPanelIs(키보드)), 닫으면 그 패널(previousPanel)로 돌아간다.
public class KeyboardManager_StartScene : MonoBehaviour
{
	public FadeInOut fadeInOut;
	public GameObject keyboardPanel_public;

	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public SoundCtrl soundCtrl;

	float fadeSpeed = 0.001f;

	public void OnClickCloseButton_public()
	{
		soundCtrl.ClickPlay();

		// 다음에 여는 입력칸에 이번 글자가 이어지지 않게 조합 중인 글자를 비운다
		keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().ClearKeyCombs();

		// Clearing runs even when the keyboard is already hidden; only the fade and the panel
		// switch are skipped.
		if(!keyboardPanel_public.activeSelf)
		{
			return;
		}
		DisableBoxCollider2D(keyboardPanel_public);
		fadeInOut.FadeOut(keyboardPanel_public, fadeSpeed);

		if(currentPanelDistinguisher.currentPanel == keyboardPanel_public)
		{
			GameObject _panel = currentPanelDistinguisher.previousPanel;
			currentPanelDistinguisher.CurrentPanelIs(_panel);
			StartCoroutine(EnableBoxCollider2D(_panel));
		}
	}

	void DisableBoxCollider2D(GameObject _panel)
	{
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
		for(int i = 0; i < bcs.Length; i++)
		{
			bcs[i].enabled = false;

			string n = bcs[i].name;
			if(n.Equals("Collider_L") || n.Equals("Collider_R") || n.Equals("Collider_T") || n.Equals("Collider_B"))
			{
				// Edge colliders named Collider_L, _R, _T or _B zero their parent ColliderItem's
				// hit counts as they are switched off, so the parent must carry a ColliderItem.
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
		}
	}

	IEnumerator EnableBoxCollider2D(GameObject _panel)
	{
		yield return new WaitForSeconds(1.0f);

		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

		// At most two EnableCollider_V or EnableCollider_H colliders are turned on, in child
		// order.
		int enableColliderNum = 0;
		for(int i = 0; i < bcs.Length; i++)
		{
			string n = bcs[i].name;
			if(n.Equals("EnableCollider_V") || n.Equals("EnableCollider_H"))
			{
				bcs[i].enabled = true;
				enableColliderNum++;
				if(enableColliderNum.Equals(2))
				{
					break;
				}
			}
		}

		for(int i = 0; i < bcs.Length; i++)
		{
			string n = bcs[i].name;
			if(n.Equals("Collider_L") || n.Equals("Collider_R") || n.Equals("Collider_T") || n.Equals("Collider_B"))
			{
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				bcs[i].enabled = false;
			}

			if(bcs[i].GetComponent<ColliderItem>() != null)
			{
				// A collider whose own object has a ColliderItem is enabled only if both counts
				// equal 2 at this moment. Any collider without one ends up enabled, which
				// overrides the disable just above for such an edge collider.
				bcs[i].enabled = bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) && bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2);
			}
			else
			{
				bcs[i].enabled = true;
			}
		}
	}
}
