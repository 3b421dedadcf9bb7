using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Games.Tests
{
	/// <summary>VR WORLD Home-Scene, account and settings side: each job from the app's start (login, then
	/// Home-Scene) on typed input, against the server stand-in.</summary>
	public class HomeSettingsTests
	{
		/// <summary>
		/// Password is reused later as the "current" password on the password and delete panels,
		/// and in direct login posts, so those checks depend on it matching the account's password.
		/// </summary>
		const string Email = "member@test.example", Password = "abc1234";
		/// <summary>
		/// Every canvas path is built as C plus a panel-relative path; the trailing slash lets
		/// callers append a child name directly.
		/// </summary>
		const string C = "Home_Canvas/";

		/// <summary>
		/// Every test starts here, so each one begins logged in on Home-Scene with the same
		/// credentials.
		/// </summary>
		static ScenePlayer Home() { return Harness.LoginToHome(Email, Password); }

		/// <summary>
		/// kv is read as alternating field name and value pairs, e.g. ("member_id", "5") becomes
		/// one form field member_id=5.
		/// </summary>
		static string Post(string page, params string[] kv)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			// An odd number of arguments makes kv[i + 1] throw IndexOutOfRangeException. A
			// repeated name keeps its last value, because the indexer overwrites the entry.
			for (int i = 0; i < kv.Length; i += 2) form[kv[i]] = kv[i + 1];
			// The call blocks on .Result and returns the body text whatever the HTTP status, so
			// tests match on reply text rather than status codes.
			using (HttpClient http = new HttpClient())
				return http.PostAsync(WWW.serverAddress + "/vrworld/" + page, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// Commands run strictly in the given order; "wait n" is just another command in the list,
		/// so it orders the steps in the same way.
		/// </summary>
		static void Do(ScenePlayer p, params string[] commands) { foreach (string c in commands) p.Do(c); }
		static string Text(string path) { return Harness.Get<Text>(path).text; }
		static string Input(string path) { return Harness.Get<InputField>(path).text; }
		/// <summary>
		/// activeInHierarchy is false whenever any parent is inactive, so a child inside a closed
		/// panel reads as inactive.
		/// </summary>
		static bool Active(string path) { return SceneTable.Lookup(path).activeInHierarchy; }
		/// <summary>
		/// The canvas alert is the toast read in app mode.
		/// </summary>
		static string Toast() { return Text(C + "AlertMessage/AlertMessageText"); }
		/// <summary>
		/// In VR mode the tests read the toast from this alert under the VR camera rig instead of
		/// the canvas one.
		/// </summary>
		static string VRToast() { return Text("VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/AlertMessage/AlertMessageText"); }

		// app mode -> VR (HMD) mode: the gaze cursor selects what it rests on (cursor time 0 s: at once)
		static void ToVR(ScenePlayer p) { Do(p, "click " + C + "MainPanel/ModeChangeButton", "wait 1"); }

		/// <summary>
		/// The one-second waits separate the clicks, so the settings panel is open before its
		/// sub-button is clicked and the sub-panel before the test goes on.
		/// </summary>
		static void OpenSettings(ScenePlayer p, string button)
		{
			Do(p, "click " + C + "MainPanel/SettingsButton", "wait 1", "click " + C + "SettingsPanel/" + button, "wait 1");
		}

		// ---------- my info ----------
		[Fact]
		public void MyInfo_ShowsMemberData_PhoneAndJobEditsAreSavedAndShownAgain()
		{
			// The field values checked next are the member data the account starts with after
			// login.
			ScenePlayer p = Home();
			OpenSettings(p, "Button_myInfo");
			Assert.Equal(Email, Input(C + "MyInfoPanel/Email_InputField"));
			Assert.Equal("Tester (M / 01 JAN 1990)", Input(C + "MyInfoPanel/PersonalInfo_InputField"));
			Assert.Equal("01012345678", Input(C + "MyInfoPanel/PhoneNumber_InputField"));
			Assert.Equal("IT, Information Communication", Text(C + "MyInfoPanel/Job_Button/Job_ButtonText"));

			// The new phone number goes into the local "phone" key and also to the server.
			// member_data's reply wraps fields in '$', so "$01099998888$" matches the whole field,
			// not just part of a longer value.
			Do(p, "type " + C + "MyInfoPanel/PhoneNumber_InputField 01099998888", "click " + C + "MyInfoPanel/Button_confirm", "wait 0.5");
			Assert.Equal("Your information has been modified.", Toast());
			Assert.Equal("01099998888", Load.LoadString("phone"));
			Assert.Contains("$01099998888$", Post("member_data.php", "member_id", Load.LoadString("member_id")));

			// the job from the server's list
			Do(p, "click " + C + "MyInfoPanel/Job_Button", "wait 1", "click " + C + "JobPanel/JobScroll/JobList/JobItemBundle(Clone)/JobItem2", "wait 1");
			// Picking a job closes JobPanel and writes the label onto the My Info job button, but
			// the choice is only sent when Button_confirm is clicked.
			Assert.False(Active(C + "JobPanel"));
			Assert.Equal("Business, Office, Finance", Text(C + "MyInfoPanel/Job_Button/Job_ButtonText"));
			Do(p, "click " + C + "MyInfoPanel/Button_confirm", "wait 0.5");
			// The server reply holds the job category text, not the English label shown on the
			// button.
			Assert.Contains("$경영·사무·금융·보험$", Post("member_data.php", "member_id", Load.LoadString("member_id")));

			// reopened in VR mode by gaze: member_data shows the change
			Do(p, "click " + C + "MyInfoPanel/Button_close", "wait 1", "type " + C + "MyInfoPanel/PhoneNumber_InputField x");
			// The second half switches to VR mode and reopens My Info by gaze, checking that gaze
			// reaches the same data as clicks do.
			ToVR(p);
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_myInfo", "wait 1");
			Assert.True(Active(C + "MyInfoPanel"));
			Assert.Equal("01099998888", Input(C + "MyInfoPanel/PhoneNumber_InputField"));
			Assert.Equal("Business, Office, Finance", Text(C + "MyInfoPanel/Job_Button/Job_ButtonText"));
		}

		// ---------- change password (in VR mode, by gaze) ----------
		[Fact]
		public void ChangePassword_OldOneChecked_NewOneNeededToLogIn_EvenAfterTheNextMyInfoSave()
		{
			// The whole flow runs in VR mode, so confirms are made by gaze and messages appear in
			// the VR toast.
			ScenePlayer p = Home();
			ToVR(p);
			string cp = C + "ChangePasswordPanel/";
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_myInfo", "wait 1",
				"gaze " + C + "MyInfoPanel/Button_changePassword", "wait 1");
			// All three fields are filled, so the only thing that can fail is the current-password
			// check.
			Do(p, "type " + cp + "CurrentPassword_InputField wrong99", "type " + cp + "NewPassword_InputField new5678", "type " + cp + "ConfirmNewPassword_InputField new5678",
				"gaze " + cp + "Button_confirm", "wait 0.5");
			// Only the current-password field is retyped on the retry; the new-password fields
			// keep "new5678".
			Assert.Equal("Current password is not correct.", VRToast());
			Do(p, "type " + cp + "CurrentPassword_InputField " + Password, "gaze " + cp + "Button_confirm", "wait 0.5");
			Assert.Equal("Password has been changed.", VRToast());
			// A direct login with the old password now fails; the assertion matches text in the
			// server's reply, not a status code.
			Assert.Contains("비밀번호 다름", Post("member_login.php", "email", Email, "password", Password));

			// the next My Info save sends the saved password: it must be the new one
			Do(p, "gaze " + cp + "Button_myInfo", "wait 1",
				"type " + C + "MyInfoPanel/PhoneNumber_InputField 01055556666", "gaze " + C + "MyInfoPanel/Button_confirm", "wait 0.5");
			Assert.Equal("Your information has been modified.", VRToast());
			// Logging in with "new5678" still succeeds after the My Info save. That save sends the
			// stored password, so it must hold the new value, or the old one would be written
			// back.
			Assert.Contains("성공", Post("member_login.php", "email", Email, "password", "new5678"));
		}

		// ---------- delete account (the dialog answered by gaze) ----------
		[Fact]
		public void DeleteAccount_ReasonPasswordDialog_KeysAndFoldersGo_StartSceneLoads_LoginFails()
		{
			ScenePlayer p = Home();
			// The member id is read before deletion, because member_id is cleared when the account
			// is deleted.
			string id = Load.LoadString("member_id");
			// The folder is created under the player's persistent data path with the content
			// subfolders and a data file. Registering it under "folders" + id gives deletion
			// something real to remove: for an id "7" the key is "folders7".
			string folder = Path.Combine(Application.persistentDataPath, "content_1");
			foreach (string sub in new[] { "DataFile", "Object", "Sound", "Texture", "Video" }) Directory.CreateDirectory(Path.Combine(folder, sub));
			File.WriteAllText(Path.Combine(folder, "DataFile", "VRWORLD_data.txt"), "x");
			Save.SaveStringArray("folders" + id, new[] { "content_1" });

			ToVR(p);
			string d = C + "DeleteAccountPanel/", w = C + "AlertWindowPanel/AlertWindow/";
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_myInfo", "wait 1",
				"gaze " + C + "MyInfoPanel/Button_deleteAccount", "wait 1", "type " + d + "DeleteReason_InputField not using it",
				"type " + d + "ConfirmPassword_InputField " + Password, "gaze " + d + "Button_confirm", "wait 0.1");
			// The dialog appears only 0.1 s after the confirm gaze, before any deletion happens.
			Assert.Equal("Are you sure\nyou want to unregister?", Text(w + "AlertMessage"));
			// Cancelling leaves the account active on the server; its status text is checked
			// straight away.
			Do(p, "gaze " + w + "Button_cancel", "wait 1");
			Assert.False(Active(C + "AlertWindowPanel"));
			Assert.Contains("정상", Post("member_data.php", "member_id", id));

			// Confirm is gazed twice: once on the delete panel to open the dialog, then on the
			// dialog itself.
			Do(p, "gaze " + d + "Button_confirm", "wait 0.1", "gaze " + w + "Button_confirm", "wait 0.5");
			Assert.Equal("Unregistration was successful.\nYou will move to Start place.", VRToast());
			// Both keys read back as the empty string, and the registered content folder no longer
			// exists.
			Assert.Equal("", Load.LoadString("member_id"));
			Assert.Equal("", Load.LoadString("password"));
			Assert.False(Directory.Exists(folder));
			// The move to Start-Scene follows a delay, so the scene is checked only after four
			// seconds.
			Do(p, "wait 4");
			Assert.Equal("Start-Scene", Engine.sceneName);
			// A login with the old credentials now gets the server's reply for an unknown account.
			Assert.Contains("없는 계정", Post("member_login.php", "email", Email, "password", Password));
		}

		// ---------- card ----------
		[Fact]
		public void Card_BrandFromCheck_TokenRefusedByBilling_NothingSaved_BetaMemberBlocked()
		{
			ScenePlayer p = Home();
			string id = Load.LoadString("member_id"), k = C + "CardInfoPanel/";
			OpenSettings(p, "Button_myInfo");
			// Typing the number alone, with a one-second wait, updates the brand logos before any
			// confirm.
			Do(p, "click " + C + "MyInfoPanel/CardInfo_Button", "wait 1", "type " + k + "CardNumber_InputField 4242424242424242", "wait 1");
			// The detected brand's logo is drawn nearly opaque and the other brand's logo faded.
			// The 0.9 and 0.5 thresholds check this without relying on an exact alpha value.
			Assert.True(Harness.Get<Image>(k + "Logo_visa").color.a > 0.9f);
			Assert.True(Harness.Get<Image>(k + "Logo_masterCard").color.a < 0.5f);
			Do(p, "type " + k + "ExpiryDateMM_InputField 12", "type " + k + "ExpiryDateYY_InputField 30", "type " + k + "CVC_InputField 123",
				"click " + k + "Button_confirm", "wait 0.5");
			// Billing refuses the card token, so nothing is stored under "card" + id and the card
			// panel stays open.
			Assert.Equal("Wrong card information.", Toast());
			Assert.Empty(Load.LoadStringArray("card" + id));
			// k ends in '/', so TrimEnd gives the panel's own path for the active check.
			Assert.True(Active(k.TrimEnd('/')));

			// Adding the member id to the betaMember_id array makes the next open of the card
			// panel fail with a toast, and the panel stays closed.
			Save.SaveStringArray("betaMember_id", new[] { id });
			Do(p, "click " + k + "Button_back", "wait 1", "click " + C + "MyInfoPanel/CardInfo_Button", "wait 0.5");
			Assert.Equal("Not available for beta account.", Toast());
			Assert.False(Active(k.TrimEnd('/')));
		}

		// ---------- purchases, receipt ----------
		[Fact]
		public void Purchases_EmptyListSaysSo_ThenTheLogsRowsShow_ReceiptByGazeShowsItsMessage()
		{
			ScenePlayer p = Home();
			OpenSettings(p, "Button_purchaseList");
			// With no purchases, the list panel shows a toast instead of rows.
			Assert.Equal("No purchase history", Toast());

			// Payments must be accepted before Buy returns true for content "2". That content
			// gives the single row checked below.
			ServerStandIn.PaymentsAccepted = true;
			Assert.True(ServerStandIn.Buy(Load.LoadString("member_id"), "2"));
			// The list is closed and reopened in VR mode, so the new purchase is loaded when the
			// panel opens again.
			Do(p, "click " + C + "PurchaseListPanel/Button_close", "wait 1");
			ToVR(p);
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_purchaseList", "wait 1");
			string row = C + "PurchaseListPanel/Scroll/Content/PurchaseItemBundle(Clone)/Purchase1/";
			Assert.Equal("Roller Coaster", Text(row + "Title"));
			Assert.Equal("$ 1.99", Text(row + "Price"));
			Assert.Equal("Credit Card", Text(row + "PaymentOption"));
			// There is no second row, so exactly one purchase is listed.
			Assert.Null(SceneTable.Lookup(C + "PurchaseListPanel/Scroll/Content/PurchaseItemBundle(Clone)/Purchase2"));

			// Gazing the sales slip only shows a toast here; the test checks the message, not any
			// email.
			Do(p, "gaze " + row + "SalesSlip", "wait 0.5");
			Assert.Equal("Check the email that's just sent.", VRToast());
		}

		// ---------- app settings ----------
		[Fact]
		public void AppSettings_EachChoiceSaved_AndShownWhenTheSceneOpensAgain()
		{
			ScenePlayer p = Home();
			string a = C + "AppSettingsPanel/";
			ToVR(p);   // in VR mode by gaze: the sliders' marks are picked by gaze
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_appSettings", "wait 1");
			// Each slider takes the value of the mark gazed. The short waits let each selection
			// land before the next gaze.
			Do(p, "gaze " + a + "VRCameraPos_Slider/SliderSubText_2", "wait 0.2", "gaze " + a + "CursorTime_Slider/SliderSubText_2", "wait 0.2");
			Do(p, "click " + a + "PushAlert_Buttons/OffButton", "click " + a + "KeepVRMode_Buttons/VRButton", "click " + a + "ClickOption_Buttons/TouchButton",
				"click " + a + "Network_Buttons/DataButton");
			// Push off is saved as -1 and mirrored as the "false" push tag.
			Assert.Equal(-1, Load.LoadInt("pushOn"));
			Assert.Equal("false", OneSignal.tags["pushoption"]);
			Assert.True(Load.LoadBool("saveVRMode"));
			Assert.True(Load.LoadBool("select_option"));
			Assert.Equal("data", Load.LoadString("network_option"));
			// The camera-position mark 2 is stored as 2, but cursor-time mark 2 is stored as 3.
			// The cursor manager applies that 3 at once as its 3 s animation limit.
			Assert.Equal(2, Load.LoadInt("VRCameraPos"));
			Assert.Equal(3, Load.LoadInt("cursorTime"));
			Assert.Equal(3f, Harness.Get<VRCursorManager>("VRCursorManager").animationTimeLimit);

			// Reloading the scene rebuilds every widget, so the checks below can only pass if each
			// choice is restored from its saved key.
			Do(p, "scene Home-Scene", "wait 1");
			// Both sliders show mark 2 again, even though cursorTime holds 3, so the slider
			// position is derived back from the saved value.
			Assert.Equal(2f, Harness.Get<Slider>(a + "VRCameraPos_Slider").value);
			Assert.Equal(2f, Harness.Get<Slider>(a + "CursorTime_Slider").value);
			// This is the colour a selected choice button shows; each saved option's button must
			// have it after the reload.
			Color on = new Color(0.2f, 0.6666667f, 1, 1);
			Assert.Equal(on, Harness.Get<Image>(a + "PushAlert_Buttons/OffButton").color);
			Assert.Equal(on, Harness.Get<Image>(a + "KeepVRMode_Buttons/VRButton").color);
			Assert.Equal(on, Harness.Get<Image>(a + "ClickOption_Buttons/TouchButton").color);
			Assert.Equal(on, Harness.Get<Image>(a + "Network_Buttons/DataButton").color);
			Assert.Equal(3f, Harness.Get<VRCursorManager>("VRCursorManager").animationTimeLimit);

			// With the touch click option saved, the test follows each gaze with a magnet command
			// before waiting.
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "magnet", "wait 1", "gaze " + C + "SettingsPanel/Button_appSettings", "magnet", "wait 1");   // the touch option
			Do(p, "click " + a + "PushAlert_Buttons/OnButton");   // push saved off, switched on again
			Assert.Equal("true", OneSignal.tags["pushoption"]);
		}

		// ---------- log out ----------
		[Fact]
		public void LogOut_DialogThenKeysDeleted_StartSceneLoads()
		{
			ScenePlayer p = Home();
			OpenSettings(p, "Button_appSettings");
			Do(p, "click " + C + "AppSettingsPanel/LogOut_Button");
			// The log-out dialog warns that local data will be removed; cancelling must leave
			// member_id set.
			Assert.Contains("Every local data will be removed", Text(C + "AlertWindowPanel/AlertWindow/AlertMessage"));
			Do(p, "click " + C + "AlertWindowPanel/AlertWindow/Button_cancel", "wait 1");
			Assert.NotEqual("", Load.LoadString("member_id"));
			Do(p, "click " + C + "AppSettingsPanel/Button_close", "wait 1");
			ToVR(p);
			// The confirm in VR mode goes by gaze; the dialog appears within 0.1 s of the log-out
			// gaze.
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_appSettings", "wait 1",
				"gaze " + C + "AppSettingsPanel/LogOut_Button", "wait 0.1", "gaze " + C + "AlertWindowPanel/AlertWindow/Button_confirm", "wait 1");
			// After confirming, Start-Scene loads and the member_id, email and password keys all
			// read back empty.
			Assert.Equal("Start-Scene", Engine.sceneName);
			Assert.Equal("", Load.LoadString("member_id"));
			Assert.Equal("", Load.LoadString("email"));
			Assert.Equal("", Load.LoadString("password"));
		}

		// ---------- app info, terms ----------
		[Fact]
		public void AppInfo_VersionDeviceWebsiteAndMadeByPage_TermsTextFromAdminData()
		{
			ScenePlayer p = Home();
			string i = C + "AppInfoPanel/";
			OpenSettings(p, "Button_appSettings");
			Do(p, "click " + C + "AppSettingsPanel/AppInfo_Button", "wait 1");
			Assert.True(Active(i.TrimEnd('/')));
			// The device line is fixed text for Android.
			Assert.Equal("For Android", Text(i + "DeviceInfo_Text"));
			// The displayed version must match the first three parts (major.minor.build) of the
			// assembly version of the type that owns the panel.
			Assert.Equal(typeof(AppInfoManager).Assembly.GetName().Version.ToString(3), Text(i + "AppVersion_TextInfo"));   // the project file's version
			// The URL list is cleared first, so the assertion sees only what this click opens.
			Application.openedURLs.Clear();
			Do(p, "click " + i + "Go2BraviRexWebSite_Button");
			// Exactly one URL is opened, which also shows the click does not open it twice.
			Assert.Equal(new[] { "http://www.brightfield.example/" }, Application.openedURLs);
			Do(p, "click " + i + "MemberInfo_Button", "wait 1");
			Assert.True(Active(C + "MemberInfoPanel"));
			Do(p, "click " + C + "MemberInfoPanel/Button_back", "wait 1");
			Assert.False(Active(C + "MemberInfoPanel"));

			// The terms body is filled when its panel opens.
			Do(p, "click " + i + "TermsOfUse_Button", "wait 1");
			Assert.StartsWith("Article 1 (Purpose)\nThese terms set the conditions", Text(C + "TermsOfUsePanel_appInfo/TermsOfUse_Body"));
			Do(p, "click " + C + "TermsOfUsePanel_appInfo/Button_back", "wait 1");
			Assert.False(Active(C + "TermsOfUsePanel_appInfo"));
			// The terms body is emptied again when its panel closes.
			Assert.Equal("", Text(C + "TermsOfUsePanel_appInfo/TermsOfUse_Body"));
		}

		/// <summary>
		/// In VR mode the same website button only shows a toast and opens no URL.
		/// </summary>
		[Fact]
		public void AppInfo_InVRMode_WebsiteButtonByGazeOnlyAlerts()
		{
			ScenePlayer p = Home();
			ToVR(p);
			Application.openedURLs.Clear();
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_appSettings", "wait 1",
				"gaze " + C + "AppSettingsPanel/AppInfo_Button", "wait 1", "gaze " + C + "AppInfoPanel/Go2BraviRexWebSite_Button", "wait 0.5");
			Assert.Equal("Available in Normal mode only.", VRToast());
			Assert.Empty(Application.openedURLs);
		}

		// ---------- ask, Q&A ----------
		[Fact]
		public void Ask_QuestionSentAndConfirmed_EmptyOneRefused()
		{
			ScenePlayer p = Home();
			OpenSettings(p, "Button_customerService");
			string q = C + "AddQuestionPanel/";
			// Confirming with an empty field is refused with a toast, before anything is sent.
			Do(p, "click " + C + "CustomerServicePanel/Question_Button", "wait 1", "click " + q + "Button_confirm");
			Assert.Equal("Input your question.", Toast());
			Do(p, "type " + q + "AddQuestion_InputField How do I get a refund?");
			Assert.Equal("22 / 100자", Text(q + "CharacterLengthText"));
			Do(p, "click " + q + "Button_confirm", "wait 1");
			Assert.Equal("Your Question has been sent successfully.", Toast());
			// After sending, the panel closes and its field is cleared, so the next question
			// starts empty.
			Assert.False(Active(C + "AddQuestionPanel"));
			Assert.Equal("", Input(q + "AddQuestion_InputField"));
			// The question is checked in the server's Q&A list for this member, not only through
			// the toast.
			Assert.Contains("How do I get a refund?", Post("qna_list.php", "member_id", Load.LoadString("member_id")));
		}

		[Fact]
		public void QnA_NoneSaysSo_ThenTheMembersQuestionsTenAPage_ByGaze()
		{
			ScenePlayer p = Home();
			ToVR(p);
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_customerService", "wait 1",
				"gaze " + C + "CustomerServicePanel/QnA_Button", "wait 1");
			// With no questions, the list shows a toast instead of rows.
			Assert.Equal("No question", VRToast());
			// The twelve questions go straight to the server, so the open list has to be closed
			// and reopened to reload them.
			for (int n = 1; n <= 12; n++) Post("qna_add.php", "member_id", Load.LoadString("member_id"), "question", "question " + n);
			Do(p, "gaze " + C + "QnAListPanel/Button_back", "wait 1", "gaze " + C + "CustomerServicePanel/QnA_Button", "wait 1");
			string list = C + "QnAListPanel/Scroll/Content/QnAItemBundle(Clone)/";
			// Newest comes first: QnAItem1 is "question 12".
			Assert.Equal("question 12", Text(list + "QnAItem1/Question/QuestionText"));
			Assert.Equal("Tester", Text(list + "QnAItem1/Question/Writer"));
			// Only ten rows load per page, so QnAItem10 exists but QnAItem11 does not yet.
			Assert.NotNull(SceneTable.Lookup(list + "QnAItem10"));
			Assert.Null(SceneTable.Lookup(list + "QnAItem11"));
			// Scrolling the content loads the next page, rows 11 and 12; the last row holds the
			// oldest question.
			Do(p, "scroll " + C + "QnAListPanel/Scroll/Content", "wait 1");
			Assert.Equal("question 1", Text(list + "QnAItem12/Question/QuestionText"));
			// activeSelf is used because the check is on the Answer object's own flag: it stays
			// hidden while a question has no answer.
			Assert.False(SceneTable.Lookup(list + "QnAItem12/Answer").activeSelf);
		}

		// ---------- background music ----------
		[Fact]
		public void Bgm_OffSavedAndApplied_StaysOffWhenTheSceneOpensAgain()
		{
			ScenePlayer p = Home();
			// This AudioSource belongs to the first scene instance, so after the reload the test
			// looks the source up again instead of reusing it.
			AudioSource bgm = Harness.Get<SoundCtrl>("SoundRoot").bgm;
			Assert.False(bgm.mute);
			// One click mutes the music, saves isMute as true and relabels the button with the
			// action that turns the music back on.
			Do(p, "click " + C + "MainPanel/SoundButton");
			Assert.True(Load.LoadBool("isMute"));
			Assert.True(bgm.mute);
			Assert.Equal("BGM On", Text(C + "MainPanel/SoundButton/SoundButtonText"));
			// After the reload, the saved isMute key must put the new scene's music into the muted
			// state.
			Do(p, "scene Home-Scene", "wait 1");
			Assert.True(Harness.Get<SoundCtrl>("SoundRoot").bgm.mute);
			Assert.Equal("BGM On", Text(C + "MainPanel/SoundButton/SoundButtonText"));
			ToVR(p);
			// In VR mode a gaze on the same button unmutes and clears the saved flag.
			Do(p, "gaze " + C + "MainPanel/SoundButton", "wait 0.2");
			Assert.False(Load.LoadBool("isMute"));
			Assert.False(Harness.Get<SoundCtrl>("SoundRoot").bgm.mute);
		}

		// ---------- VR mode, camera mode ----------
		[Fact]
		public void VRMode_CanvasCameraAndSideBarSwitch_AndBackToAppMode()
		{
			ScenePlayer p = Home();
			// Render mode is the quickest sign of the mode: screen overlay in app mode, world
			// space in VR mode.
			Canvas canvas = Harness.Get<Canvas>("Home_Canvas");
			Assert.Equal(RenderMode.ScreenSpaceOverlay, canvas.renderMode);
			ToVR(p);
			Assert.Equal(RenderMode.WorldSpace, canvas.renderMode);
			// Entering VR mode saves camMode 2 and keepVRMode true, shows the left camera, the
			// gaze cursor and the touch menu, and labels the mode button with the mode it switches
			// back to.
			Assert.Equal(2, Load.LoadInt("camMode"));
			Assert.True(Load.LoadBool("keepVRMode"));
			Assert.True(Active("VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/LeftCam"));
			Assert.True(Active("VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/Cursor"));
			Assert.True(Active(C + "MenuTouchPanel"));
			Assert.Equal("App Mode", Text(C + "MainPanel/ModeChangeButton/ModeChangeButtonText"));
			// The upper side bar's clock text is filled once VR mode is active.
			Assert.NotEqual("", Harness.Get<UpperSideBarManager>(C + "UpperSideBar").timeText.text);

			// Gazing the mode button returns to app mode: the canvas goes back to overlay, the VR
			// camera rig is deactivated and the two keys are reset.
			Do(p, "gaze " + C + "MainPanel/ModeChangeButton", "wait 1");
			Assert.Equal(RenderMode.ScreenSpaceOverlay, canvas.renderMode);
			Assert.False(Active("VRCamera_fibrum"));
			Assert.False(Load.LoadBool("keepVRMode"));
			Assert.Equal(1, Load.LoadInt("camMode"));
			Assert.Equal("HMD VR Mode", Text(C + "MainPanel/ModeChangeButton/ModeChangeButtonText"));
		}

		[Fact]
		public void CamMode_TouchMenuSwapsHmdAndTouchCameras()
		{
			ScenePlayer p = Home();
			ToVR(p);
			string m = C + "MenuTouchPanel/";
			// The bundle button opens the touch menu, and MenuButton1 toggles between the HMD
			// cameras (camMode 2, LeftCam) and the touch camera (camMode 1, MonoCam).
			Do(p, "click " + m + "MenuBundleButton", "click " + m + "MenuButton1", "wait 0.5");
			Assert.Equal(1, Load.LoadInt("camMode"));
			Assert.True(Active("VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/MonoCam"));
			Assert.False(Active("VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/LeftCam"));
			Assert.True(Active(m + "ScreenButton"));
			// The button's label names the mode it would switch to next, so it reads "HMD VR"
			// while touch mode is active.
			Assert.Equal("HMD VR\nMode", Text(m + "MenuButton1/MenuText"));
			// A second toggle returns to camMode 2 and hides the screen button again.
			Do(p, "click " + m + "MenuBundleButton", "click " + m + "MenuButton1", "wait 0.5");
			Assert.Equal(2, Load.LoadInt("camMode"));
			Assert.True(Active("VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/LeftCam"));
			Assert.False(Active(m + "ScreenButton"));
			Assert.Equal("Touch VR\nMode", Text(m + "MenuButton1/MenuText"));
		}

		// ---------- cursor, recenter, look ----------
		[Fact]
		public void Cursor_OffAndOnWithItsToast()
		{
			ScenePlayer p = Home();
			ToVR(p);
			string cursor = "VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/Cursor";
			// A click hides the cursor, shows a toast and flips the button label to the opposite
			// action.
			Do(p, "click " + C + "UpperSideBar/UpperCursorOnOffButton");
			Assert.False(Active(cursor));
			Assert.Equal("Turn cursor off.", VRToast());
			Assert.Equal("Cursor on", Text(C + "UpperSideBar/UpperCursorOnOffButton/UpperCursorOnOffText"));
			// Gaze still selects while the cursor is hidden, and that is how the cursor is
			// switched back on here.
			Do(p, "wait 4", "gaze " + C + "UpperSideBar/UpperCursorOnOffButton", "wait 0.1");
			Assert.True(Active(cursor));
			Assert.Equal("Turn cursor on.", VRToast());
			Assert.Equal("Cursor off", Text(C + "UpperSideBar/UpperCursorOnOffButton/UpperCursorOnOffText"));
		}

		[Fact]
		public void Look_DragTurnsTheViewInVRMode_RecentreTurnsTheUIToIt()
		{
			ScenePlayer p = Home();
			ToVR(p);
			// Because VR mode was kept, the reloaded scene starts in VR mode and the drag turns
			// the camera from the start.
			Do(p, "scene Home-Scene", "wait 1");   // VR mode kept: the drag works from the scene's start
			Transform cam = SceneTable.Lookup("VRCamera_fibrum/VR_Camera/VRCamera").transform;
			// The drag moves 300 pixels sideways and then releases. The camera yaw must leave 0 in
			// either direction, which the 1..359 window checks, since localEulerAngles lies in
			// 0..360.
			Do(p, "drag " + C + "MainPanel -300 0", "up", "wait 0.1");
			float yaw = cam.localEulerAngles.y;
			Assert.True(yaw > 1 && yaw < 359, "yaw " + yaw);
			Do(p, "click " + C + "UpperSideBar/FrontButton");
			// FrontButton turns the UI bundle's local yaw to the camera position's world yaw,
			// within 1 degree.
			Assert.Equal(SceneTable.Lookup("VRCameraPos").transform.eulerAngles.y, SceneTable.Lookup("Objects/UIBundle").transform.localEulerAngles.y, 1);
		}

		// ---------- quit ----------
		[Fact]
		public void Quit_FromTheTouchMenuDialog_EndsTheApp()
		{
			ScenePlayer p = Home();
			ToVR(p);
			// MenuButton2 opens a screen-only quit dialog, which uses separate object names from
			// the shared alert window.
			Do(p, "click " + C + "MenuTouchPanel/MenuBundleButton", "click " + C + "MenuTouchPanel/MenuButton2");
			Assert.Equal("Are you sure to exit VR World?", Text(C + "AlertWindowPanel_screenOnly/AlertWindow_so/AlertMessage_so"));
			// p.quit stays false until the dialog is confirmed.
			Assert.False(p.quit);
			Do(p, "click " + C + "AlertWindowPanel_screenOnly/AlertWindow_so/Button_confirm");
			Assert.True(p.quit);
		}

		[Fact]
		public void Quit_BackKeyOnTheMainPanel_EvenAfterBackWasPressedOnAnotherPanel()
		{
			ScenePlayer p = Home();
			OpenSettings(p, "Button_appSettings");
			// Back on the app settings panel does not open the quit dialog.
			Do(p, "key Back", "wait 0.5");
			Assert.False(Active(C + "AlertWindowPanel"));
			// After the panel closes, Back on the main panel opens the quit dialog. The 1.5 s
			// waits let the panel close before the key is sent.
			Do(p, "click " + C + "AppSettingsPanel/Button_close", "wait 1.5", "key Back", "wait 0.5");
			Assert.Equal("Are you sure to exit VR World?", Text(C + "AlertWindowPanel/AlertWindow/AlertMessage"));
			// Cancelling and pressing Back again reopens the dialog, so a cancel does not stop
			// later Back presses from working.
			Do(p, "click " + C + "AlertWindowPanel/AlertWindow/Button_cancel", "wait 1.5", "key Back", "wait 0.5");
			Assert.True(Active(C + "AlertWindowPanel"));
			Do(p, "click " + C + "AlertWindowPanel/AlertWindow/Button_confirm");
			Assert.True(p.quit);
		}

		// ---------- keyboard ----------
		[Fact]
		public void Keyboard_HangulComposedByGaze_ClosedBackToTheField_NumberPadForThePhone()
		{
			ScenePlayer p = Home();
			ToVR(p);
			string k = C + "KeyBoardPanel_public/", q = C + "AddQuestionPanel/";
			Do(p, "gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_customerService", "wait 1",
				"gaze " + C + "CustomerServicePanel/Question_Button", "wait 1", "gaze " + q + "AddQuestion_InputField", "wait 1");
			Assert.True(Active(k.TrimEnd('/')));
			// The three jamo keys compose into one Hangul syllable in the field rather than three
			// separate characters.
			Do(p, "gaze " + k + "KorKeyBoard/Key_ㅎ", "wait 0.1", "gaze " + k + "KorKeyBoard/Key_ㅏ", "wait 0.1", "gaze " + k + "KorKeyBoard/Key_ㄴ", "wait 0.1");
			Assert.Equal("한", Input(q + "AddQuestion_InputField"));
			// The language key needs a longer wait before the English layout takes gazes; the
			// typed "a" is appended after the syllable.
			Do(p, "gaze " + k + "KorKeyBoard/Key_한영", "wait 1.2", "gaze " + k + "EngKeyBoard/Key_a", "wait 0.1");
			Assert.Equal("한a", Input(q + "AddQuestion_InputField"));
			// Delete removes only the last character, the "a", and leaves the composed syllable
			// whole.
			Do(p, "gaze " + k + "Key_Delete", "wait 0.1");
			Assert.Equal("한", Input(q + "AddQuestion_InputField"));
			// Closing the keyboard sets the current panel back to the field's panel and re-enables
			// the side-bar cursor button's collider.
			Do(p, "gaze " + k + "Button_close", "wait 1");
			Assert.False(Active(k.TrimEnd('/')));
			Assert.Equal("AddQuestionPanel", Harness.Get<CurrentPanelDistinguisher>("CurrentPanelDistinguisher").currentPanelName);
			Assert.True(SceneTable.Lookup(C + "UpperSideBar/UpperCursorOnOffButton").GetComponent<BoxCollider>().enabled);

			// the next field starts empty; the number pad types the phone number
			Do(p, "gaze " + q + "Button_back", "wait 1", "gaze " + C + "CustomerServicePanel/Button_close", "wait 1",
				"gaze " + C + "MainPanel/SettingsButton", "wait 1", "gaze " + C + "SettingsPanel/Button_myInfo", "wait 1",
				"gaze " + C + "MyInfoPanel/PhoneNumber_InputField", "wait 1");
			string n = C + "NumberKeyBoardPanel_public/";
			// The number pad keys 0, 1, 0, 2 give exactly "0102", so the phone field was empty
			// when the pad opened.
			Do(p, "gaze " + n + "Key_0", "wait 0.1", "gaze " + n + "Key_1", "wait 0.1", "gaze " + n + "Key_0", "wait 0.1", "gaze " + n + "Key_2", "wait 0.1");
			Assert.Equal("0102", Input(C + "MyInfoPanel/PhoneNumber_InputField"));
			Do(p, "gaze " + n + "Button_close", "wait 1");
			// Closing the number pad sets the current panel back to MyInfoPanel.
			Assert.Equal("MyInfoPanel", Harness.Get<CurrentPanelDistinguisher>("CurrentPanelDistinguisher").currentPanelName);
		}

		[Fact]
		public void Keyboard_SearchKeyboardOpensFromTheSearchField_ClosesBackToTheSearch()
		{
			ScenePlayer p = Home();
			ToVR(p);
			string s = C + "SearchPanel/", k = C + "KeyBoardPanel";
			// The search field's SolidCircle opens a separate KeyBoardPanel, not the shared
			// _public one; the current panel name follows it there and back.
			Do(p, "gaze " + C + "MainPanel/SearchButton", "wait 1", "gaze " + s + "SearchOptionButtonPanel/NormalSearchButton", "wait 1",
				"gaze " + s + "SolidCircle", "wait 1");
			Assert.True(Active(k));
			Assert.Equal("KeyBoardPanel", Harness.Get<CurrentPanelDistinguisher>("CurrentPanelDistinguisher").currentPanelName);
			Do(p, "gaze " + k + "/Button_close", "wait 1");
			Assert.False(Active(k));
			Assert.Equal("SearchPanel", Harness.Get<CurrentPanelDistinguisher>("CurrentPanelDistinguisher").currentPanelName);
		}

		// ---------- rules the jobs rest on ----------
		// Leaving VR mode when "stay in VR mode" is off closes an open keyboard (ModeChange -> KeyboardManager).
		[Fact]
		public void LeavingVRWithoutStayInVR_ClosesTheOpenKeyboard_BackToItsPanel()
		{
			ScenePlayer p = Home();
			ToVR(p);
			string a = C + "AppSettingsPanel/";
			// Clicking the VR choice and then the Normal choice leaves keepVRMode false, which
			// this test needs before it opens the keyboard.
			Do(p, "click " + C + "MainPanel/SettingsButton", "wait 1", "click " + C + "SettingsPanel/Button_appSettings", "wait 1",
				"click " + a + "KeepVRMode_Buttons/VRButton", "click " + a + "KeepVRMode_Buttons/NormalButton", "click " + a + "Button_close", "wait 1");
			Assert.False(Load.LoadBool("keepVRMode"));
			Do(p, "click " + C + "MainPanel/SettingsButton", "wait 1", "click " + C + "SettingsPanel/Button_customerService", "wait 1",
				"click " + C + "CustomerServicePanel/Question_Button", "wait 1", "click " + C + "AddQuestionPanel/AddQuestion_InputField", "wait 1");
			Assert.True(Active(C + "KeyBoardPanel_public"));
			// The side-bar mode button leaves VR mode while the keyboard is still open.
			Do(p, "click " + C + "UpperSideBar/UpperModeChangeButton", "wait 1");
			Assert.Equal(RenderMode.ScreenSpaceOverlay, Harness.Get<Canvas>("Home_Canvas").renderMode);
			Assert.False(Active(C + "KeyBoardPanel_public"));
			// The keyboard is gone and the current panel is AddQuestionPanel again, not the
			// keyboard.
			Assert.Equal("AddQuestionPanel", Harness.Get<CurrentPanelDistinguisher>("CurrentPanelDistinguisher").currentPanelName);
		}

		// My Info keeps the job in the form the server knows (the category), which the password change sends back.
		[Fact]
		public void JobEditedInMyInfo_SurvivesTheNextPasswordChange()
		{
			ScenePlayer p = Home();
			OpenSettings(p, "Button_myInfo");
			string cp = C + "ChangePasswordPanel/";
			// The job is saved first and the password changed afterwards; the password change must
			// not overwrite the saved job.
			Do(p, "click " + C + "MyInfoPanel/Job_Button", "wait 1", "click " + C + "JobPanel/JobScroll/JobList/JobItemBundle(Clone)/JobItem2", "wait 1",
				"click " + C + "MyInfoPanel/Button_confirm", "wait 0.5", "click " + C + "MyInfoPanel/Button_changePassword", "wait 1",
				"type " + cp + "CurrentPassword_InputField " + Password, "type " + cp + "NewPassword_InputField new5678",
				"type " + cp + "ConfirmNewPassword_InputField new5678", "click " + cp + "Button_confirm", "wait 0.5");
			Assert.Equal("Password has been changed.", Toast());
			// Reopening My Info from the password panel still shows the saved job label.
			Do(p, "click " + cp + "Button_myInfo", "wait 1");
			Assert.Equal("Business, Office, Finance", Text(C + "MyInfoPanel/Job_Button/Job_ButtonText"));
			// The server still holds the job category after the password change.
			Assert.Contains("$경영·사무·금융·보험$", Post("member_data.php", "member_id", Load.LoadString("member_id")));
		}

		// A wrong password stops the account deletion before member_delete.
		[Fact]
		public void DeleteAccount_WrongPassword_AccountAndKeysStay()
		{
			ScenePlayer p = Home();
			string id = Load.LoadString("member_id"), d = C + "DeleteAccountPanel/";
			OpenSettings(p, "Button_myInfo");
			Do(p, "click " + C + "MyInfoPanel/Button_deleteAccount", "wait 1", "type " + d + "DeleteReason_InputField bye",
				"type " + d + "ConfirmPassword_InputField wrong99", "click " + d + "Button_confirm", "click " + C + "AlertWindowPanel/AlertWindow/Button_confirm", "wait 1");
			Assert.Equal("Password is not correct.", Toast());
			// The member id stays saved and the server still reports the account in its normal
			// state.
			Assert.Equal(id, Load.LoadString("member_id"));
			Assert.Contains("정상", Post("member_data.php", "member_id", id));
			// Unlike a successful deletion, nothing moves to Start-Scene even after four seconds.
			Do(p, "wait 4");
			Assert.Equal("Home-Scene", Engine.sceneName);
		}
	}
}
