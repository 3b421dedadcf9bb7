/*
 * Walks the app's opening flow through a ScenePlayer. It covers the intro scene's first-run
 * question, help and video, then the start scene's login, password finding, terms, registration,
 * additional info, job list, card check and on-screen keyboard. Helpers chain these steps in
 * order, because each panel is reached only from the one before it: StartScene, then ToRegister to
 * tick both terms, ToAdditionalInfo to register an e-mail and password, and FillInfo to complete
 * the form. Assertions read UI text, saved preferences and the container that collects the sign-up
 * fields. Clicks and gazes are mixed so that both inputs are shown to act alike.
 */
using System;
using System.IO;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;
using static Games.Tests.Harness;

namespace Games.Tests
{
	/// <summary>VR WORLD from its start: Intro-Scene and Start-Scene, each job through the player and the server stand-in.</summary>
	public class StartSceneTests
	{
		const string Login = "Start_Canvas/LoginPanel/", Terms = "Start_Canvas/TermsOfUsePanel/", Register = "Start_Canvas/RegisterPanel/",
			Info = "Start_Canvas/AdditionalInfoPanel/", Card = "Start_Canvas/CardInfoPanel_StartScene/", Keyboard = "Start_Canvas/KeyboardPanel_public/";

		static string TextOf(string path) { return Get<Text>(path).text; }
		/// <summary>
		/// Unlike a null-checked lookup, a path with no object makes this throw, so it also asserts
		/// that the object exists.
		/// </summary>
		static bool Shown(string path) { return SceneTable.Lookup(path).activeInHierarchy; }

		static ScenePlayer StartScene()
		{
			// Launches at the intro scene and moves on to the start scene through the harness.
			// Most tests here begin this way.
			ScenePlayer player = StartApp("Intro-Scene");
			ToStartScene(player);
			return player;
		}

		// from the start panel through the terms (both ticked) to the register panel
		static void ToRegister(ScenePlayer player)
		{
			// Clicks START and then register on the login panel, and ticks both agreements. The
			// waits let the toggles take effect before confirm.
			player.Do("click Start_Canvas/StartPanel/StartButton");
			player.Do("click " + Login + "Button_register");
			player.Do("wait 1");
			player.Do("click " + Terms + "Agreement_0/AgreementToggle_0");
			player.Do("click " + Terms + "Agreement_1/AgreementToggle_1");
			player.Do("wait 1");
			player.Do("click " + Terms + "Button_confirm");
		}

		// terms ticked, then e-mail and password: the additional info panel
		static ScenePlayer ToAdditionalInfo(string email = "new@test.example")
		{
			ScenePlayer player = StartScene();
			ToRegister(player);
			player.Do("type " + Register + "Email_InputField " + email);
			// abc1234 has seven characters that mix letters and digits, so it passes the rule the
			// password theory checks.
			player.Do("type " + Register + "Password_InputField abc1234");
			player.Do("type " + Register + "ConfirmPassword_InputField abc1234");
			player.Do("click " + Register + "Button_confirm");
			player.Do("wait 1");
			return player;
		}

		static void FillInfo(ScenePlayer player, string birth)
		{
			// Fills name, phone, birth date and gender, then picks job 13 by gaze from the job
			// panel. The birth date is given as yyyyMMdd.
			player.Do("type " + Info + "Name_InputField Kim");
			player.Do("type " + Info + "PhoneNumber_InputField 01099998888");
			player.Do("type " + Info + "DateOfBirth_InputField " + birth);
			player.Do("click " + Info + "FemaleButton");
			player.Do("click " + Info + "Job_Button");
			player.Do("wait 1");
			player.Do("gaze Start_Canvas/JobPanel/JobScroll/JobList/JobItemBundle(Clone)/JobItem13");
			player.Do("wait 1");
		}

