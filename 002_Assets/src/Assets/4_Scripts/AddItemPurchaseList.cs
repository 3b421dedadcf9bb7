/*
 * Fetches the signed-in member's purchase log from a web server and builds a scrolling list of
 * purchase entries from the JSON reply. GetPurchaseList first checks reachability, then polls
 * until the shared WWWHelper is free before posting the request. The response handler parses the
 * array and either alerts on an empty history or clears and rebuilds the list. Entries are added
 * in pages of up to ten: the first page after a short delay, and later pages when a collider
 * tagged MoreItem enters this object's trigger. posY, itemNum and the bundle object carry the
 * layout state between pages.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;

public class AddItemPurchaseList : MonoBehaviour {

	//Item
	public GameObject itemObject;
	public GameObject itemObjectBundle;
	private GameObject itemObject_prv;
	private GameObject itemObjectBundle_prv;
	private RectTransform itemObjectRect;
	/// <summary>
	/// DestroyItem sets this back to true, so the next AddItem creates a fresh bundle to parent the
	/// entries under.
	/// </summary>
	private bool firstAddedItem = true;

	public RectTransform scrollPanel;
	/// <summary>
	/// Running vertical offset for the next entry; each added entry advances it by its own height
	/// plus padd_y.
	/// </summary>
	public float posY;
	public float padd_y;
	/// <summary>
	/// Index of the next JSON record to show, which is also the number of records already shown.
	/// </summary>
	public int itemNum;

	[HideInInspector]
	JsonData json_purchase;
	private int jsonCount_purchase;

	public LoadingImgCtrl loadingImgCtrl;

	public DataContainer dataContainer;

	public AlertMessageCtrl alertMessageCtrl;

	// for sound
	public SoundCtrl soundCtrl;

	// paymentCtrl
	public PaymentCtrl paymentCtrl;

	// for similtaneously accessing the webserver
	public VRCursorManager vrCursorManager;
	public WWWHelper helper;
	
	/// <summary>
	/// Set after a full page of ten is added and cleared when a MoreItem trigger schedules the next
	/// page. This keeps only one page load pending at a time, and no load is armed once the data
	/// runs out.
	/// </summary>
	public bool invokeCheck;

	public void GetPurchaseList(){
		// network check
		if( Application.internetReachability.Equals( NetworkReachability.NotReachable ) ) {
			// With no connection, the flag is saved and a localized alert is shown; no request is
			// made.
			Save.SaveBool("network_connected", false);
			string networkMsg = string.Empty;
			if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
				networkMsg = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
				
			} else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
				networkMsg = "No network connected.\nNetwork connection needs to be checked.";
				
			} else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)) {
				networkMsg = "无网络连接。\n网络连接需要进行检查。";
				
			} else {
				networkMsg = "No network connected.\nNetwork connection needs to be checked.";
			}
			alertMessageCtrl.ShowAlertMessage( networkMsg, 3f, 0.01f );
			
		}else{
			helper = WWWHelper.Instance;
			// Polls every 0.01 s because other components share the helper singleton and only one
			// request may use it at a time.
			InvokeRepeating( "SimultaneousUse_purchase", 0f, 0.01f );
		}
	}
	private void SimultaneousUse_purchase(){
		// Claims the helper and stops polling in the same call; OnHttpRequest_purchase releases
		// the claim on both error and success.
		if ( !helper.isUsingHelper ) {
			UseWWWServer_purchase();
			helper.isUsingHelper = true;
			CancelInvoke( "SimultaneousUse_purchase" );
		}
	}

	private void UseWWWServer_purchase() {
		string url = "https://www.vrshop.example/vrworld/contents_payment_log.php";
		Dictionary<string,string> paramDic = new Dictionary<string, string>();
		
		// The stored member_id selects whose payment log the server returns.
		paramDic.Add("member_id", Load.LoadString("member_id") );
		
		helper.OnHttpRequest += OnHttpRequest_purchase;
		helper.post(100, url, paramDic);
	}
	
	private void OnHttpRequest_purchase(int id, WWW www) {
		// On a transport error the spinner stops and the helper is released, and any existing list
		// is left as it is.
		if(www.error != null) {
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			helper.isUsingHelper = false;
			return;
		}
		
		Debug.Log(www.text);
		Debug.Log("json count: " + jsonCount_purchase);
		
		// The reply is read as a JSON array of purchase records, and Count is its length.
		json_purchase = JsonMapper.ToObject( www.text );
		jsonCount_purchase = json_purchase.Count;
		helper.isUsingHelper = false;

		if( jsonCount_purchase.Equals( 0 ) ){
			string alertMsg = string.Empty;
			if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
				alertMsg = "구매한 컨텐츠가 없습니다.";
				
			} else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
				alertMsg = "No purchase history";
				
			} else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)) {
				alertMsg = "没有购买历史";
				
			} else {
				alertMsg = "No purchase history";
			}
			alertMessageCtrl.ShowAlertMessage(alertMsg, 3f, 0.01f);
			loadingImgCtrl.CancelRotating();
		}else{
		
			InitializePurchaseList();
		}
	}

	/// <summary>
	/// Clears any previous list, shows the spinner and adds the first page after half a second;
	/// AddItemFunction stops the spinner.
	/// </summary>
	public void InitializePurchaseList(){
		DestroyItem();
		Debug.Log("purchase list has been initialized.");

		loadingImgCtrl.RotateLoadingImg();
		Invoke("AddItemFunction", 0.5f);
	}

	private void DestroyItem(){
		if( itemObjectBundle_prv != null ){
			firstAddedItem = true;
			DestroyObject( itemObjectBundle_prv );
			itemNum = 0;
			posY = 0f;
			scrollPanel.sizeDelta = Vector2.zero;
		}
	}

	private void AddItemFunction(){
	
		// Pages hold ten records. With 25 records, itemNum 0 and 10 each add ten and arm
		// invokeCheck; at 20, 20 > 15, so the last 5 are added and invokeCheck stays false, which
		// ends paging.
		if( itemNum > ( jsonCount_purchase - 10 ) ){
			int countLeft = jsonCount_purchase - itemNum;
			for( int i = 0; i < countLeft; i ++ ){
				AddItem();
			}
		}else{
			for( int i = 0; i < 10; i ++ ){
				AddItem();
			}
			invokeCheck = true;
		}
		
		loadingImgCtrl.CancelRotating();
	}
	
	private void OnTriggerEnter( Collider other ){
		if( other.gameObject.CompareTag( "MoreItem" ) ){
			if( invokeCheck ){
				Invoke( "AddItemFunction", 0.5f );
				invokeCheck = false;
			}
		}
	}

	private void AddItem(){

		// The bundle is created once per list and copies this object's rotation. Every entry is
		// parented under it, so DestroyItem can remove the whole list at once.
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
		// Entries stack downward from the bundle origin at -posY.
		itemObjectRect.localPosition = new Vector3( 0, -posY, 0 );
		itemObjectRect.GetComponent<RectTransform>().localScale = Vector3.one;
		itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;
		
		// set the purchase items
		PurchaseItemDetail purchaseItemDetail = itemObject_prv.GetComponent<PurchaseItemDetail>();
		purchaseItemDetail.dataContainer = dataContainer;
		
		purchaseItemDetail.id = json_purchase[itemNum]["id"].ToString();
		purchaseItemDetail.payer = json_purchase[itemNum]["payer"].ToString();
		purchaseItemDetail.contents_id = json_purchase[itemNum]["contents_id"].ToString();
		purchaseItemDetail.price = json_purchase[itemNum]["price"].ToString();
		
		itemObject_prv.transform.FindChild( "SalesSlip" ).GetComponent<VR_SalesSlipManager>().vrCursorManager = vrCursorManager;
 
		string payMethod = string.Empty;
		// A method string containing the Korean credit-card term is shown in the system language;
		// any other method is shown as the server sent it.
		if( json_purchase[itemNum]["method"].ToString().Contains("신용카드") ){
			if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
				payMethod = "신용카드";
				
			} else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
				payMethod = "Credit Card";
			} else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)) {
				payMethod = "信用卡";
			} else {
				payMethod = "Credit Card";
			}
		}else{
			payMethod = json_purchase[itemNum]["method"].ToString();
		}
		
		purchaseItemDetail.method = payMethod;
		
		purchaseItemDetail.receipt = json_purchase[itemNum]["receipt"].ToString();
		purchaseItemDetail.payment_time = json_purchase[itemNum]["payment_time"].ToString();
		
		purchaseItemDetail.soundCtrl = soundCtrl;
		purchaseItemDetail.paymentCtrl = paymentCtrl;
		purchaseItemDetail.transform.FindChild( "SalesSlip" ).GetComponent<SalesSlipManager>().alertMessageCtrl = alertMessageCtrl;
		purchaseItemDetail.transform.FindChild( "SalesSlip" ).GetComponent<SalesSlipManager>().soundCtrl = soundCtrl;
		
		posY = posY + itemObjectRect.rect.height + padd_y;
		itemNum++;
		itemObject_prv.name = "Purchase" + itemNum.ToString();

		// posY already includes a trailing padd_y, so the panel gets one extra gap while records
		// remain and drops that gap after the last. Three 100-high entries with padd_y 10 give
		// posY 330 and a final height of 320.
		if( itemNum < jsonCount_purchase ){
			scrollPanel.sizeDelta = new Vector2( scrollPanel.rect.width, posY + padd_y );
		}else{
			scrollPanel.sizeDelta = new Vector2( scrollPanel.rect.width, posY - padd_y );
		}

		// Moves the panel's box collider center down to minus the panel height, so it follows the
		// bottom edge as the list grows.
		scrollPanel.GetComponent<BoxCollider>().center = new Vector3( 0, -scrollPanel.GetComponent<RectTransform>().rect.height, 0 );
	}
}
