/*
 * Drives the CL app end to end with scripted gaze, nod, turn and wait commands, then checks scene
 * names, label texts, object scales, saved preferences and media player states. Harness builds
 * each run: a new local server that WWW sends every http(s) request to, an empty data folder,
 * GData's statics reset, then the Tutorial scene. CLHome and OpenTitle replay the common paths to
 * the home menu and into a title's player on top of that. Tests feed commands through Run and read
 * the scene through SceneTable.Lookup, Get and TextOf. The exit test runs the player as a separate
 * process, since ending the app ends that process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection.Emit;
using UnityEngine;
using UnityPlayer;
using Xunit;
using static Games.Tests.Harness;

namespace Games.Tests
{
	public static partial class Harness
	{
		/// <summary>The CL app from its first scene (Tutorial) on a fresh server and data folder; phone(folder) may put
		/// files on the phone first. GData's statics start as a fresh start of the app sets them.</summary>
		public static ScenePlayer StartCL(Action<string> phone = null)
		{
			// Stops a server an earlier test may have left running before starting another for
			// this run.
			ServerStandIn.Stop();
			// Has to precede the first scene load: WWW reads serverAddress when it works out each
			// request's target, so requests the Tutorial scene makes reach this server instead of
			// the hosts in the app's URLs.
			WWW.serverAddress = ServerStandIn.Start();
			// A new writer per run, so log checks such as the market-button test see only this
			// run's lines.
			Log = new StringWriter();
			// A GUID-named folder under the temp directory gives each run an empty data folder,
			// which the phone callback fills before ScenePlayer is created.
			string folder = Path.Combine(Path.GetTempPath(), "games-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			if (phone != null) phone(folder);
			ScenePlayer player = new ScenePlayer(folder, Log);
			// GData's statics may still hold values from a previous test in this process;
			// rerunning its initializer returns them to first-start values before any scene runs.
			Restart(typeof(GData));
			// The share test sets this flag to true; clearing it keeps a share set by another test
			// from affecting this run.
			ExternalPlugin.isActionSend = false;
			player.Load("Tutorial");
			return player;
		}

		/// <summary>Through the tutorial (dwell, two nods) and the intro video to the home menu.</summary>
		public static ScenePlayer CLHome(Action<string> phone = null)
		{
			ScenePlayer p = StartCL(phone);
			// Two seconds of dwell on the start button, two nods loading Intro within three
			// frames, then 62 s for the intro video: the intro test finds Intro still running at
			// 30 s and HomeMenu by 62 s.
			Run(p, "gaze AppStart/TutorialButton1", "wait 2", "nod", "nod", "frames 3", "wait 62");
			Assert.Equal("HomeMenu", Engine.sceneName);
			return p;
		}

		// runs a class's static initializers again, as a new start of the app would (TypeInitializer.Invoke no longer does)
		static void Restart(Type type)
		{
			// skipVisibility true lets the emitted code call the type's private static
			// constructor, and tying the method to the type's module gives it that module's
			// access.
			DynamicMethod again = new DynamicMethod("again", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = again.GetILGenerator();
			// Calling the static constructor directly reruns every static field initializer and
			// the constructor body, so fields that have an initializer get their start values
			// back; fields without one keep what they hold.
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)again.CreateDelegate(typeof(Action)))();
		}

		/// <summary>
		/// Commands run in the order given, each through ScenePlayer.Do, so every wait or gaze
		/// starts from the state the previous command left.
		/// </summary>
		public static void Run(ScenePlayer p, params string[] commands) { foreach (string c in commands) p.Do(c); }
		public static string TextOf(string path) { return Get<TextMesh>(path).text; }
		public static MediaPlayerCtrl Video { get { return Get<MediaPlayerCtrl>("CameraBundle"); } }

		/// <summary>From the home menu: section button n, then the title at list place i (the ad still playing).</summary>
		public static void OpenTitle(ScenePlayer p, int section, int i)
		{
			// Three seconds on the section button open its list, two on the list entry choose the
			// title, and three more pass before the tests look at the player scene.
			Run(p, "gaze HomeBundle/HomeButton" + section, "wait 3", "gaze CLBundle/MovieList" + i, "wait 2", "wait 3");
		}
	}

	/// <summary>
	/// Each test starts its own run through StartCL or CLHome, so none relies on a scene another
	/// test left.
	/// </summary>
	public class CLTests
	{
		[Fact]
		public void Tutorial_DwellOnStartThenTwoNodsGoesToIntro()
		{
			var p = StartCL();
			// Nods before the start button's dwell do nothing: the scene stays Tutorial.
			Run(p, "nod", "nod", "frames 3");
			Assert.Equal("Tutorial", Engine.sceneName);
			Run(p, "gaze AppStart/TutorialButton1", "wait 2");
			// After the 2 s dwell the nod tutorial is at full scale and the start panel is hidden;
			// only now do two nods load Intro.
			Assert.Equal(Vector3.one, SceneTable.Lookup("HeadTutorialBundle").transform.localScale);
			Assert.False(SceneTable.Lookup("AppStart").activeSelf);
			Run(p, "nod", "nod", "frames 3");
			Assert.Equal("Intro", Engine.sceneName);
		}

		[Fact]
		public void Update_DwellOnMarketButtonOpensTheStorePage()
		{
			var p = StartCL();
			// One second of dwell is not enough: the store URL is logged only after one more
			// second.
			Run(p, "gaze MarketButton", "wait 1");
			Assert.DoesNotContain("OpenURL market://details?id=com.bravirex.vrworld", Log.ToString());
			Run(p, "wait 1");
			Assert.Contains("OpenURL market://details?id=com.bravirex.vrworld", Log.ToString());
		}

		[Fact]
		public void Intro_PlaysTheIntroVideoThenTheHomeMenu()
		{
			var p = StartCL();
			Run(p, "gaze AppStart/TutorialButton1", "wait 2", "nod", "nod", "frames 3", "wait 30");
			Assert.Equal("Intro", Engine.sceneName);
			// Thirty seconds in, the intro video plays at volume 0.5; 32 s more reaches the home
			// menu with English labels and the count filled in.
			Assert.Equal(0.5f, Get<MediaPlayerCtrl>("IntroSphere").volume);
			Run(p, "wait 32");
			Assert.Equal("HomeMenu", Engine.sceneName);
			Assert.Equal("360 Video", TextOf("Text1"));
			Assert.Equal("10235", TextOf("HomeBundle/CountNum"));
		}

		[Fact]
		public void Share_AVideoSharedFromAnotherAppPlaysAfterTheIntro()
		{
			var p = StartCL();
			// Set after StartCL, which clears the flag; once the intro ends the shared path is
			// played instead of the home menu opening, and the flag is cleared once it has been
			// used.
			ExternalPlugin.isActionSend = true;
			ExternalPlugin.ActionSendText = "/sdcard/Movies/clip.mp4";
			Run(p, "gaze AppStart/TutorialButton1", "wait 2", "nod", "nod", "frames 3", "wait 62");
			Assert.Equal("TvMoviePlayer", Engine.sceneName);
			Assert.Equal("file:///sdcard/Movies/clip.mp4", Video.m_strFileName);
			Assert.False(ExternalPlugin.isActionSend);
		}

		[Fact]
		public void Recenter_DoubleNodTurnsTheMenuToWhereTheHeadLooks()
		{
			var p = CLHome();
			// Turning the head alone leaves the menu's yaw at 0, compared to one decimal place.
			Run(p, "turn 90", "frames 2");
			Assert.Equal(0, SceneTable.Lookup("AllObject").transform.eulerAngles.y, 1);
			// Two nods turn the menu to the 90° the head now faces.
			Run(p, "nod", "nod", "frames 2");
			Assert.Equal(90, SceneTable.Lookup("AllObject").transform.eulerAngles.y, 1);
		}

		[Fact]
		public void Recenter_ResetViewButtonWorksInTheCinemaToo()
		{
			var p = CLHome();
			OpenTitle(p, 2, 3);
			// Section 2, place 3 plays in Cinema; after skipping the ad, the reset-view button's
			// dwell turns the menu to the head's 90° as well.
			Run(p, "gaze AdSkip", "wait 2", "turn 90", "gaze MenuBundle/SeeReset", "wait 2");
			Assert.Equal("Cinema", Engine.sceneName);
			Assert.Equal(90, SceneTable.Lookup("AllObject").transform.eulerAngles.y, 1);
		}

		[Fact]
		public void Menu_SectionButtonsOpenTheirBundleAndBackReturnsHome()
		{
			var p = CLHome();
			// Opening a section grows its bundle to full scale and shrinks the home bundle to
			// zero; the back buttons reverse both.
			Run(p, "gaze HomeBundle/HomeButton7", "wait 3");
			Assert.Equal(Vector3.one, SceneTable.Lookup("SettingBundle").transform.localScale);
			Assert.Equal(Vector3.zero, SceneTable.Lookup("HomeBundle").transform.localScale);
			Run(p, "gaze SettingBundle/SettingBack", "wait 3");
			Assert.Equal(Vector3.one, SceneTable.Lookup("HomeBundle").transform.localScale);
			Assert.Equal(Vector3.zero, SceneTable.Lookup("SettingBundle").transform.localScale);
			// Section 4 opens the list bundle under its own category heading.
			Run(p, "gaze HomeBundle/HomeButton4", "wait 3");
			Assert.Equal(Vector3.one, SceneTable.Lookup("CLBundle").transform.localScale);
			Assert.Equal("TV / Movie", TextOf("CategoryHead"));
			Run(p, "gaze CLBundle/CL_Home", "wait 3");
			Assert.Equal(Vector3.one, SceneTable.Lookup("HomeBundle").transform.localScale);
			Assert.Equal(Vector3.zero, SceneTable.Lookup("CLBundle").transform.localScale);
		}

		[Fact]
		public void Featured_DwellOnACurationTilePlaysIt()
		{
			var p = CLHome();
			Assert.Equal("Skydiving ..", TextOf("rovt1"));
			// The rc1 tile's dwell opens the player with its video, and the ad comes first.
			Run(p, "gaze CurationBundle/RightBundlePosition/rc1", "wait 2", "wait 3");
			Assert.Equal("VrVideoPlayer", Engine.sceneName);
			Assert.EndsWith("/upload/video/103.mp4", Video.m_strFileName);
			Assert.Equal("AD", TextOf("AdRemainTime"));
		}

		[Fact]
		public void Browse_SubCategoriesAndPages()
		{
			var p = CLHome();
			// Section 1 shows its two sub-categories and the first page of titles.
			Run(p, "gaze HomeBundle/HomeButton1", "wait 3");
			Assert.Equal("Travel", TextOf("CLBundle/CategoryChild1"));
			Assert.Equal("Sports", TextOf("CLBundle/CategoryChild2"));
			Assert.Equal("Jeju Beach", TextOf("ListText1"));
			// The eighth slot is filled, so the first page holds at least eight titles; the
			// counter reads 1 of 2.
			Assert.Equal("Dokdo", TextOf("ListText8"));
			Assert.Equal("1", TextOf("NowPageNum"));
			Assert.Equal(" / 2", TextOf("AllPageNum"));
			// Page 2 fills only its first slot; unused slots hold empty strings.
			Run(p, "gaze CLBundle/MovieListRight", "wait 3");
			Assert.Equal("2", TextOf("NowPageNum"));
			Assert.Equal("Gangneung Sea", TextOf("ListText1"));
			Assert.Equal("", TextOf("ListText2"));
			// Changing sub-category goes back to page 1 and recounts pages, here one.
			Run(p, "gaze CLBundle/CategoryChild2", "wait 3");
			Assert.Equal("1", TextOf("NowPageNum"));
			Assert.Equal(" / 1", TextOf("AllPageNum"));
			Assert.Equal("Skydiving\nover Seoul", TextOf("ListText1"));
		}

		[Fact]
		public void Open_DwellOnATitlePlaysItInItsPlayer()
		{
			var p = CLHome();
			// Section 1, place 1 opens VrVideoPlayer with that title's video in the main player
			// and its ad in MediaPlayerAD; only the URL endings are compared.
			OpenTitle(p, 1, 1);
			Assert.Equal("VrVideoPlayer", Engine.sceneName);
			Assert.Equal("Jeju Beach", TextOf("VideoName"));
			Assert.EndsWith("/upload/video/101.mp4", Video.m_strFileName);
			Assert.EndsWith("/upload/ad/ad1.mp4", Get<MediaPlayerCtrl>("MediaPlayerAD").m_strFileName);
		}

		[Fact]
		public void MyFile_ListsThePhonesVideosAndPlaysOne()
		{
			var p = CLHome(folder =>
			{
				// Two 16-byte files under Movies, written before the app starts.
				Directory.CreateDirectory(Path.Combine(folder, "Movies"));
				File.WriteAllBytes(Path.Combine(folder, "Movies", "holiday.mp4"), new byte[16]);
				File.WriteAllBytes(Path.Combine(folder, "Movies", "concert.mp4"), new byte[16]);
			});
			Run(p, "gaze HomeBundle/HomeButton6", "wait 3");
			// Names are listed without their extension, concert before holiday; an unused slot
			// shows a single space.
			Assert.Equal("concert", TextOf("FileListText1"));
			Assert.Equal("holiday", TextOf("FileListText2"));
			Assert.Equal(" ", TextOf("FileListText3"));
			Run(p, "gaze CLFBundle/FileList2", "wait 2", "wait 2");
			Assert.Equal("VrVideoPlayer", Engine.sceneName);
			Assert.Equal("holiday", TextOf("VideoName"));
			Assert.Equal("file://" + Path.Combine(Application.persistentDataPath, "Movies", "holiday.mp4"), Video.m_strFileName);
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Video.GetCurrentState());
		}

		[Fact]
		public void Language_LabelsTurnKoreanChineseAndBackToEnglish()
		{
			var p = CLHome();
			// Gazing LanguageSetting opens the language choices without a dwell; three seconds on
			// kr switches the labels.
			Run(p, "gaze HomeBundle/HomeButton7", "wait 3", "gaze SettingBundle/LanguageSetting", "gaze SettingBundle/LanguageBundle/kr", "wait 3");
			Assert.Equal("360 동영상", TextOf("Text1"));
			Assert.Equal("언어", TextOf("SettingText1"));
			Assert.Equal("호흡 훈련", TextOf("lovt0"));
			// The choice is stored in PlayerPrefs under MyLanguage; choosing en stores en again.
			Assert.Equal("kr", PlayerPrefs.GetString("MyLanguage"));
			Run(p, "gaze SettingBundle/LanguageBundle/cn", "wait 3");
			Assert.Equal("360视频", TextOf("Text1"));
			Run(p, "gaze SettingBundle/LanguageBundle/en", "wait 3");
			Assert.Equal("360 Video", TextOf("Text1"));
			Assert.Equal("en", PlayerPrefs.GetString("MyLanguage"));
		}

		[Fact]
		public void VolumeSetting_DwellOnTheMarkerSavesTheVolume()
		{
			var p = CLHome();
			// Gazing the bar at point 1 moves the marker: VolumState's x scale becomes 3, compared
			// to two decimals.
			Run(p, "gaze HomeBundle/HomeButton7", "wait 3", "gaze SettingBundle/VolumeSetting", "gaze SettingBundle/VolumBundle/VolumBar 1", "frames 2");
			Assert.Equal(3, SceneTable.Lookup("SettingBundle/VolumBundle/VolumState").transform.localScale.x, 2);
			Run(p, "gaze SettingBundle/VolumBundle/VolumTarget", "wait 1");
			// Only the 1 s dwell on VolumTarget stores the level, as 0.75 under AllVolume.
			Assert.Equal(0.75f, PlayerPrefs.GetFloat("AllVolume"));
			Run(p, "gaze SettingBundle/SettingBack", "wait 3");
			OpenTitle(p, 1, 1);
			// A title opened afterwards plays at the stored volume.
			Assert.Equal(0.75f, Video.volume);
			// Skips the ad, backs out to the home menu and picks stereo view, which restarts the
			// intro.
			Run(p, "gaze AdSkip", "wait 2", "gaze MenuBundle/VBack", "wait 2", "wait 3", "gaze CLBundle/CL_Home", "wait 3", "gaze HomeBundle/HomeButton7", "wait 3", "gaze SettingBundle/StereoView", "wait 2", "frames 2");
			Assert.Equal(0.75f, Get<MediaPlayerCtrl>("IntroSphere").volume);   // the intro reads the saved volume too
		}

		[Fact]
		public void ViewMode_StereoAndMonoRestartAtTheIntro()
		{
			var p = CLHome();
			// Either view mode restarts the app at Intro and stores the choice under MonoOrStereo.
			Run(p, "gaze HomeBundle/HomeButton7", "wait 3", "gaze SettingBundle/StereoView", "wait 2", "frames 2");
			Assert.Equal("Intro", Engine.sceneName);
			Assert.Equal("Stereo", PlayerPrefs.GetString("MonoOrStereo"));
			Run(p, "wait 62", "gaze HomeBundle/HomeButton7", "wait 3", "gaze SettingBundle/MonoView", "wait 2", "frames 2");
			Assert.Equal("Intro", Engine.sceneName);
			Assert.Equal("Mono", PlayerPrefs.GetString("MonoOrStereo"));
			Run(p, "wait 62");
			// After mono is chosen and the intro ends, VR mode is off.
			Assert.False(Cardboard.SDK.VRModeEnabled);
		}

		[Fact]
		public void Exit_DwellOnExitEndsTheApp()
		{
			// Exit ends the player's process, so the test starts Player.dll from this assembly's
			// folder as its own dotnet process.
			string bin = Path.GetDirectoryName(typeof(ScenePlayer).Assembly.Location);
			string script = Path.GetTempFileName();
			// The script repeats the CLHome path, prints the state, dwells on the exit button and
			// prints again.
			File.WriteAllLines(script, new[] { "gaze AppStart/TutorialButton1", "wait 2", "nod", "nod", "frames 3", "wait 62", "show",
				"gaze HomeBundle/HomeButton8", "wait 2", "show" });
			ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			foreach (string a in new[] { Path.Combine(bin, "Player.dll"), "--scene", "Tutorial", "--script", script }) start.ArgumentList.Add(a);
			// PLAYER_DATA points the child process at an empty data folder of its own.
			start.Environment["PLAYER_DATA"] = Path.Combine(Path.GetTempPath(), "games-tests", Guid.NewGuid().ToString("N"));
			using (Process app = Process.Start(start))
			{
				string output = app.StandardOutput.ReadToEnd();
				app.WaitForExit();
				// Two pieces after splitting means "scene HomeMenu" appears once: the first show
				// prints it, the second does not.
				Assert.Equal(2, output.Split("scene HomeMenu").Length);
				Assert.NotEqual(0, app.ExitCode);
			}
		}

		[Fact]
		public void Ad_PlaysWithCountdownAndSkipsOnTwoNods()
		{
			var p = CLHome();
			OpenTitle(p, 1, 1);
			Assert.Equal("AD", TextOf("AdRemainTime"));
			// The countdown starts at 56, and the skip message is a single space for the first
			// three seconds.
			Assert.Equal("56", TextOf("AdRemainTimeNum"));
			Assert.Equal(" ", TextOf("SkipMessage"));
			Run(p, "wait 3");
			Assert.Equal("Nod twice to skip the ad", TextOf("SkipMessage"));
			// The main video waits paused while the ad plays.
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Video.GetCurrentState());
			Run(p, "nod", "nod", "frames 2");
			// Two nods remove the countdown, start the main video and leave the ad player
			// NOT_READY.
			Assert.Null(SceneTable.Lookup("AdRemainTime"));
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Video.GetCurrentState());
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.NOT_READY, Get<MediaPlayerCtrl>("MediaPlayerAD").GetCurrentState());
		}

		[Fact]
		public void Play_PauseStopAndPlayTheVideo()
		{
			var p = CLHome();
			OpenTitle(p, 1, 1);
			Run(p, "wait 3", "nod", "nod", "wait 2", "gaze MenuBundle/VPause", "wait 2");
			Assert.Equal("Pause", TextOf("StateText"));
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Video.GetCurrentState());
			Run(p, "gaze MenuBundle/VPlay", "wait 2");
			// Play sits where pause was, so it does nothing until the cursor has left it, which
			// gazing AllObject does.
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Video.GetCurrentState());
			Run(p, "gaze AllObject", "gaze MenuBundle/VPlay", "wait 2");
			Assert.Equal("Streaming", TextOf("StateText"));
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Video.GetCurrentState());
			Run(p, "gaze MenuBundle/VStop", "wait 2");
			Assert.Equal("Stop", TextOf("StateText"));
			// Stop also resets the shown time to zero.
			Assert.Equal("00:00:00", TextOf("NowTime"));
		}

		[Fact]
		public void Seek_JumpsTenSecondsAndToTheGazedPointOfTheBar()
		{
			var p = CLHome();
			OpenTitle(p, 5, 1);
			Run(p, "gaze MenuBundle/VPause", "wait 2");
			// Paused four seconds in; forward adds ten (00:00:14) and rewind takes them back.
			Assert.Equal("00:00:04", TextOf("NowTime"));
			Run(p, "gaze MenuBundle/VFoward", "wait 2");
			Assert.Equal("00:00:14", TextOf("NowTime"));
			Run(p, "gaze MenuBundle/VRewind", "wait 2");
			Assert.Equal("00:00:04", TextOf("NowTime"));
			Run(p, "gaze MenuBundle/VBar 1", "frames 2");
			// Gazing bar point 1 previews 00:00:45 in StateText, three quarters of the 60 s
			// length; dwelling on VBarTarget seeks there and the video stays paused.
			Assert.Equal("00:00:45", TextOf("StateText"));
			Run(p, "gaze MenuBundle/VBarTarget", "wait 2");
			Assert.Equal("00:00:45", TextOf("NowTime"));
			Assert.Equal("Pause", TextOf("StateText"));
			Assert.Equal("00:01:00", TextOf("AllTime"));
		}

		[Fact]
		public void Volume_MuteUnmuteAndSetOnTheBar()
		{
			var p = CLHome();
			OpenTitle(p, 1, 1);
			Run(p, "wait 3", "nod", "nod", "wait 2", "gaze MenuBundle/VMute", "wait 2");
			Assert.Equal(0f, Video.volume);
			// Mute sets the volume to 0 and stores 0; the default of -1 tells a stored 0 from no
			// entry.
			Assert.Equal(0f, PlayerPrefs.GetFloat("AllVolume", -1));
			Run(p, "gaze MenuBundle/VUnMute", "gaze AllObject", "gaze MenuBundle/VUnMute", "wait 2");
			// Unmute, reached after the cursor leaves the spot, brings the volume back to 0.5.
			Assert.Equal(0.5f, Video.volume);
			Run(p, "gaze MenuBundle/VolumBar 0.6", "frames 2", "gaze MenuBundle/VolumTarget", "wait 1");
			// Bar point 0.6 and a 1 s dwell on VolumTarget give 0.75, applied and stored, compared
			// to three decimals.
			Assert.Equal(0.75f, Video.volume, 3);
			Assert.Equal(0.75f, PlayerPrefs.GetFloat("AllVolume"), 3);
		}

		[Fact]
		public void PlayerMenu_GazeShowsTheControlsAndTheirTips()
		{
			var p = CLHome();
			OpenTitle(p, 4, 1);
			Run(p, "gaze AdSkip", "wait 2", "gaze OutLineTM", "frames 2");
			// Gazing the player outline brings the menu to MenuSpot and shows the title.
			Assert.Equal(SceneTable.Lookup("MenuSpot").transform.position, SceneTable.Lookup("MenuBundle").transform.position);
			Assert.True(Get<Renderer>("MenuBundle/VideoName").enabled);
			Run(p, "gaze MenuBundle/VStop", "frames 2");
			// Hovering a control shows its tip in HelpMessage without a dwell.
			Assert.Equal("Stop", TextOf("HelpMessage"));
			Run(p, "gaze VideoPlane", "wait 2");
			Assert.False(Get<Renderer>("MenuBundle/VideoName").enabled);
			// Two seconds on the video plane hide the title and move the menu to ResetTarget2.
			Assert.Equal(SceneTable.Lookup("ResetTarget2").transform.position, SceneTable.Lookup("MenuBundle").transform.position);
		}

		[Fact]
		public void Back_ReturnsToTheListTheTitleCameFrom()
		{
			var p = CLHome();
			OpenTitle(p, 4, 2);
			Run(p, "gaze AdSkip", "wait 2", "gaze MenuBundle/VBack", "wait 2", "wait 3");
			Assert.Equal("HomeMenu", Engine.sceneName);
			Assert.Equal(Vector3.one, SceneTable.Lookup("CLBundle").transform.localScale);
			// Back opens the list the title came from, with that title still at place 2.
			Assert.Equal("Seoul Spring Ep.2", TextOf("ListText2"));
			Run(p, "gaze CLBundle/MovieList2", "wait 2", "wait 3");
			// Opening the same title again skips the ad.
			Assert.Null(SceneTable.Lookup("AdRemainTime"));
		}

		[Fact]
		public void Gallery_NextAndPreviousPhoto()
		{
			var p = CLHome();
			OpenTitle(p, 3, 1);
			Assert.Equal("GalleryPlayer", Engine.sceneName);
			Assert.Equal("Spring", TextOf("GalleryName"));
			// Section 3 titles open in GalleryPlayer; the first photo is Spring, of three.
			Assert.Equal("3", TextOf("AllGallery"));
			Run(p, "gaze MenuBundle/GFoward", "wait 2");
			Assert.Equal("Summer", TextOf("GalleryName"));
			Assert.Equal("2", TextOf("NowGallery"));
			Run(p, "gaze MenuBundle/GRewind", "wait 2", "gaze AllObject", "gaze MenuBundle/GRewind", "wait 2");
			// Two rewinds go Summer, Spring, then wrap from the first photo to the last, Autumn.
			Assert.Equal("Autumn", TextOf("GalleryName"));
			Assert.Equal(320, ((Texture2D)GalleryImage.GallerySphere[0].GetComponent<Renderer>().material.mainTexture).width);
		}

		[Fact]
		public void Slideshow_PlaysEveryFiveSecondsUntilPaused()
		{
			var p = CLHome();
			OpenTitle(p, 3, 2);
			// The slideshow's background music goes to the main player and starts at once.
			Assert.EndsWith("/upload/yt/vrwBgm0001.mp3", Video.m_strFileName);
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Video.GetCurrentState());
			Run(p, "gaze MenuBundle/GPlay", "wait 2");
			Assert.Equal("East Sea", TextOf("GalleryName"));
			Run(p, "wait 5");
			// Each five seconds brings the next photo.
			Assert.Equal("South Sea", TextOf("GalleryName"));
			// the pause button takes the place of play under the cursor: it takes the gaze once the cursor has left it
			Run(p, "gaze MenuBundle/GPause", "gaze AllObject", "gaze MenuBundle/GPause", "wait 2");
			string paused = TextOf("GalleryName");
			// Three 3 s waits, nine seconds in all and past the 5 s step, leave the paused photo
			// unchanged.
			for (int i = 0; i < 3; i++)
			{
				Run(p, "wait 3");
				Assert.Equal(paused, TextOf("GalleryName"));
			}
			Run(p, "gaze MenuBundle/GPlay", "gaze AllObject", "gaze MenuBundle/GPlay", "wait 2", "wait 5");
			// Resumed, the next 5 s wait changes the photo.
			Assert.NotEqual(paused, TextOf("GalleryName"));
		}

		[Fact]
		public void Browse_CategoryButtonsBeyondTheSectionsCategoriesDoNothing()
		{
			var p = CLHome();
			Run(p, "gaze HomeBundle/HomeButton1", "wait 3", "gaze CLBundle/CategoryChild3", "wait 3");
			// Section 1 has two sub-categories, so a third button leaves the category at 1 and the
			// list as it was.
			Assert.Equal(1, GData.CLListCategoryNum);
			Assert.Equal("Jeju Beach", TextOf("ListText1"));
		}

		[Fact]
		public void PlayerTime_ShowsHoursOfLongVideos()
		{
			var p = CLHome();
			// durationSeconds is static and shared by all tests, so it is saved here and put back
			// in finally.
			float length = MediaPlayerCtrl.durationSeconds;
			// 2*3600 + 5*60 + 9 = 7509 s, shown as 02:05:09.
			MediaPlayerCtrl.durationSeconds = 2 * 3600 + 5 * 60 + 9;
			try
			{
				OpenTitle(p, 5, 1);
				Assert.Equal("02:05:09", TextOf("AllTime"));
				Run(p, "gaze MenuBundle/VBar 1", "frames 2");
				// Bar point 1 gives 01:33:51, that is 5631 s: three quarters of 7509 is 5631.75,
				// with the fraction dropped.
				Assert.Equal("01:33:51", TextOf("StateText"));
			}
			finally { MediaPlayerCtrl.durationSeconds = length; }
		}
	}
}