		[Fact]
		public void Intro_FirstRunYes_PlaysHelpThenVideoWithSubtitles_SkipGoesToStart()
		{
			var player = StartApp("Intro-Scene");
			Assert.Contains("Do you want to experience VR contents", TextOf("Canvas/AlertWindowPanel_screenOnly/AlertWindow_so/AlertMessage_so"));
			// first_run is already 1 while the question is showing.
			Assert.Equal(1, PlayerPrefs.GetInt("first_run"));
			player.Do("gaze Canvas/AlertWindowPanel_screenOnly/AlertWindow_so/Button_confirm");   // "yes" by gaze
			player.Do("wait 1");
			Assert.Contains("look around virtual space", TextOf("Canvas/TouchVRModeHelp/Help_0/Text_0"));
			Assert.True(Shown("Canvas/TouchVRModeHelp/Help_0"));
			player.Do("wait 35.5");   // the help, then 12 s into the video
			Assert.True(Get<MediaPlayer>("VideoSphere").Control.IsPlaying());
			Assert.Equal("   Hello. ", TextOf("Canvas/SubTitlePanel/SubTitleImg/SubTitle"));
			Assert.Equal("PRODUCED BY EXAMPLE MEDIA STUDIO", TextOf("Canvas/SubTitlePanel/CreditTitle"));
			player.Do("click Canvas/SubTitlePanel/Button_skip");   // still counting down: not yet
			Assert.Equal("Intro-Scene", Engine.sceneName);
			player.Do("wait 20");
			// Once the countdown ends the skip text is fully opaque, and skip then leaves for the
			// start scene.
			Assert.Equal(1, Get<CanvasGroup>("Canvas/SubTitlePanel/Button_skip/ButtonText_skip").alpha);
			player.Do("click Canvas/SubTitlePanel/Button_skip");
			player.Do("wait 1");
			Assert.Equal("Start-Scene", Engine.sceneName);
		}

		[Fact]
		public void Intro_FirstRunNo_GoesToStartScene_VideoEndAlsoDoes()
		{
			var player = StartScene();
			Assert.Equal("Start-Scene", Engine.sceneName);

			// A second launch clicks confirm and lets the help and the video run to the end
			// without skipping. The scene change then comes from the video ending.
			player = StartApp("Intro-Scene");
			player.Do("click Canvas/AlertWindowPanel_screenOnly/AlertWindow_so/Button_confirm");
			player.Do("wait 100");   // the help and the whole (60 s) video
			Assert.Equal("Start-Scene", Engine.sceneName);
		}

		[Fact]
		public void Start_NewUserGetsLogin_SavedMemberGoesStraightHomeOnLaterRun()
		{
			var player = StartScene();
			// With no saved member, a gaze on START opens the login panel in place of the start
			// panel.
			player.Do("gaze Start_Canvas/StartPanel/StartButton");
			player.Do("wait 1");
			Assert.True(Shown(Login + "Email_InputField"));
			Assert.False(Shown("Start_Canvas/StartPanel"));

			// LoginToHome saves a member into the current data folder. A new ScenePlayer on that
			// folder then starts with the saved login.
			LoginToHome();
			string data = Application.dataFolder;
			player = new ScenePlayer(data, Log);   // the app started again: no dialog, straight to Start-Scene
			player.Load("Intro-Scene");
			player.Do("wait 1");
			Assert.Equal("Start-Scene", Engine.sceneName);
			// With the member saved, START skips the login panel and enters home.
			player.Do("click Start_Canvas/StartPanel/StartButton");
			player.Do("wait 1");
			Assert.Equal("Home-Scene", Engine.sceneName);
		}

