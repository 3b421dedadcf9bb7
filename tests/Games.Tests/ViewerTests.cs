/*
 * Drives VR WORLD through scripted ScenePlayer commands (click, gaze, type, wait, scene) and
 * checks the results through Engine, SceneTable lookups, Show() dumps, Load/Save preferences and
 * HTTP posts to the server's vrworld pages. ViewerTests starts every case from a logged-in
 * Home-Scene, plays a content from its detail panel and follows it into Viewer-Scene, the cinema,
 * payment alerts, the purchase list and My Files. ViewerParserTests reuses StoreContent to write
 * content text it builds itself into folder 9, plants a ContentsDataInfo object pointing there and
 * loads Viewer-Scene directly. Tests that set ServerStandIn.PaymentsAccepted to true set it back
 * to false right after the paid step, because that flag is static and shared by every test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;
using static Games.Tests.Harness;

namespace Games.Tests
{
	/// <summary>VR WORLD content: play a content from its detail panel, the viewer, local files, the cinema, the
	/// viewer's menu and pop-ups, buying and deleting. The server stand-in ships one content (its movieurl package).</summary>
	public class ViewerTests
	{
		/// <summary>
		/// Ends with a slash, so control names are appended straight after it.
		/// </summary>
		const string Detail = "Home_Canvas/ContentsDetailPanel/_ContentsDetailPanel/";

		/// <summary>Opens the detail panel of the store tile with this title (a tap on its thumbnail).</summary>
		internal static void OpenContent(ScenePlayer p, string title)
		{
			// Keeps only active titles under ContentsScrollPanel, so hidden tiles or other lists
			// with the same title are skipped. First throws if nothing matches. The thumbnail is a
			// child of the title's grandparent, which is the tile root.
			GameObject t = Engine.AllObjects().First(g => g.name == "ContentsTitle" && g.activeInHierarchy && g.GetComponent<Text>().text == title && PathOf(g).Contains("ContentsScrollPanel"));
			p.Do("click " + PathOf(t.transform.parent.parent.gameObject) + "/Thumbnail");
			p.Do("wait 2");
		}

		/// <summary>
		/// Posts one form field, blocks on Result and returns the response body as text. The
		/// payment tests use it to read the payment log.
		/// </summary>
		internal static string Post(string page, string key, string value)
		{
			using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
				return http.PostAsync(WWW.serverAddress + "/vrworld/" + page, new System.Net.Http.FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string> { { key, value } })).Result.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// Builds the hierarchy path recursively from the root down. For example, Lamp under
		/// OBJBundle under CPU gives "CPU/OBJBundle/Lamp", the same form the Do commands and
		/// SceneTable.Lookup take.
		/// </summary>
		internal static string PathOf(GameObject go) { return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name; }

		/// <summary>A stored content folder (what play leaves under persistentDataPath) with this data file.</summary>
		internal static void StoreContent(string folder, string data, params string[] files)
		{
			// Creates the five subfolders first. Each extra file is a path under the root, so it
			// must sit in one of them, or File.WriteAllText throws. Each extra file gets the text
			// "test".
			string root = Application.persistentDataPath + "/" + folder;
			foreach (string d in new[] { "DataFile", "Object", "Sound", "Texture", "Video" }) Directory.CreateDirectory(root + "/" + d);
			File.WriteAllText(root + "/DataFile/VRWORLD_data.txt.vrworld", data);
			foreach (string f in files) File.WriteAllText(root + "/" + f, "test");
		}

		/// <summary>
		/// The subtitle the content's time rows write to.
		/// </summary>
		const string Sub = "ViewerCanvas/Subtitle_Text";
		/// <summary>
		/// Saved under "card1" by the payment tests, so the app finds a registered card.
		/// </summary>
		static readonly string[] Card = { "4242424242424242", "12", "2030", "123" };

		/// <summary>
		/// Logs in and joins only when no player is passed in. Passing p replays within the same
		/// session, which lets a test go home and play again. The 2-second wait lets Viewer-Scene
		/// load.
		/// </summary>
		static ScenePlayer PlayFromStart(string title = "Seoul Night Tour", ScenePlayer p = null)
		{
			p = p ?? LoginToHome();
			OpenContent(p, title);
			p.Do("click " + Detail + "PlayButton");
			p.Do("wait 2");
			return p;
		}

		/// <summary>
		/// Opens the menu first; its buttons are only clickable after that. Per the tests, button 1
		/// asks to go home, 2 asks to quit and 3 switches the camera mode.
		/// </summary>
		static void Menu(ScenePlayer p, int button)
		{
			p.Do("click ScreenCanvas/MenuButton");
			p.Do("click ScreenCanvas/MenuTouchPanel/MenuButton" + button);
		}

		/// <summary>
		/// Confirms the go-home alert, then waits 3 seconds for Home-Scene to load.
		/// </summary>
		static void BackHome(ScenePlayer p)
		{
			Menu(p, 1);
			p.Do("click ScreenCanvas/AlertWindowPanel_screenOnly/AlertWindow_so/Button_confirm");
			p.Do("wait 3");
		}

		/// <summary>
		/// Returns false both for a missing object and for one that is inactive in the hierarchy.
		/// </summary>
		static bool Active(string path) { GameObject go = SceneTable.Lookup(path); return go != null && go.activeInHierarchy; }

		// the content's door, then its lamp: the PAYMENT function's alert
		static void ToPayment(ScenePlayer p)
		{
			// The 1-second wait lets the door's gaze action show the lamp before it is clicked.
			// The lamp cannot be clicked until it is shown.
			p.Do("gaze CPU/OBJBundle/Door");
			p.Do("wait 1");
			p.Do("click CPU/OBJBundle/Lamp");
			p.Do("wait 1");
		}

		[Fact]
		public void Play_FetchesTheContentOnce_AndOpensItInTheViewer()
		{
			// The first play fetches the content and records folder "1" in folders1.
			var p = PlayFromStart();
			Assert.Equal("Viewer-Scene", Engine.sceneName);
			Assert.Contains("CPU/OBJBundle/Door mesh=box.obj", p.Show());
			Assert.Equal(new[] { "1" }, Load.LoadStringArray("folders1"));
			string data = Application.persistentDataPath + "/1/DataFile/VRWORLD_data.txt.vrworld";
			// Rewrites the stored subtitle text. If the second play shows "Stored copy", it read
			// the stored folder rather than fetching the content again.
			File.WriteAllText(data, File.ReadAllText(data).Replace("Look at the door", "Stored copy"));

			BackHome(p);
			PlayFromStart(p: p);
			// The subtitle row fires about 3 seconds into the slide, so the check waits for it.
			p.Do("wait 3");
			Assert.Equal("Stored copy", Get<Text>(Sub).text);
		}

		[Fact]
		public void View_ButtonsRunTheirFunctions_TimeTriggersFire_SlidesMove()
		{
			var p = PlayFromStart();
			// Empty at first; the time row has not fired yet.
			Assert.Equal("", Get<Text>(Sub).text);
			p.Do("wait 3");
			Assert.Equal("Look at the door", Get<Text>(Sub).text);

			p.Do("gaze CPU/OBJBundle/Door");
			// The audio starts at once on gaze. The door is hidden and the lamp shown only after
			// the 1-second wait.
			Assert.True(Get<AudioSource>("CPU").isPlaying);
			p.Do("wait 1");
			string shown = p.Show();
			Assert.DoesNotContain("OBJBundle/Door", shown);
			Assert.Contains("CPU/OBJBundle/Lamp mesh=box.obj", shown);

			p.Do("click CPU/OBJBundle/Lamp");
			p.Do("wait 1");
			shown = p.Show();
			Assert.Contains("CPU/OBJBundle/Sky2 mesh=sphere.obj", shown);
			Assert.DoesNotContain("OBJBundle/Lamp", shown);
		}

		[Fact]
		public void LocalFile_TheViewerPlaysTheContentsOwnVideo_ThePlayButtonPausesAndResumesIt()
		{
			var p = LoginToHome();
			// Stored before play, so play finds folder "1" and takes the local-file content type
			// from this one line.
			StoreContent("1", "CONTENTSTYPE :: VIEWER_LOCALFILE", "Video/my_trip.mp4");
			PlayFromStart(p: p);
			RenderHeads.Media.AVProVideo.MediaPlayer video = Get<Viewer_ObjectControl>("CPU").SlideMediaPlayer;
			Assert.EndsWith("/1/Video/my_trip.mp4", video.m_VideoPath);
			Assert.True(video.IsPlaying());
			Assert.True(Active("ViewerCanvas/LocalFileBundle") && Active("ViewerCanvas/PlayerActiveButton"));

			// The same button toggles: the first click pauses, the second resumes.
			p.Do("click ViewerCanvas/PlayerParent/PlayButton");
			Assert.False(video.IsPlaying());
			p.Do("click ViewerCanvas/PlayerParent/PlayButton");
			Assert.True(video.IsPlaying());
		}

		[Fact]
		public void Cinema_FirstRunHelp_ThenTheMoviePlays()
		{
			var p = LoginToHome();
			StoreContent("1", "CONTENTSTYPE :: CINEMA_LOCALFILE", "Video/movie.mp4");
			PlayFromStart(p: p);
			// First-run help is shown and the movie stays paused until the 45-second wait lets the
			// help close.
			Assert.Contains("HelpCanvas/Touch/Img0/Text0 text=\"You may look around virtual space by dragging screen.\"", p.Show());
			Assert.False(Get<RenderHeads.Media.AVProVideo.MediaPlayer>("Screen").IsPlaying());
			p.Do("wait 45");
			Assert.DoesNotContain("HelpCanvas", p.Show());
			Assert.Equal("Seoul Night Tour", Get<Text>("Screen/Title").text);
			Assert.EndsWith("/1/Video/movie.mp4", Get<RenderHeads.Media.AVProVideo.MediaPlayer>("Screen").m_VideoPath);
			Assert.True(Get<RenderHeads.Media.AVProVideo.MediaPlayer>("Screen").IsPlaying());

			Menu(p, 2);   // the cinema's menu is the viewer's: quit, once confirmed
			p.Do("click ScreenCanvas/AlertWindowPanel_screenOnly/AlertWindow_so/Button_confirm");
			Assert.True(p.quit);
		}

		[Fact]
		public void ViewMenu_SwitchesTouchAndHmd_AsksBeforeQuitting_GoesHome()
		{
			var p = PlayFromStart();
			// The mode toggles between 1 and 2: 3 − 1 = 2 and 3 − 2 = 1. The controller is active
			// only when the old mode was 2, that is, when the new mode is 1.
			int mode = Load.LoadInt("camMode");
			Menu(p, 3);
			Assert.Equal(3 - mode, Load.LoadInt("camMode"));
			Assert.Equal(mode == 2, Active("ScreenCanvas/Controller"));

			Menu(p, 2);
			Assert.Equal("Are you sure to exit VR World?", Get<Text>("ScreenCanvas/AlertWindowPanel_screenOnly/AlertWindow_so/AlertMessage_so").text);
			p.Do("click ScreenCanvas/AlertWindowPanel_screenOnly/AlertWindow_so/Button_cancel");
			// Cancel keeps the app running; only confirm sets quit.
			Assert.False(p.quit);

			BackHome(p);
			Assert.Equal("Home-Scene", Engine.sceneName);
			// Going home from the viewer saves keepVRMode as true.
			Assert.True(Load.LoadBool("keepVRMode"));
		}

		[Fact]
		public void ViewExit_PaymentIsRefused_ContentStaysLocked_ExitGoesHome()
		{
			var p = LoginToHome();
			Save.SaveStringArray("card1", Card);   // a card registered earlier in My Info
			PlayFromStart(p: p);
			ToPayment(p);
			Assert.True(Active("AlertCanvas/PaymentAlertCanvas"));
			Assert.Contains("You will pay", Get<Text>("AlertCanvas/PaymentAlertCanvas/Alert_text").text);
			// The alert shows 1.99, while the log in the paid test records a price of 199 for the
			// same content.
			Assert.Contains("1.99", Get<Text>("AlertCanvas/PaymentAlertCanvas/Alert_text").text);

			p.Do("click AlertCanvas/PaymentAlertCanvas/Button_ok");
			p.Do("wait 1");
			// A refused payment leaves Gift hidden.
			Assert.Equal("Payment failed.", Get<Text>("AlertCanvas/PaymentAlertCanvas/Alert_text").text);
			Assert.False(Active("CPU/OBJBundle/Gift"));

			// After 5 more seconds the go-home alert appears without further input.
			p.Do("wait 5");
			Assert.True(Active("AlertCanvas/GoHomeAlertCanvas"));
			p.Do("click AlertCanvas/GoHomeAlertCanvas/Button_home");
			p.Do("wait 2");
			Assert.Equal("Home-Scene", Engine.sceneName);
		}

		[Fact]
		public void ViewPayment_WithoutACard_AsksToRegisterOne()
		{
			var p = LoginToHome();
			PlayFromStart(p: p);
			ToPayment(p);
			Assert.Contains("Register your card info", Get<Text>("AlertCanvas/PaymentAlertCanvas/Alert_text").text);
			Assert.False(Active("CPU/OBJBundle/Gift"));
		}

		[Fact]
		public void ViewPayment_OncePaid_RunsTheContentsPaidActions()
		{
			var p = LoginToHome();
			Save.SaveStringArray("card1", Card);
			ServerStandIn.PaymentsAccepted = true;   // this test's own billing answer: paid
			PlayFromStart(p: p);
			ToPayment(p);
			p.Do("click AlertCanvas/PaymentAlertCanvas/Button_ok");
			p.Do("wait 1");
			// Reset before the asserts, so a failing assert cannot leave billing accepted for
			// later tests.
			ServerStandIn.PaymentsAccepted = false;
			Assert.True(Active("CPU/OBJBundle/Gift"));
			Assert.False(Active("AlertCanvas/PaymentAlertCanvas"));
			Assert.Contains("\"contents_id\":\"1\",\"price\":\"199\"", Post("contents_payment_log.php", "member_id", "1"));   // the content's own amount
		}

		[Fact]
		public void Buy_BillingRefusesFirst_ThenThePaidPlayIsRecordedOwnedAndNotChargedAgain()
		{
			var p = LoginToHome();
			Save.SaveStringArray("card1", Card);
			OpenContent(p, "Roller Coaster");
			p.Do("click " + Detail + "PlayButton");
			p.Do("wait 1");
			// A refused purchase stays on Home-Scene, creates no folder 2 and logs nothing, so the
			// log is "[]".
			Assert.Contains("Payment failed.\nThe contents was not purchased.", p.Show());
			Assert.Equal("Home-Scene", Engine.sceneName);
			Assert.False(Directory.Exists(Application.persistentDataPath + "/2"));
			Assert.Equal("[]", Post("contents_payment_log.php", "member_id", "1"));

			ServerStandIn.PaymentsAccepted = true;   // this test's own billing answer: paid
			// Billing now accepts, and play is pressed again after 3 seconds.
			p.Do("wait 3");
			p.Do("click " + Detail + "PlayButton");
			p.Do("wait 2");
			ServerStandIn.PaymentsAccepted = false;
			Assert.Equal("Viewer-Scene", Engine.sceneName);
			string log = Post("contents_payment_log.php", "member_id", "1");
			Assert.Contains("\"contents_id\":\"2\",\"price\":\"199\"", log);

			BackHome(p);
			p.Do("click Home_Canvas/AdPanel/Button_close");
			p.Do("click Home_Canvas/MainPanel/MyVRButton");
			p.Do("wait 2");
			// My VR lists exactly one active title: the purchased content.
			Assert.Equal(new[] { "Roller Coaster" }, Engine.AllObjects().Where(g => g.name == "ContentsTitle" && g.activeInHierarchy).Select(g => g.GetComponent<Text>().text));
			p.Do("click Home_Canvas/MainPanel/SettingsButton");
			p.Do("wait 1");
			p.Do("click Home_Canvas/SettingsPanel/Button_purchaseList");
			p.Do("wait 1");
			Assert.Equal("Roller Coaster", Get<Text>("Home_Canvas/PurchaseListPanel/Scroll/Content/PurchaseItemBundle(Clone)/Purchase1/Title").text);
			p.Do("click Home_Canvas/PurchaseListPanel/Button_close");
			p.Do("wait 1");

			PlayFromStart("Roller Coaster", p);   // owned: plays with billing refusing, and is not charged again
			Assert.Equal("Viewer-Scene", Engine.sceneName);
			// An unchanged log shows that the owned content was not charged a second time.
			Assert.Equal(log, Post("contents_payment_log.php", "member_id", "1"));
		}

		[Fact]
		public void Buy_WithoutACard_AsksForOne()
		{
			var p = LoginToHome();
			OpenContent(p, "Roller Coaster");
			p.Do("click " + Detail + "PlayButton");
			p.Do("wait 1");
			string k = "Home_Canvas/CardInfoPanel_contentsDetail/";   // the detail page's own card panel
			Assert.True(Active(k.TrimEnd('/')));
			p.Do("type " + k + "CardNumber_InputField 4242424242424242");
			p.Do("type " + k + "ExpiryDateMM_InputField 12");
			p.Do("type " + k + "ExpiryDateYY_InputField 30");
			p.Do("type " + k + "CVC_InputField 123");
			p.Do("click " + k + "Button_confirm");
			p.Do("wait 1");
			// A rejected card is not saved, so "card1" stays empty.
			Assert.Contains("Wrong card information.", p.Show());
			Assert.Empty(Load.LoadStringArray("card1"));
			p.Do("click " + k + "Button_back");
			p.Do("wait 1");
			// Back closes the card panel.
			Assert.False(Active(k.TrimEnd('/')));
		}

		[Fact]
		public void DeleteContent_RemovesTheStoredCopy_PlayFetchesItAgain()
		{
			var p = PlayFromStart();
			BackHome(p);
			OpenContent(p, "Seoul Night Tour");
			Assert.True(Active(Detail + "Button_deleteContents"));
			// The delete button and volume in MB appear only once a stored copy exists.
			Assert.EndsWith("MB", Get<Text>(Detail + "ContentsVolume").text);

			p.Do("click " + Detail + "Button_deleteContents");
			// Deleting removes the folder and its folders1 entry, and hides the button.
			Assert.False(Directory.Exists(Application.persistentDataPath + "/1"));
			Assert.Empty(Load.LoadStringArray("folders1"));
			Assert.False(Active(Detail + "Button_deleteContents"));

			p.Do("click " + Detail + "PlayButton");
			p.Do("wait 2");
			// Playing after the delete downloads and writes the data file again.
			Assert.True(File.Exists(Application.persistentDataPath + "/1/DataFile/VRWORLD_data.txt.vrworld"));
			Assert.Contains("CPU/OBJBundle/Door mesh=box.obj", p.Show());
		}

		[Fact]
		public void MyFiles_ListsThePlayedContents_APickedOneOpensInTheViewer_TheMenuGoesHome()
		{
			var p = LoginToHome();
			p.Do("click Home_Canvas/MainPanel/MyFileButton");
			p.Do("wait 2");
			// With nothing played yet, the list shows its empty text.
			Assert.Contains("VRUI/VRUICanvas/FileList/EmptyText text=\"There are no contents on this device.\"", p.Show());
			// The same menu path leads home from My Files as from the viewer.
			BackHome(p);
			Assert.Equal("Home-Scene", Engine.sceneName);

			BackHome(PlayFromStart(p: p));
			BackHome(PlayFromStart("Space Station", p));
			p.Do("click Home_Canvas/MainPanel/MyFileButton");
			p.Do("wait 2");
			// Only the FileList lines of the dump are compared. Folder 1 is listed as "1" and
			// folder 3 by its title.
			Assert.Equal(new[] { "VRUI/VRUICanvas/FileList/1 text=\"1\"", "VRUI/VRUICanvas/FileList/3 text=\"Space Station\"" },
				p.Show().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("VRUI/VRUICanvas/FileList/")));
			// Gazing at a list entry opens that folder in the viewer.
			p.Do("gaze VRUI/VRUICanvas/FileList/1");
			p.Do("wait 2");
			Assert.Contains("CPU/OBJBundle/Door mesh=box.obj", p.Show());
			BackHome(p);
			Assert.Equal("Home-Scene", Engine.sceneName);
		}
	}

	/// <summary>The viewer's parser (VRWORLD_API_0) on contents made here, in Viewer-Scene with the folder handed over
	/// as the detail panel's play hands it: the rules the job tests above rest on.</summary>
	public class ViewerParserTests
	{
		/// <summary>
		/// Forwards to ViewerTests.StoreContent.
		/// </summary>
		static void StoreContent(string folder, string data, params string[] files) { ViewerTests.StoreContent(folder, data, files); }

		/// <summary>
		/// One object record: each field is a tag closed by "&lt;/&gt;". Every object uses box.obj
		/// at the origin with unit scale. The first argument is the SN, which the callers set to 1
		/// to put the object on slide 1.
		/// </summary>
		static string Obj(int sn, string type, string name) { return "<SN>" + sn + "</><TYPE>" + type + "</><OBJ>box.obj</><NAME>" + name + "</><POS>0,0,0</><ROT>0,0,0</><SCA>1,1,1</><SHADER>DEFAULT</><TEXTURE></><LAYER>2000</><FADE>NONE,NONE</>"; }
		/// <summary>
		/// One row, always SN 1: a condition, the function and operand run when it holds, and the
		/// optional ones run when it fails.
		/// </summary>
		static string Row(string cond, string func, string op, string elseFunc = "", string elseOp = "") { return "<SN>1</><IF>" + cond + "</><TRUE_FUNCTION>" + func + "</><op>" + op + "</><FALSE_FUNCTION>" + elseFunc + "</><nop>" + elseOp + "</>"; }
		/// <summary>
		/// Every variable is typed STRING.
		/// </summary>
		static string Var(string name, string value) { return "<NAME>" + name + "</><VALUE>" + value + "</><TYPE>STRING</>"; }

		/// <summary>Slide 1 holds a SLIDE object and these objects; rows and variables as given.</summary>
		static ScenePlayer View(string[] objects, string[] rows, string[] vars)
		{
			// Starting from LoadScene lets the test plant ContentsDataInfo before Viewer-Scene
			// reads it.
			ScenePlayer p = Start("LoadScene");
			// The objects, rows and variables form three sections joined by "Å"; items within a
			// section are joined by "£". The SLIDE object Sky always comes first. For example, one
			// object A, one row R and one variable V give Sky£AÅRÅV.
			string data = string.Join("£", new[] { Obj(1, "SLIDE", "Sky") }.Concat(objects)) + "Å" + string.Join("£", rows) + "Å" + string.Join("£", vars);
			// Writes the box.obj file that each Obj refers to, plus a sound file, into folder 9.
			StoreContent("9", data, "Object/box.obj.vrworld", "Sound/bell.wav.vrworld");
			// The folder path is given as "/9", the form the detail panel's play hands over.
			new GameObject("ContentsDataInfo").AddComponent<ContentsDataInfo>().folderPath = "/9";
			p.Do("scene Viewer-Scene");
			// The short wait lets the viewer parse the content and run its first rows.
			p.Do("wait 0.3");
			return p;
		}

		/// <summary>
		/// Looks names up under CPU/OBJBundle, where the viewer places the content's objects.
		/// </summary>
		static bool Active(string name) { GameObject go = SceneTable.Lookup("CPU/OBJBundle/" + name); return go != null && go.activeInHierarchy; }
		/// <summary>
		/// Reads a variable's VALUE from the parser on CPU.
		/// </summary>
		static string Value(string name) { return Get<VRWORLD_API_0>("CPU").variable_Info(name, "VALUE"); }

		[Fact]
		public void Conditions_CompareNumbersAndTexts_EveryPartMustHold()
		{
			// With n=5 and s=abc: 5=5 shows A, 5<6 shows B, 5≤5 shows C, and 5>5 fails, so D stays
			// hidden. Parts joined by "Ұ" must all hold: E is shown, but F's second part fails, so
			// its false branch shows G. The text s compared with 6 does not show D.
			View(new[] { Obj(1, "OBJECT", "A"), Obj(1, "OBJECT", "B"), Obj(1, "OBJECT", "C"), Obj(1, "OBJECT", "D"), Obj(1, "OBJECT", "E"), Obj(1, "OBJECT", "F"), Obj(1, "OBJECT", "G") },
				new[] { Row("SAME,n,5", "SHOW", "A,"), Row("SMALL,n,6", "SHOW", "B,"), Row("SAMESMALL,n,5", "SHOW", "C,"), Row("BIG,n,5", "SHOW", "D,"),
					Row("SAMEBIG,n,5ҰSAME,s,abc", "SHOW", "E,"), Row("SAMEBIG,n,5ҰSAME,s,xyz", "SHOW", "F,", "SHOW", "G,"), Row("SMALL,s,6", "SHOW", "D,") },
				new[] { Var("n", "5"), Var("s", "abc") });
			Assert.True(Active("A") && Active("B") && Active("C") && Active("E") && Active("G"));
			Assert.False(Active("D") || Active("F"));
		}

		[Fact]
		public void Calculations_ChangeVariables_AndTheRowsAreCheckedAgain()
		{
			// Calc is shown while g is "-". Its click computes 10+4+1=15, 10−4−1=5, 3·4·2=24 and
			// 16/4/2=2; dividing by the variable zero leaves f as 0; then g is set to hello. After
			// that, the Done row (a=15 and g=hello) holds on recheck.
			var p = View(new[] { Obj(1, "BUTTON", "Calc"), Obj(1, "OBJECT", "Done") },
				new[] { Row("SAME,g,-", "SHOW", "Calc,"), Row("SAME,a,15ҰSAME,g,hello", "SHOW", "Done,"),
					Row("SAME,g,-", "BUTTONCLICKFUNC", "CalcҰADDҰa,b,1,falseҰSUBҰc,b,1,falseҰMULTIPLYҰd,b,2,falseҰDIVIDEҰe,b,2,falseҰDIVIDEҰf,zero,2,falseҰSETVALUEҰg,hello") },
				new[] { Var("a", "10"), Var("b", "4"), Var("c", "10"), Var("d", "3"), Var("e", "16"), Var("f", "9"), Var("zero", "0"), Var("g", "-") });
			Assert.False(Active("Done"));
			p.Do("click CPU/OBJBundle/Calc");
			Assert.Equal(new[] { "15", "5", "24", "2", "0", "hello" }, new[] { "a", "c", "d", "e", "f", "g" }.Select(Value));
			Assert.True(Active("Done"));
		}

		[Fact]
		public void TimeRows_FireAsTheSlideClockPasses_UnlessTheirConditionFails()
		{
			// With n=1, the n=9 row never fires. "one" appears after 1 s. The 2 s row fails on n,
			// so "one" stays at 2.5 s, and "three" appears after 3 s.
			var p = View(new string[0],
				new[] { Row("SAME,n,9", "SHOWSUBTITLE", "T,0,0,never"), Row("TIME,S,1000", "SHOWSUBTITLE", "T,0,0,one"), Row("TIME,S,2000ҰSAME,n,0", "SHOWSUBTITLE", "T,0,0,two"), Row("TIME,S,3000", "SHOWSUBTITLE", "T,0,0,three") },
				new[] { Var("n", "1") });
			string sub = "ViewerCanvas/Subtitle_Text";
			Assert.Equal("", Get<Text>(sub).text);
			p.Do("wait 1.5");
			Assert.Equal("one", Get<Text>(sub).text);
			p.Do("wait 1");
			Assert.Equal("one", Get<Text>(sub).text);
			p.Do("wait 1");
			Assert.Equal("three", Get<Text>(sub).text);
		}

		[Fact]
		public void ObjectFunctions_MoveColourLightPickUpPutDownDissolveCursorArrow()
		{
			// Gazing at Go runs its click row. Cup is reparented under the head at scale 2, and
			// the zero-duration rotation, colour, light, dissolve and cursor apply at once. The
			// 1000 ms move reaches z=5 only after the 2-second wait.
			var p = View(new[] { Obj(1, "BUTTON", "Go"), Obj(1, "OBJECT", "Box"), Obj(1, "OBJECT", "Cup"), Obj(1, "OBJECT", "Mug") },
				new[] { Row("SAME,n,0", "SHOW", "Go,"), Row("SAME,n,0", "SHOW", "Box,"), Row("SAME,n,0", "SHOW", "Cup,"), Row("SAME,n,0", "SHOW", "Mug,"),
					Row("SAME,n,0", "BUTTONCLICKFUNC", "GoҰOBJECTMOVEҰBox→0,0,5→POS→1000ҰOBJECTMOVEҰBox→0,90,0→ROT→0ҰSETCOLORҰBox,#ff0000ҰMAKELIGHTҰPOINT,Lamp,#00ff00,5,2,0,1,0,0,0,0ҰPICKUPҰCup,true,0,0,1,0,0,0,2,2,2ҰPICKUPҰMug,true,0,0,1,0,0,0,2,2,2ҰDISSOLVEOUTҰ#000000,0ҰCURSORҰfalseҰARROWACTIVEҰtrue"),
					Row("SAME,n,0", "BUTTONESCAPEFUNC", "GoҰPUTDOWNҰALL") },
				new[] { Var("n", "0") });
			p.Do("gaze CPU/OBJBundle/Go");
			Assert.Equal(2, SceneTable.Lookup("VRCamera/Head/OBJBundle_head/Cup").transform.localScale.x, 3);
			Assert.Equal(90, SceneTable.Lookup("CPU/OBJBundle/Box").transform.localEulerAngles.y, 1);
			Assert.Equal(1, Get<MeshRenderer>("CPU/OBJBundle/Box").material.color.r, 3);
			Assert.Equal(5, Get<Light>("CPU/OBJBundle/Lamp").range, 3);
			Assert.Equal(1, Get<CanvasGroup>("ViewerCanvas/DissolveMask").alpha, 3);
			Assert.False(SceneTable.Lookup("VRCamera/Head/Cursor").activeSelf);
			p.Do("wait 2");
			Assert.Equal(5, SceneTable.Lookup("CPU/OBJBundle/Box").transform.position.z, 2);
			Assert.True(SceneTable.Lookup("CPU/NotificationArrow/Arrow").activeSelf);

			// Gazing at Box leaves Go, and its escape row puts every picked-up object down, back
			// at scale 1.
			p.Do("gaze CPU/OBJBundle/Box");
			Assert.Equal(1, SceneTable.Lookup("CPU/OBJBundle/Cup").transform.localScale.x, 3);
			Assert.Equal(1, SceneTable.Lookup("CPU/OBJBundle/Mug").transform.localScale.x, 3);
		}

		[Fact]
		public void SlideReset_RunsTheSlideAgain()
		{
			// The click hides A and then resets the slide. The slide's rows run again, so A and Go
			// are both shown afterwards.
			var p = View(new[] { Obj(1, "BUTTON", "Go"), Obj(1, "OBJECT", "A") },
				new[] { Row("SAME,n,0", "SHOW", "Go,"), Row("SAME,n,0", "SHOW", "A,"), Row("SAME,n,0", "BUTTONCLICKFUNC", "GoҰHIDEҰA,ҰSLIDERESETҰ") },
				new[] { Var("n", "0") });
			p.Do("click CPU/OBJBundle/Go");
			p.Do("wait 1");
			Assert.True(Active("A") && Active("Go"));
		}
	}
}
