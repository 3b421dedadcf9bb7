/*
 * Holds references for a Q&A item and a repeating routine that sets the alignment of the
 * Question/Writer text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;

public class QnAItemDetails : MonoBehaviour {
	public FadeInOut fadeInOut;
	public string writer_id;

	public LoadingImgCtrl loadingImgCtrl;
	public SoundCtrl soundCtrl;
	public WWWHelper helper;

	int num;

	// Use this for initialization
	void Start () {
	}
		
	/// <summary>
	/// Each tick logs and increments num, sets the alignment to MiddleCenter and then UpperLeft,
	/// and cancels its own repeat once the alignment reads back as UpperLeft.
	/// </summary>
	void SetAlignmentInvRpt() {
		Debug.Log (num++);

		transform.FindChild ("Question").FindChild ("Writer").GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		Debug.Log (transform.FindChild ("Question").FindChild ("Writer").GetComponent<Text> ().alignment);
		transform.FindChild ("Question").FindChild ("Writer").GetComponent<Text> ().alignment = TextAnchor.UpperLeft;
		Debug.Log (transform.FindChild ("Question").FindChild ("Writer").GetComponent<Text> ().alignment);

		if(transform.FindChild ("Question").FindChild ("Writer").GetComponent<Text> ().alignment.Equals(TextAnchor.UpperLeft))
			CancelInvoke ("SetAlignmentInvRpt");
	}
}