		[Fact]
		public void Credits_HelpPlaysTheVideo_SkipAfterCountdown_CloseByGaze()
		{
			var player = StartScene();
			player.Do("click Start_Canvas/StartPanel/HelpButton");
			// Help opens the credit panel and plays the English video. Skip stays disabled during
			// the countdown, so the 6-second wait enables it.
			player.Do("wait 2");
			Assert.True(Shown("Start_Canvas/CreditPanel"));
			Assert.True(Get<MediaPlayer>("Start_Canvas/CreditPanel/Video").Control.IsPlaying());
			Assert.Equal("credit_en.mp4", Get<MediaPlayer>("Start_Canvas/CreditPanel/Video").m_VideoPath);
			Assert.False(Get<UnityEngine.UI.Button>("Start_Canvas/CreditPanel/Button_skip").enabled);   // counting down 5 s
			player.Do("wait 6");
			Assert.True(Get<UnityEngine.UI.Button>("Start_Canvas/CreditPanel/Button_skip").enabled);
			Assert.Equal(1, Get<CanvasGroup>("Start_Canvas/CreditPanel/Button_skip/ButtonText_skip").alpha);
			player.Do("click Start_Canvas/CreditPanel/Button_skip");
			player.Do("wait 1");
			Assert.False(Shown("Start_Canvas/CreditPanel"));
			Assert.True(Shown("Start_Canvas/StartPanel"));

			player.Do("click Start_Canvas/StartPanel/HelpButton");
			player.Do("wait 1");
			// Reopened, the panel closes by a gaze on its close button as well.
			player.Do("gaze Start_Canvas/CreditPanel/Button_close");
			player.Do("wait 1");
			Assert.False(Shown("Start_Canvas/CreditPanel"));
			Assert.True(Shown("Start_Canvas/StartPanel/HelpButton"));
		}

		[Fact]
		public void Login_SavesTheMembersKeysInTheirOrder_AndEntersHome()
		{
			LoginToHome("kim@test.example", "pass123");
			Assert.Equal("Home-Scene", Engine.sceneName);
			// Each saved key is compared with the member that the harness created. recentAccess
			// only has to be non-empty.
			Assert.Equal("1", Load.LoadString("member_id"));
			Assert.Equal("pass123", Load.LoadString("password"));
			Assert.Equal("kim@test.example", Load.LoadString("email"));
			Assert.Equal("Tester", Load.LoadString("name"));
			Assert.Equal("01012345678", Load.LoadString("phone"));
			Assert.Equal("19900101", Load.LoadString("birth"));
			Assert.Equal("남자", Load.LoadString("gender"));
			Assert.NotEqual("", Load.LoadString("recentAccess"));
		}

