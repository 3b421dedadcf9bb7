/*
 * Fills one purchase-history row. Start polls every 0.01 seconds until the purchase fields, which
 * this class never assigns itself, are all non-empty. It then parses the contents-list JSON held
 * by dataContainer and looks up the purchased content by id. A match fills title, price, date and
 * payment method, starts a thumbnail download and hands the receipt URL and soundCtrl to the row's
 * SalesSlipManager. A content whose status is not "true" also shows a localized canceled overlay.
 * With no match, the row is shown as deleted using canceledRawImage.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;

public class PurchaseItemDetail : MonoBehaviour {

	public string id;
	public string payer;
	public string contents_id;
	public string price;
	public string method;
	public string receipt;
	public string payment_time;

	public GameObject thumbnail_obj;
	public GameObject canceledBack_obj;
	public GameObject canceledText_obj;
	public GameObject title_obj;
	public GameObject price_obj;
	public GameObject date_obj;
	public GameObject paymentOption_obj;
	public GameObject salesSlip_obj;

	public RawImage canceledRawImage;

	JsonData json_purchaseItem;
	int jsonCount_purchaseItem;

	public DataContainer dataContainer;

	public SoundCtrl soundCtrl;

	public PaymentCtrl paymentCtrl;

	// Use this for initialization
	void Start () {
		
		InvokeRepeating ("GetPurchaseItemDetail",0.0f, 0.01f);
	}

	void GetPurchaseItemDetail(){
		Debug.Log ("purchase: " + contents_id);

		// receipt is not among the fields waited for, so it may still be empty when it is handed
		// on.
		if (!id.Equals (string.Empty) && !payer.Equals (string.Empty) && !contents_id.Equals (string.Empty) && !price.Equals (string.Empty)
		    && !method.Equals (string.Empty) && !payment_time.Equals (string.Empty)) {

			// Cancelling first stops the poll from parsing and filling the row again on later
			// ticks.
			CancelInvoke ("GetPurchaseItemDetail");

			json_purchaseItem = JsonMapper.ToObject (dataContainer.contentsListStr);

			Debug.Log (dataContainer.contentsListStr);

			GetContentsInfo ();

		}

	}

	void GetContentsInfo(){
		Debug.Log ("get contents Info is running");
		int check = 0;

		// Every entry with a matching id is applied in turn. Duplicate ids leave the last match's
		// text, while each match starts its own thumbnail download. check counts the matches.
		for (int i = 0; i < json_purchaseItem.Count; i++) {


			if (json_purchaseItem [i] ["id"].ToString ().Equals (contents_id)) {

				Debug.Log ("json_purchaseItem: " + json_purchaseItem [i] ["id"].ToString ());

				StartCoroutine (GetThumbnail (i, thumbnail_obj));

				if (!(json_purchaseItem [i] ["status"].ToString ()).Equals ("true")) {
					canceledBack_obj.SetActive (true);
					canceledText_obj.SetActive (true);

					string unableText = string.Empty;

					switch (Application.systemLanguage) {
					case SystemLanguage.Korean:
						unableText = "게시가 취소된 컨텐츠입니다.";
						break;

					case SystemLanguage.English:
						unableText = "Canceled to post";
						break;

					default:
						unableText = "Canceled to post";
						break;

					}
					canceledText_obj.GetComponent<Text>().text = unableText;

				}

				title_obj.GetComponent<Text> ().text = json_purchaseItem [i] ["title"].ToString ();
				price_obj.GetComponent<Text> ().text = "$ " + CentToDollar(price);
				date_obj.GetComponent<Text> ().text = payment_time;
				paymentOption_obj.GetComponent<Text> ().text = method;

				salesSlip_obj.GetComponent<SalesSlipManager> ().receiptUrl = receipt;
				salesSlip_obj.GetComponent<SalesSlipManager> ().soundCtrl = soundCtrl;

				check++;
			}
		}

		if (check.Equals (0)) {
			
			string deletedText = string.Empty;

			switch (Application.systemLanguage) {
			case SystemLanguage.Korean:
				deletedText = "삭제된 콘텐츠입니다.";
				break;

			case SystemLanguage.English:
				deletedText = "This content has been deleted.";
				break;

			default:
				deletedText = "This content has been deleted.";
				break;

			}


			thumbnail_obj.GetComponent<RawImage> ().texture = canceledRawImage.texture;
			canceledBack_obj.SetActive (true);
			canceledText_obj.SetActive (true);

			canceledText_obj.GetComponent<Text>().text = "DELETED";
			title_obj.GetComponent<Text> ().text = deletedText;
			price_obj.GetComponent<Text> ().text = "$ " + CentToDollar(price);
			date_obj.GetComponent<Text> ().text = payment_time;
			paymentOption_obj.GetComponent<Text> ().text = method;

			salesSlip_obj.GetComponent<SalesSlipManager> ().receiptUrl = receipt;
			salesSlip_obj.GetComponent<SalesSlipManager> ().soundCtrl = soundCtrl;

		}

	}
		
	/// <summary>
	/// Turns a cent string into dollars by inserting a point before the last two digits: "1999"
	/// gives "19.99", "250" gives "2.50", "25" gives "0.25", "5" gives "0.05", and "0" stays "0".
	/// Strings of length 0 or more than 9 come back unchanged.
	/// </summary>
	string CentToDollar(string _cent){

		switch (_cent.Length) {

		case 1:

			if (_cent.Equals ("0")) {
				_cent = "0";
			
			} else {
				_cent = "0.0" + _cent;
			}

			break;

		case 2:

			_cent = "0." + _cent;

			break;

		case 3:

			_cent = _cent.Insert (1, ".");

			break;

		case 4:

			_cent = _cent.Insert (2, ".");

			break;

		case 5:

			_cent = _cent.Insert (3, ".");

			break;

		case 6:

			_cent = _cent.Insert (4, ".");

			break;

		case 7:

			_cent = _cent.Insert (5, ".");

			break;

		case 8:

			_cent = _cent.Insert (6, ".");

			break;

		case 9:

			_cent = _cent.Insert (7, ".");

			break;

		}

		if (_cent.Contains ("FREE")) {
			return _cent;
		} else {
			return _cent;
		}

	}

	/// <summary>
	/// Downloads the thumbnail URL stored in entry i. The white texture only supplies a starting
	/// size; LoadImageIntoTexture replaces the size and pixels with the downloaded image.
	/// Apply(true) builds the mipmaps the trilinear filter uses.
	/// </summary>
	IEnumerator GetThumbnail(int i, GameObject _itemObj){

		string thumbUrl = json_purchaseItem [i] ["thumb"].ToString ();
		WWW thumb = new WWW(thumbUrl);

		yield return thumb;

		_itemObj.GetComponent<RawImage>().texture = Texture2D.whiteTexture;

		int w = _itemObj.GetComponent<RawImage>().texture.width;
		int h = _itemObj.GetComponent<RawImage>().texture.height;

		Texture2D tex2D = new Texture2D (w, h);

		thumb.LoadImageIntoTexture (tex2D);
		tex2D.Apply (true);
		tex2D.filterMode=FilterMode.Trilinear;

		_itemObj.GetComponent<RawImage>().texture = tex2D;

		// Dimming needs status to be exactly "false", while the overlay in GetContentsInfo shows
		// for any status other than "true".
		if(json_purchaseItem [i] ["status"].ToString ().Equals("false")){

			_itemObj.GetComponent<RawImage> ().color = new Color32 (50, 50, 50, 255);

		}

	}
		
}