		[Fact]
		public void Login_WrongPasswordUnknownAccountAndEmptyField_EachShowTheirMessage()
		{
			var player = StartScene();
			// The account exists beforehand, so the failure comes from the password alone.
			Join("kim@test.example", "pass123");
			player.Do("click Start_Canvas/StartPanel/StartButton");
			player.Do("click " + Login + "Button_confirm");
			// The empty fields are reported one at a time, e-mail first.
			Assert.Equal("Input your email address.", TextOf(Login + "Email_alertMessage"));
			player.Do("type " + Login + "Email_InputField kim@test.example");
			player.Do("click " + Login + "Button_confirm");
			Assert.Equal("Input your password.", TextOf(Login + "Password_alertMessage"));
			player.Do("type " + Login + "Password_InputField wrong99");
			player.Do("gaze " + Login + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal("Password is not correct.", TextOf(Login + "Password_alertMessage"));
			Assert.True(Shown(Login + "Password_alertMessage"));
			// Changing only the e-mail to an unknown one puts the account error on the e-mail
			// alert. No member_id is saved and the scene stays.
			player.Do("type " + Login + "Email_InputField nobody@test.example");
			player.Do("click " + Login + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal("Account not found", TextOf(Login + "Email_alertMessage"));
			Assert.Equal("", Load.LoadString("member_id"));
			Assert.Equal("Start-Scene", Engine.sceneName);
		}

		[Fact]
		public void FindPassword_FromLoginRegisterAndTerms_ChecksNameEmailAndAccount()
		{
			var player = StartScene();
			Join("kim@test.example", "pass123", "Kim");
			const string Find = "Start_Canvas/FindPasswordPanel/";
			player.Do("click Start_Canvas/StartPanel/StartButton");
			player.Do("click " + Login + "Button_findPassword");
			player.Do("wait 1");
			// Find password replaces the login panel, and each empty or unknown field gets its own
			// alert.
			Assert.True(Shown(Find + "Name_InputField"));
			Assert.False(Shown("Start_Canvas/LoginPanel"));
			player.Do("click " + Find + "Button_confirm");
			Assert.Equal("Input your full name.", TextOf(Find + "Name_alertMessage"));
			player.Do("type " + Find + "Name_InputField Kim");
			player.Do("type " + Find + "Email_InputField someone@test.example");
			player.Do("click " + Find + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal("Account not found", TextOf(Find + "Email_alertMessage"));
			player.Do("type " + Find + "Email_InputField kim@test.example");
			player.Do("gaze " + Find + "Button_confirm");
			player.Do("wait 1");
			// A known account with a matching name and e-mail sends the password mail and returns
			// to the login panel.
			Assert.Equal("Your password has been sent to your email.", TextOf("Start_Canvas/AlertMessage/AlertMessageText"));
			Assert.True(Shown(Login + "Email_InputField"));

			player.Do("click " + Login + "Button_register");   // terms -> find password -> register (terms) -> register panel -> find password
			player.Do("wait 1");
			player.Do("click " + Terms + "Button_findPassword");
			player.Do("wait 1");
			Assert.True(Shown(Find + "Name_InputField"));
			// The register button on the find-password panel leads back to terms, which still need
			// both ticks.
			player.Do("click " + Find + "Button_register");
			player.Do("wait 1");
			Assert.True(Shown(Terms + "Button_login"));
			player.Do("click " + Terms + "Agreement_0/AgreementToggle_0");
			player.Do("click " + Terms + "Agreement_1/AgreementToggle_1");
			player.Do("wait 1");
			player.Do("click " + Terms + "Button_confirm");
			player.Do("wait 1");
			player.Do("click " + Register + "Button_findPassword");
			player.Do("wait 1");
			Assert.True(Shown(Find + "Name_InputField"));
			Assert.False(Shown("Start_Canvas/RegisterPanel"));
		}

		[Fact]
		public void Terms_TextsFromServer_NextOnlyOnceBothTicked_ByClickAndByGaze()
		{
			var player = StartScene();
			player.Do("click Start_Canvas/StartPanel/StartButton");
			player.Do("click " + Login + "Button_register");
			player.Do("wait 1");
			// Both texts come from the server, and only the start of each is compared.
			Assert.StartsWith("Article 1 (Purpose)\nThese terms", TextOf(Terms + "TermsOfUseScroll/TermsOfUseText"));
			Assert.StartsWith("Collected: email", TextOf(Terms + "PersonalInfoRegScroll/PersonalInfoRegText"));
			player.Do("click " + Terms + "Agreement_0/AgreementToggle_0");
			player.Do("wait 1");
			// With one box ticked, confirm stays disabled, and clicking it does not open the
			// register panel.
			Assert.False(Get<UnityEngine.UI.Button>(Terms + "Button_confirm").enabled);
			player.Do("click " + Terms + "Button_confirm");
			Assert.False(Shown("Start_Canvas/RegisterPanel"));
			// The second box is ticked by gazing at its companion button, which sets the toggle.
			player.Do("gaze " + Terms + "Agreement_1/AgreementToggle_1/ButtonForToggle_1");
			player.Do("wait 1");
			Assert.True(Get<Toggle>(Terms + "Agreement_1/AgreementToggle_1").isOn);
			Assert.True(Get<UnityEngine.UI.Button>(Terms + "Button_confirm").enabled);
			player.Do("click " + Terms + "Button_confirm");
			player.Do("wait 1");
			Assert.True(Shown(Register + "Email_InputField"));
		}

		[Fact]
		public void Register_ChecksTheMailAtTheServer_ThenAdditionalInfo()
		{
			var player = StartApp("Intro-Scene");
			// The taken address is joined before the start scene is reached, so the server already
			// has it.
			Join("taken@test.example", "abc1234");
			ToStartScene(player);
			ToRegister(player);
			player.Do("type " + Register + "Email_InputField not-an-address");
			player.Do("click " + Register + "Button_confirm");
			// The malformed address is refused before any wait. The taken one is refused only
			// after the server replies.
			Assert.Equal("Invalid email address", TextOf(Register + "Email_alertMessage"));
			player.Do("type " + Register + "Email_InputField taken@test.example");
			player.Do("type " + Register + "Password_InputField abc1234");
			player.Do("type " + Register + "ConfirmPassword_InputField abc1234");
			player.Do("click " + Register + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal("The email address already exists.", TextOf(Register + "Email_alertMessage"));
			Assert.False(Shown("Start_Canvas/AdditionalInfoPanel"));
			player.Do("type " + Register + "Email_InputField free@test.example");
			player.Do("gaze " + Register + "Button_confirm");
			player.Do("wait 1");
			Assert.True(Shown(Info + "Name_InputField"));
			Assert.False(Shown("Start_Canvas/RegisterPanel"));
			// The accepted e-mail and password are kept in the personal-info container for the
			// later join.
			PersonalInfoContainer container = Get<PersonalInfoContainer>("Managers/PersonalInfoContainer");
			Assert.Equal("free@test.example", container.emailAddress);
			Assert.Equal("abc1234", container.password);
		}

		[Theory]
		[InlineData("abc12", "abc12", "7 digits or characters required for creating password.")]
		[InlineData("abcdefgh", "abcdefgh", "Combination of digits and characters required for creating password.")]
		[InlineData("abc1234", "abc1235", "Passwords are not the same.")]
		[InlineData("abc1234", "", "Enter the password.")]
		public void Register_PasswordRule_SevenOrMoreLettersAndDigits_Repeated(string password, string repeat, string message)
		{
			var player = StartScene();
			ToRegister(player);
			player.Do("type " + Register + "Email_InputField new@test.example");
			player.Do("type " + Register + "Password_InputField " + password);
			if (repeat != "") player.Do("type " + Register + "ConfirmPassword_InputField " + repeat);
			player.Do("click " + Register + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal(message, TextOf(Register + "Password_alertMessage"));
			Assert.False(Shown("Start_Canvas/AdditionalInfoPanel"));
		}

		[Fact]
		public void AdditionalInfo_JoinsThenLogsInAutomatically_AndEntersHome()
		{
			var player = ToAdditionalInfo();
			FillInfo(player, "19900315");
			// Confirm joins the account and shows the success alert. It then logs in, and the loop
			// polls up to ten times at half-second steps for the home scene.
			player.Do("click " + Info + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal("Registration was successful.", TextOf("Start_Canvas/AlertMessage/AlertMessageText"));
			for (int i = 0; i < 10 && Engine.sceneName != "Home-Scene"; i++) player.Do("wait 0.5");
			Assert.Equal("Home-Scene", Engine.sceneName);
			Assert.Equal("1", Load.LoadString("member_id"));
			Assert.Equal("Kim", Load.LoadString("name"));
			Assert.Equal("19900315", Load.LoadString("birth"));
			Assert.Equal("여자", Load.LoadString("gender"));
			// card1 stays empty because no card was registered at sign-up.
			Assert.Equal("", Load.LoadString("card1"));
			Assert.StartsWith("가입 실패", Join("new@test.example", "abc1234"));   // the account is on the server
		}

		[Fact]
		public void AdditionalInfo_BirthDate_PastDatesOfThisYearPass_FutureOnesAreRefused()
		{
			DateTime today = DateTime.Today;
			var player = ToAdditionalInfo();
			// Tomorrow's date, formatted as yyyyMMdd like every birth input, is refused, and the
			// info panel stays.
			FillInfo(player, today.AddDays(1).ToString("yyyyMMdd"));
			player.Do("click " + Info + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal("Invalid date of birth.", TextOf(Info + "DateOfBirth_alertMessage"));
			Assert.True(Shown(Info + "Name_InputField"));

			DateTime earlier = today.Month > 1 ? new DateTime(today.Year, 1, 1) : today.AddDays(-1);   // an earlier month when there is one
			// Only the date field is retyped; the other fields keep what FillInfo entered.
			player.Do("type " + Info + "DateOfBirth_InputField " + earlier.ToString("yyyyMMdd"));
			player.Do("click " + Info + "Button_confirm");
			player.Do("wait 1");
			Assert.Equal("Registration was successful.", TextOf("Start_Canvas/AlertMessage/AlertMessageText"));
		}

		[Fact]
		public void Job_ListFromServer_PickFillsTheField_BackReturnsToInfo()
		{
			var player = ToAdditionalInfo();
			player.Do("click " + Info + "Job_Button");
			player.Do("wait 1");
			const string List = "Start_Canvas/JobPanel/JobScroll/JobList/JobItemBundle(Clone)/";
			// The job list holds 15 entries, and JobItem13 is the one FillInfo gazes at.
			Assert.Equal(15, SceneTable.Lookup(List.TrimEnd('/')).transform.childCount);
			Assert.Equal("IT, Information Communication", TextOf(List + "JobItem13/JobButtonText"));
			player.Do("gaze Start_Canvas/JobPanel/Button_back");
			player.Do("wait 1");
			Assert.False(Shown("Start_Canvas/JobPanel"));
			Assert.True(Shown(Info + "Name_InputField"));
			// Going back without a pick leaves the button's placeholder text.
			Assert.Equal("Select your job", TextOf(Info + "Job_Button/Job_ButtonText"));

			player.Do("click " + Info + "Job_Button");
			player.Do("wait 1");
			Assert.Equal(15, SceneTable.Lookup(List.TrimEnd('/')).transform.childCount);   // fetched once
			// Picking JobItem2 puts its English label on the button, while the container keeps a
			// different stored value.
			player.Do("click " + List + "JobItem2");
			player.Do("wait 1");
			Assert.False(Shown("Start_Canvas/JobPanel"));
			Assert.Equal("Business, Office, Finance", TextOf(Info + "Job_Button/Job_ButtonText"));
			Assert.Equal("경영·사무·금융·보험", Get<PersonalInfoContainer>("Managers/PersonalInfoContainer").job);
		}

		[Fact]
		public void CardAtSignUp_BrandLogoFromCheck_TokenRefusedByBilling_NoCardKept()
		{
			var player = ToAdditionalInfo();
			player.Do("click " + Info + "CardInfo_Button");
			player.Do("wait 1");
			Assert.True(Shown(Card + "CardNumber_InputField"));
			player.Do("type " + Card + "CardNumber_InputField 4242424242424242");
			// Typing the number shows the matching brand logo opaque and leaves the others dim.
			// The 2-second wait covers the brand check.
			player.Do("wait 2");
			Assert.True(Get<Image>(Card + "Logo_visa").color.a > 0.99f);
			Assert.True(Get<Image>(Card + "Logo_masterCard").color.a < 0.5f);
			player.Do("click " + Card + "Button_confirm");
			// With the expiry empty, confirm stops at the expiry alert.
			Assert.Equal("Input Expiry date.", TextOf("Start_Canvas/AlertMessage/AlertMessageText"));
			player.Do("type " + Card + "ExpiryDateMM_InputField 04");
			player.Do("type " + Card + "ExpiryDateYY_InputField 30");
			player.Do("type " + Card + "CVC_InputField 123");
			player.Do("click " + Card + "Button_confirm");
			player.Do("wait 1");
			// With every field filled the card is refused. No card number is kept, and the info
			// button keeps its label.
			Assert.Equal("Wrong card information.", TextOf("Start_Canvas/AlertMessage/AlertMessageText"));
			Assert.Equal("", Get<PersonalInfoContainer>("Managers/PersonalInfoContainer").card_number);
			Assert.Equal("Register Card Info", TextOf(Info + "CardInfo_Button/CardInfo_ButtonText"));
			player.Do("gaze " + Card + "Button_back");
			player.Do("wait 1");
			Assert.False(Shown("Start_Canvas/CardInfoPanel_StartScene"));
		}

		[Fact]
		public void Keyboard_TypesEnglishShiftDigitsHangul_DeletesClears_AndCloses()
		{
			var player = StartScene();
			player.Do("click Start_Canvas/StartPanel/StartButton");
			// Focusing an input opens the shared keyboard panel.
			player.Do("click " + Login + "Email_InputField");
			player.Do("wait 1");
			Assert.True(Shown(Keyboard + "EngKeyBoard/a"));
			// Shift affects the next letter and the key labels, and digit keys work in either
			// layout. HanEng switches to the Korean layout, where a consonant, vowel and consonant
			// combine into one syllable.
			foreach (string key in new[] { "EngKeyBoard/a", "Keys/Key_Shift", "EngKeyBoard/b", "Keys/Key_1", "Keys/Key_HanEng", "KorKeyBoard/Key_ㅎ", "KorKeyBoard/Key_ㅏ", "KorKeyBoard/Key_ㄴ" })
				player.Do("gaze " + Keyboard + key);
			Assert.Equal("aB1한", Get<InputField>(Login + "Email_InputField").text);
			Assert.Equal("B", TextOf(Keyboard + "EngKeyBoard/b/b_text"));
			player.Do("gaze " + Keyboard + "Keys/Key_Delete");
			// Delete removes only the final consonant of the last syllable, turning 한 into 하.
			Assert.Equal("aB1하", Get<InputField>(Login + "Email_InputField").text);
			player.Do("gaze " + Keyboard + "Keys/Key_Clear");
			// Clear empties the field.
			Assert.Equal("", Get<InputField>(Login + "Email_InputField").text);
			player.Do("gaze " + Keyboard + "Button_close");
			player.Do("wait 1");
			Assert.False(Shown("Start_Canvas/KeyboardPanel_public"));
			Assert.True(Shown(Login + "Email_InputField"));

			player.Do("click " + Login + "Password_InputField");   // the next field starts afresh
			player.Do("wait 1");
			player.Do("gaze " + Keyboard + "KorKeyBoard/Key_ㄱ");
			player.Do("gaze " + Keyboard + "KorKeyBoard/Key_ㅡ");
			player.Do("gaze " + Keyboard + "KorKeyBoard/Key_ㄹ");
			// The three keys again combine into one syllable.
			Assert.Equal("글", Get<InputField>(Login + "Password_InputField").text);
			player.Do("click " + Keyboard + "Button_close");
			player.Do("wait 1");
			Assert.False(Shown("Start_Canvas/KeyboardPanel_public"));
		}

		[Fact]
		public void Look_DraggingTheScreenTurnsTheView()
		{
			var player = StartScene();
			// The view starts at yaw 0.
			Assert.Equal(0, SceneTable.Lookup("CameraYaw").transform.localEulerAngles.y, 2);
			player.Do("drag Start_Canvas 200 100");
			player.Do("up");
			Vector3 yaw = SceneTable.Lookup("CameraYaw").transform.localEulerAngles, pitch = SceneTable.Lookup("CameraYaw/CameraPitch").transform.localEulerAngles;
			// Dragging right and down turns the yaw to 10–20 degrees and the pitch x to 350–356,
			// which is 4 to 10 degrees upward.
			Assert.InRange(yaw.y, 10, 20);
			Assert.InRange(pitch.x, 350, 356);
		}
	}
}
