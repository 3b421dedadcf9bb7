/*
 * Drives the home scene's store screens through a ScenePlayer that clicks, gazes, drags, types and
 * waits, then reads the resulting UI by hierarchy path. Where the effect is on the server, the
 * test posts straight to the server's PHP pages to read stored data. Most tests start with Home,
 * which logs in, asserts that the home scene loaded and closes the ad panel. The ad and gaze tests
 * log in directly so that the panel stays open for them to use. Helpers turn numbered children
 * (Content1, Content2, …) into ordered title lists, so most assertions compare lists of titles.
 * The waits after actions let the scene's coroutines and server replies finish before anything is
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Games.Tests
{
	/// <summary>VR WORLD Home-Scene, store side: reached from the app's start through the login panel.</summary>
	public class HomeStoreTests
	{
		/// <summary>
		/// Prefix of the main grid's spawned bundle. Curation tiles are CurationN and content tiles
		/// are ContentN under it, both numbered from 1.
		/// </summary>
		const string Grid = "Home_Canvas/MainPanel/ContentsScrollView/ContentsScrollPanel/ItemBundle(Clone)/";
		const string Detail = "Home_Canvas/ContentsDetailPanel/_ContentsDetailPanel/";
		/// <summary>
		/// Built on Detail because the review rows live inside the detail panel's review tab.
		/// </summary>
		const string Reviews = Detail + "ReviewTab/ReviewScrollPanel/ItemBundle(Clone)/";
		const string AddReview = "Home_Canvas/AddReviewPanel/";

		static string Text(string path) { return Harness.Get<Text>(path).text; }
		/// <summary>
		/// Returns false both when no object is at the path and when it or a parent is inactive, so
		/// a missing tile and a hidden tile read the same.
		/// </summary>
		static bool Active(string path) { GameObject go = SceneTable.Lookup(path); return go != null && go.activeInHierarchy; }
		/// <summary>
		/// n is 1-based, matching the ContentN names.
		/// </summary>
		static string Title(int n) { return Text(Grid + "Content" + n + "/ContentsItem/BackGround/ContentsTitle"); }
		static List<string> Titles(string bundle)
		{
			List<string> titles = new List<string>();
			// Counts up from Content1 and stops at the first ContentN that is missing or inactive,
			// so a gap ends the list. For example, with Content1 to Content9 active and no
			// Content10 it returns nine titles; an empty bundle gives an empty list.
			for (int n = 1; Active(bundle + "Content" + n); n++) titles.Add(Text(bundle + "Content" + n + "/ContentsItem/BackGround/ContentsTitle"));
			return titles;
		}
		// the toast of app mode, or of VR mode (in front of the VR camera)
		static string Toast()
		{
			// Checks the app-mode alert first, then the one on the VR camera, and returns the text
			// of the first that is active. When neither is showing it returns an empty string,
			// which no expected message equals.
			foreach (string toast in new[] { "Home_Canvas/AlertMessage", "VRCamera_fibrum/VR_Camera/VRCamera/VRCameraChild/AlertMessage" })
				if (Active(toast)) return Text(toast + "/AlertMessageText");
			return "";
		}

		/// <summary>
		/// Posts a URL-encoded form to the page under serverAddress/vrworld/ and blocks on Result
		/// for the reply body. A new HttpClient is made and disposed on each call.
		/// </summary>
		static string Post(string page, Dictionary<string, string> form)
		{
			using (HttpClient http = new HttpClient())
				return http.PostAsync(WWW.serverAddress + "/vrworld/" + page, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		static ScenePlayer Home(string email = "member@test.example")
		{
			// Logs in with the given account and fails the test unless the home scene loaded. The
			// ad panel that opens on arrival is then closed so the grid can be clicked.
			ScenePlayer player = Harness.LoginToHome(email);
			Assert.Equal("Home-Scene", Engine.sceneName);
			player.Do("click Home_Canvas/AdPanel/Button_close");
			return player;
		}

		// a tile of the grid opens its content's detail panel
		static void Open(ScenePlayer player, string title)
		{
			// Tile names are 1-based while IndexOf is 0-based, hence the +1: the third title maps
			// to Content3. A title that is not in the grid gives IndexOf -1, so n is 0.
			int n = Titles(Grid).IndexOf(title) + 1;
			player.Do("click " + Grid + "Content" + n + "/ContentsItem/Thumbnail");
			player.Do("wait 1");
		}

		[Fact]
		public void Store_CurationTilesThenContentTiles_NextPageWhenTheListReachesItsEnd()
		{
			ScenePlayer player = Home();

			// Three curation tiles come before the content tiles. The fourth curation is in the
			// category list but must not get a tile on the main page.
			Assert.Equal("CATEGORY", Text(Grid + "Curation1/CurationItem/CurationTitle"));
			Assert.Equal("Recommended", Text(Grid + "Curation2/CurationItem/CurationTitle"));
			Assert.Equal("New", Text(Grid + "Curation3/CurationItem/CurationTitle"));
			Assert.False(Active(Grid + "Curation4"));   // "Education" is not on the main page (mainoption 0)
			Assert.Equal("Space Station", Title(1));   // popular first
			Assert.Equal("Space Lab", Text(Grid + "Content1/ContentsItem/BackGround/ContentsProvider"));
			Assert.Equal("Views 2,300", Text(Grid + "Content1/ContentsItem/BackGround/Views"));
			// Titles counts only ContentN children, so the curation tiles are not among the nine.
			Assert.Equal(9, Titles(Grid).Count);   // the first page: nine contents after the curation tiles

			// Scrolling to the end loads the next page. Afterwards the grid holds all twelve
			// published contents, and the last one is the end of the popular order.
			player.Do("scroll Home_Canvas/MainPanel/ContentsScrollView/ContentsScrollPanel");
			player.Do("wait 1");
			List<string> all = Titles(Grid);
			Assert.Equal(12, all.Count);   // 13 contents, "Old Gallery" not published
			Assert.DoesNotContain("Old Gallery", all);
			Assert.Equal("Deep Sea", all.Last());
		}

		[Fact]
		public void MyVR_ShowsOnlyThePurchasedContents()
		{
			ScenePlayer player = Home();
			// Turns payments on, then buys content 2 for the logged-in member, whose id is read
			// from the saved member_id. This purchase is the only one MyVR should list.
			ServerStandIn.PaymentsAccepted = true;
			Assert.True(ServerStandIn.Buy(Load.LoadString("member_id"), "2"));

			player.Do("click Home_Canvas/MainPanel/MyVRButton");
			player.Do("wait 2");

			// The MyVR list has no curation tiles, and its single title shows that only the bought
			// content appears.
			Assert.Equal(new[] { "Roller Coaster" }, Titles(Grid));
			Assert.False(Active(Grid + "Curation1"));

			player.Do("click Home_Canvas/MainPanel/ShopButton");   // back to the store
			player.Do("wait 2");
			// Going back to the store restores the first page: the curation tiles and nine
			// contents, not the purchased list.
			Assert.Equal("CATEGORY", Text(Grid + "Curation1/CurationItem/CurationTitle"));
			Assert.Equal(9, Titles(Grid).Count);
		}

		[Fact]
		public void MyVR_NothingPurchased_SaysSoAndEmptiesTheGrid()
		{
			ScenePlayer player = Home();

			player.Do("click Home_Canvas/MainPanel/MyVRButton");
			player.Do("wait 1");

			// With nothing bought, MyVR shows the toast and no ContentN tile stays active.
			Assert.Equal("You have no contents.", Toast());
			Assert.Empty(Titles(Grid));
		}

		[Fact]
		public void Curation_CategoryPanelListsEveryCuration_PickingOneFiltersTheGrid()
		{
			ScenePlayer player = Home();

			// Curation1 is the category tile. It opens a list panel whose entries are named
			// CurationListItem1 to 4, with "All" first.
			player.Do("click " + Grid + "Curation1/CurationItem");
			player.Do("wait 1");
			string list = "Home_Canvas/CurationPanel/CurationScrollPanel/ItemBundle(Clone)/CurationListItem";
			Assert.Equal(new[] { "All", "Recommended", "New", "Education" }, Enumerable.Range(1, 4).Select(i => Text(list + i + "/CurationListText")));

			// Picking the fourth entry closes the panel and narrows the grid to that curation's
			// single content.
			player.Do("click " + list + "4");
			player.Do("wait 2");
			Assert.False(Active("Home_Canvas/CurationPanel"));
			Assert.Equal(new[] { "Space Station" }, Titles(Grid));

			player.Do("click " + Grid + "Curation2/CurationItem");   // the "Recommended" tile
			player.Do("wait 2");
			// The Recommended tile filters the grid directly, without opening the list panel.
			Assert.Equal(new[] { "Seoul Night Tour", "Roller Coaster" }, Titles(Grid));
		}

		[Fact]
		public void Sort_LatestAndUserCountReorderTheGrid()
		{
			ScenePlayer player = Home();

			// Each sort opens the filter panel, picks an order and closes the panel. Only the
			// first three titles are compared, which is enough to tell the two orders apart.
			player.Do("click Home_Canvas/MainPanel/FilterButton");
			player.Do("click Home_Canvas/FilterPanel/Button_latest");
			player.Do("wait 2");
			Assert.False(Active("Home_Canvas/FilterPanel"));
			Assert.Equal(new[] { "Deep Sea", "Space Station", "Roller Coaster" }, Titles(Grid).Take(3));

			player.Do("click Home_Canvas/MainPanel/FilterButton");
			player.Do("click Home_Canvas/FilterPanel/Button_userNum");
			player.Do("wait 2");
			Assert.Equal(new[] { "Roller Coaster", "Seoul Night Tour", "Space Station" }, Titles(Grid).Take(3));
		}

		[Fact]
		public void Search_TextAndCode_CountShown_ClearAndClose()
		{
			ScenePlayer player = Home();
			const string results = "Home_Canvas/SearchPanel/SearchScrollPanel/ItemBundle(Clone)/";

			player.Do("click Home_Canvas/MainPanel/SearchButton");
			player.Do("click Home_Canvas/SearchPanel/SearchOptionButtonPanel/NormalSearchButton");
			player.Do("type Home_Canvas/SearchPanel/SolidCircle night");
			// The lower-case "night" finds titles containing "Night", so the text search ignores
			// case here.
			player.Do("click Home_Canvas/SearchPanel/SearchButton");
			player.Do("wait 1");
			// The count label reads "<n> matches", and the results appear under the search panel's
			// own bundle, not the grid.
			Assert.Equal("2 matches", Text("Home_Canvas/SearchPanel/SearchResultNum"));
			Assert.Equal(new[] { "Seoul Night Tour", "Night Market" }, Titles(results));

			// Remove clears only the input field. Closing the panel also removes the result
			// bundle, so its lookup returns null.
			player.Do("click Home_Canvas/SearchPanel/RemoveTextButton");
			Assert.Equal("", Harness.Get<InputField>("Home_Canvas/SearchPanel/SolidCircle").text);
			player.Do("click Home_Canvas/SearchPanel/Button_close");
			player.Do("wait 1");
			Assert.False(Active("Home_Canvas/SearchPanel"));
			Assert.True(Active("Home_Canvas/MainPanel"));
			Assert.Null(SceneTable.Lookup(results));

			player.Do("click Home_Canvas/MainPanel/SearchButton");
			// Code search matches the content's code, so code 2 returns exactly one content.
			player.Do("click Home_Canvas/SearchPanel/SearchOptionButtonPanel/CodeSearchButton");
			player.Do("type Home_Canvas/SearchPanel/SolidCircle 2");
			player.Do("click Home_Canvas/SearchPanel/SearchButton");
			player.Do("wait 1");
			Assert.Equal("1 matches", Text("Home_Canvas/SearchPanel/SearchResultNum"));
			Assert.Equal(new[] { "Roller Coaster" }, Titles(results));
		}

		[Fact]
		public void Search_NoMatch_SaysNoResults()
		{
			ScenePlayer player = Home();

			player.Do("click Home_Canvas/MainPanel/SearchButton");
			player.Do("click Home_Canvas/SearchPanel/SearchOptionButtonPanel/NormalSearchButton");
			player.Do("type Home_Canvas/SearchPanel/SolidCircle zebra");
			player.Do("click Home_Canvas/SearchPanel/SearchButton");
			player.Do("wait 1");

			// A miss shows both a zero count and the toast.
			Assert.Equal("0 matches", Text("Home_Canvas/SearchPanel/SearchResultNum"));
			Assert.Equal("No results", Toast());
		}

		[Fact]
		public void Details_TileOpensPriceViewsDescriptionProvider_AndCountsAHit()
		{
			ScenePlayer player = Home();

			Open(player, "Roller Coaster");

			Assert.True(Active("Home_Canvas/ContentsDetailPanel"));
			Assert.Equal("Roller Coaster", Text(Detail + "ContentsTitle"));
			// The play label carries the price in parentheses.
			Assert.Equal("▶ PLAY($1.99)", Text(Detail + "PlayButton/PlayButtonText"));
			// The views label keeps its leading space.
			Assert.Equal(" Views 980", Text(Detail + "Views"));
			Assert.Equal("세계에서 가장 빠른 롤러코스터.", Text(Detail + "DescriptionTab/ContentsDescription"));
			Assert.Equal("Bravi World", Text(Detail + "ProviderName"));
			// Opening the detail panel counts a hit on the server. The list page, queried by code
			// 2 with search_option 1, reports 981, one more than the 980 the panel showed.
			Assert.Contains("\"hit\":\"981\"", Post("contents_list.php", new Dictionary<string, string> { { "search", "2" }, { "search_option", "1" } }));

			player.Do("click Home_Canvas/ContentsDetailPanel/Button_close");
			player.Do("wait 1");
			// Closing the detail panel returns to the main panel.
			Assert.False(Active("Home_Canvas/ContentsDetailPanel"));
			Assert.True(Active("Home_Canvas/MainPanel"));
		}

		[Fact]
		public void Details_ContentStillEncoding_OnlyAlerts()
		{
			ScenePlayer player = Home();
			// This content is on the second page, so the grid is scrolled first. Its tile only
			// shows a toast and opens no detail panel.
			player.Do("scroll Home_Canvas/MainPanel/ContentsScrollView/ContentsScrollPanel");
			player.Do("wait 1");

			Open(player, "Deep Sea");

			Assert.Equal("World manager is uploading it now.", Toast());
			Assert.False(Active("Home_Canvas/ContentsDetailPanel"));
		}

		[Fact]
		public void Provider_TileAvatarOpensTheWorldAndItsContents_FromTheDetailPanelToo()
		{
			ScenePlayer player = Home();
			const string list = "Home_Canvas/ContentsProviderPanel/ProviderScrollPanel/ItemBundle(Clone)/";

			// The avatar on a tile opens the provider panel with the provider's name, a two-line
			// description and all of its contents. The wait of 3 seconds covers the panel's
			// loading.
			player.Do("click " + Grid + "Content2/ContentsItem/BackGround/ProviderProfileBundle/ProviderProfile");   // Seoul Night Tour
			player.Do("wait 3");
			Assert.True(Active("Home_Canvas/ContentsProviderPanel"));
			Assert.Equal("Bravi World", Text("Home_Canvas/ContentsProviderPanel/ProviderName"));
			Assert.Equal("서울과 놀이공원을 VR로 담았습니다.\nSeoul and theme parks in VR.", Text("Home_Canvas/ContentsProviderPanel/ProviderDetailInfo"));
			Assert.Equal(new[] { "Roller Coaster", "Seoul Night Tour", "Jazz Bar", "Ocean Dive", "Night Market", "Han River" }, Titles(list));

			player.Do("click Home_Canvas/ContentsProviderPanel/Button_close");
			player.Do("wait 1");
			Assert.False(Active("Home_Canvas/ContentsProviderPanel"));

			// The avatar on the detail panel also opens the provider panel and hides the detail
			// panel. This provider's list begins with its newest content.
			Open(player, "Space Station");
			player.Do("click " + Detail + "ProviderProfile");
			player.Do("wait 3");
			Assert.False(Active("Home_Canvas/ContentsDetailPanel"));
			Assert.Equal("Space Lab", Text("Home_Canvas/ContentsProviderPanel/ProviderName"));
			Assert.Equal("Deep Sea", Titles(list).First());   // latest first
		}

		[Fact]
		public void ScreenShots_ListedThenOneOpensTheViewer_Close()
		{
			ScenePlayer player = Home();
			Open(player, "Seoul Night Tour");

			// The screenshot tab replaces the description tab. Each RawImage's texture name ends
			// with the file it loaded, so only the last path segment is compared.
			player.Do("click " + Detail + "Button_screenShot");
			player.Do("wait 1");
			const string shots = Detail + "ScreenShotTab/ScreenShotScrollPanel/ItemBundle(Clone)/";
			Assert.False(Active(Detail + "DescriptionTab"));
			Assert.Equal("ss1.jpg", Harness.Get<RawImage>(shots + "ScreenShot1").texture.name.Split('/').Last());
			Assert.Equal("ss2.jpg", Harness.Get<RawImage>(shots + "ScreenShot2").texture.name.Split('/').Last());

			// Clicking the second shot opens the full-screen viewer.
			player.Do("click " + shots + "ScreenShot2");
			player.Do("wait 1");
			Assert.True(Active("Home_Canvas/ScreenShotPanel"));

			const string carousel = "Home_Canvas/ScreenShotPanel/ScrollView";
			player.Do("drag " + carousel + " -300 0");   // a third of the way to the next image: it snaps there
			player.Do("up");
			player.Do("wait 1");
			// An x of about -1000 is where the next image sits, so a drag of only 300 still ends
			// the panel there. The drag back of 300 returns it to about 0.
			Assert.InRange(SceneTable.Lookup(carousel + "/ScrollPanel").transform.localPosition.x, -1002f, -998f);   // snapped within 2
			player.Do("drag " + carousel + " 300 0");   // and back
			player.Do("up");
			player.Do("wait 1");
			Assert.InRange(SceneTable.Lookup(carousel + "/ScrollPanel").transform.localPosition.x, -2f, 2f);

			player.Do("click Home_Canvas/ScreenShotPanel/Button_close");
			player.Do("wait 1");
			// Closing the viewer leaves the screenshot tab showing underneath.
			Assert.False(Active("Home_Canvas/ScreenShotPanel"));
			Assert.True(Active(Detail + "ScreenShotTab"));
		}

		// another member's review of a content, as the add-review page takes it
		static void ReviewBy(string email, string contentsId, string star, string review)
		{
			// Joins the other member, logs them in by posting to the login page and posts the
			// review as them, asserting the server's success text. Nothing changes in the UI, so
			// the review appears only when the list is next loaded.
			Harness.Join(email, "abc1234", "Kim");
			// The member id is the text between the reply's first colon and the comma after it.
			// For example, a reply shaped a:12,b yields 12.
			string id = Post("member_login.php", new Dictionary<string, string> { { "email", email }, { "password", "abc1234" } }).Split(':')[1].Split(',')[0];
			Assert.Contains("등록하였습니다", Post("contents_review_add.php", new Dictionary<string, string> { { "member_id", id }, { "contents_id", contentsId }, { "star", star }, { "review", review } }));
		}

		[Fact]
		public void Reviews_ListAndOneReviewsDetail_NoModifyForSomeoneElsesReview()
		{
			ScenePlayer player = Home();
			// The review is posted with an HTML <br>, which the list and the detail panel both
			// show as a single space.
			ReviewBy("kim@test.example", "3", "4.5", "멋진<br>우주");
			Open(player, "Space Station");

			player.Do("click " + Detail + "Button_reviewnAnswer");
			player.Do("wait 1");
			Assert.Equal("Kim", Text(Reviews + "Review1/Review/Reviewer"));
			Assert.Equal("멋진 우주", Text(Reviews + "Review1/Review/ReviewText"));
			// 4.5 stars fill the star image to 4.5 / 5 = 0.9, compared to three decimal places.
			Assert.Equal(0.9f, Harness.Get<Image>(Reviews + "Review1/Review/Reviewer/Star").fillAmount, 3);

			player.Do("click " + Reviews + "Review1/Review");
			player.Do("wait 1");
			Assert.True(Active("Home_Canvas/ReviewNAnswerDetailPanel"));
			Assert.Equal("멋진 우주", Text("Home_Canvas/ReviewNAnswerDetailPanel/Reviewer/ReviewText"));
			// With no reply yet the answer area shows a grey placeholder. The modify button is
			// present but disabled for another member's review.
			Assert.Equal("<color=grey>No response yet :(</color>", Text("Home_Canvas/ReviewNAnswerDetailPanel/WorldManager/AnswerText"));
			Assert.False(Harness.Get<UnityEngine.UI.Button>("Home_Canvas/ReviewNAnswerDetailPanel/Button_ReviewModification").enabled);

			player.Do("click Home_Canvas/ReviewNAnswerDetailPanel/Button_close");
			player.Do("wait 1");
			Assert.False(Active("Home_Canvas/ReviewNAnswerDetailPanel"));
		}

		[Fact]
		public void ReviewWrite_StarReviewThenEditIt_TheListShowsIt()
		{
			ScenePlayer player = Home();
			player.Do("click Home_Canvas/MainPanel/ModeChangeButton");   // HMD VR mode: the stars are picked by gaze
			player.Do("wait 7");   // past the 6 s "no gyro sensor" toast
			Open(player, "Space Station");
			player.Do("click " + Detail + "Button_reviewnAnswer");
			player.Do("wait 1");

			// In VR mode the stars come from gazing at a half-star collider instead of dragging
			// the slider.
			player.Do("click " + Detail + "ReviewTab/AddReview_Button");
			player.Do("type " + AddReview + "AddReview_InputField 재미있어요");
			player.Do("gaze " + AddReview + "Star_Slider/HalfStarCollider_5");   // three stars
			player.Do("wait 2");
			player.Do("click " + AddReview + "Button_confirm");
			player.Do("wait 0.5");
			// The toast is read half a second after confirming, while it is still showing. The
			// list is read after a further 1.5 seconds.
			Assert.Equal("Review has been sent successfully.", Toast());
			player.Do("wait 1.5");
			Assert.Equal("재미있어요", Text(Reviews + "Review1/Review/ReviewText"));
			// Three stars fill 3 / 5 = 0.6.
			Assert.Equal(0.6f, Harness.Get<Image>(Reviews + "Review1/Review/Reviewer/Star").fillAmount, 3);

			player.Do("click " + Reviews + "Review1/Review");
			player.Do("wait 1");
			// Modify reopens the add-review panel filled with the saved text. The edited text then
			// shows in the list, and the server's list for content 3 returns it.
			player.Do("click Home_Canvas/ReviewNAnswerDetailPanel/Button_ReviewModification");
			Assert.Equal("재미있어요", Harness.Get<InputField>(AddReview + "AddReview_InputField").text);
			player.Do("type " + AddReview + "AddReview_InputField 정말 재미있어요");
			player.Do("click " + AddReview + "Button_confirm");
			player.Do("wait 2");
			Assert.Equal("정말 재미있어요", Text(Reviews + "Review1/Review/ReviewText"));
			Assert.Contains("\"review\":\"정말 재미있어요\"", Post("contents_review_list.php", new Dictionary<string, string> { { "contents_id", "3" } }));
		}

		[Fact]
		public void ReviewWrite_InAppMode_TheDraggedSliderSetsTheStars()
		{
			ScenePlayer player = Home();
			Open(player, "Space Station");
			player.Do("click " + Detail + "Button_reviewnAnswer");
			player.Do("wait 1");
			player.Do("click " + Detail + "ReviewTab/AddReview_Button");
			player.Do("type " + AddReview + "AddReview_InputField 별로예요");
			player.Do("drag " + AddReview + "Star_Slider -30 0");   // to about a fifth: one star
			player.Do("up");
			// After the drag the slider reads 0.206, and the confirmed review is stored on the
			// server as star 1.
			Assert.Equal(0.206f, Harness.Get<Slider>(AddReview + "Star_Slider").value);   // the slider shows one star
			player.Do("click " + AddReview + "Button_confirm");
			player.Do("wait 2");
			Dictionary<string, string> space = new Dictionary<string, string> { { "contents_id", "3" } };
			Assert.Contains("\"star\":\"1\"", Post("contents_review_list.php", space));

			player.Do("click " + Reviews + "Review1/Review");
			player.Do("wait 1");
			player.Do("click Home_Canvas/ReviewNAnswerDetailPanel/Button_ReviewModification");
			// The modification ends at 0.7, and 0.7 × 5 = 3.5, which the server then returns as
			// the star.
			player.Do("drag " + AddReview + "Star_Slider 20 0");   // to 0.7: three and a half
			player.Do("up");
			player.Do("click " + AddReview + "Button_confirm");
			player.Do("wait 2");
			Assert.Contains("\"star\":\"3.5\"", Post("contents_review_list.php", space));
		}

		[Fact]
		public void ReviewReply_WorldManagerAnswers_OthersAreTold()
		{
			ScenePlayer player = Home("manager@test.example");   // the first member: world manager of contents 1, 2
			// Another member reviews content 1 first, so that Review1 exists for the manager to
			// answer.
			ReviewBy("kim@test.example", "1", "5", "야경 최고");
			Open(player, "Seoul Night Tour");
			Assert.False(Active(Detail + "ReviewTab/AddReview_Button"));   // no review of one's own content
			player.Do("click " + Detail + "Button_reviewnAnswer");
			player.Do("wait 1");

			// The Answer button on a review opens the same add-review panel, this time for the
			// reply. The server stores the reply with the review, and the detail panel shows it in
			// place of the placeholder.
			player.Do("click " + Reviews + "Review1/Answer");
			player.Do("type " + AddReview + "AddReview_InputField 감사합니다");
			player.Do("click " + AddReview + "Button_confirm");
			player.Do("wait 2");
			Assert.Contains("\"reply\":\"감사합니다\"", Post("contents_review_list.php", new Dictionary<string, string> { { "contents_id", "1" } }));
			player.Do("click " + Reviews + "Review1/Review");
			player.Do("wait 1");
			Assert.Equal("감사합니다", Text("Home_Canvas/ReviewNAnswerDetailPanel/WorldManager/AnswerText"));

			// Both panels are closed so the grid can be clicked again for the next content.
			player.Do("click Home_Canvas/ReviewNAnswerDetailPanel/Button_close");
			player.Do("click Home_Canvas/ContentsDetailPanel/Button_close");
			player.Do("wait 1");
			ReviewBy("lee@test.example", "3", "3", "좋아요");
			Open(player, "Space Station");
			player.Do("click " + Detail + "Button_reviewnAnswer");
			player.Do("wait 1");
			Assert.True(Active(Detail + "ReviewTab/AddReview_Button"));   // shown again for someone else's content
			// On content the manager does not own, Answer only shows a toast and opens no panel.
			player.Do("click " + Reviews + "Review1/Answer");
			Assert.Equal("World managers can\nreply to or modify the reviews only.", Toast());
			Assert.False(Active("Home_Canvas/AddReviewPanel"));
		}

		[Fact]
		public void Ad_CloseHidesIt_NotTodayKeepsItClosedForTheDay()
		{
			// Logs in without Home, so the ad panel is still open.
			ScenePlayer player = Harness.LoginToHome();
			Assert.True(Active("Home_Canvas/AdPanel"));
			player.Do("click Home_Canvas/AdPanel/Button_close");
			Assert.False(Active("Home_Canvas/AdPanel"));
			// Reloading the scene brings the ad back, so a plain close lasts only until the next
			// load.
			player.Do("scene Home-Scene");
			Assert.True(Active("Home_Canvas/AdPanel"));

			// The toggle closes the panel and saves no_ad, which keeps the panel closed on reload.
			player.Do("click Home_Canvas/AdPanel/Toggle_notToday");
			Assert.False(Active("Home_Canvas/AdPanel"));
			Assert.True(Load.LoadBool("no_ad"));
			player.Do("scene Home-Scene");
			Assert.False(Active("Home_Canvas/AdPanel"));

			// Overwriting the saved "today" value makes the next load treat it as a new day, and
			// the ad shows again.
			Save.SaveString("today", "2000-01-01");   // a day later
			player.Do("scene Home-Scene");
			Assert.True(Active("Home_Canvas/AdPanel"));
		}

		// the app started again on an install that has logged in before: START goes straight home
		static ScenePlayer StartedAgain(string dataFolder)
		{
			// Starts a new player on the given data folder, so it reads that install's saved
			// login. Pressing START there goes home when the saved session is still accepted.
			ScenePlayer player = Harness.Start("Intro-Scene", dataFolder);
			player.Do("wait 1");
			player.Do("click Start_Canvas/StartPanel/StartButton");
			player.Do("wait 1");
			return player;
		}

		[Fact]
		public void Session_LoginOnAnotherInstallLogsThisOneOutToStartScene()
		{
			// Home logs in on install A, and A's data folder is kept so that A can be restarted
			// later.
			Home();
			string installA = Application.dataFolder;
			ScenePlayer player = StartedAgain(installA);   // A alone again: stays
			// Five more seconds show that A stays home while its login is the latest one.
			player.Do("wait 5");
			Assert.Equal("Home-Scene", Engine.sceneName);

			Harness.LogIn(Harness.Start("Intro-Scene"), "member@test.example", "abc1234");   // install B, its own data folder
			Assert.Equal("Home-Scene", Engine.sceneName);
			player = StartedAgain(installA);
			// Restarting A after B's login shows the toast and clears the saved member_id. After
			// the wait, the app is back in the start scene.
			Assert.Equal("The account doesn't remain logged on anymore\nbecause it is recently logged on the another device.", Toast());
			Assert.Equal("", Load.LoadString("member_id"));
			player.Do("wait 5");
			Assert.Equal("Start-Scene", Engine.sceneName);
		}

		[Fact]
		public void Gaze_InHmdMode_EachAdapterKindRunsItsButton()
		{
			ScenePlayer player = Harness.LoginToHome();
			// Switches to HMD mode and waits out that mode's toast before gazing.
			player.Do("click Home_Canvas/MainPanel/ModeChangeButton");
			player.Do("wait 7");
			// LoginToHome left the ad open, so it is closed here by gaze. Each gaze below targets
			// a different kind of control: a button, a curation tile, a list entry, a thumbnail, a
			// review row and the add-review button.
			player.Do("gaze Home_Canvas/AdPanel/Button_close");
			Assert.False(Active("Home_Canvas/AdPanel"));

			player.Do("click Home_Canvas/MainPanel/FilterButton");
			player.Do("gaze Home_Canvas/FilterPanel/Button_latest");
			player.Do("wait 2");
			// The latest order puts this content first.
			Assert.Equal("Deep Sea", Title(1));

			player.Do("gaze " + Grid + "Curation1/CurationItem");
			player.Do("wait 1");
			player.Do("gaze Home_Canvas/CurationPanel/CurationScrollPanel/ItemBundle(Clone)/CurationListItem4");   // Education
			player.Do("wait 2");
			Assert.Equal(new[] { "Space Station" }, Titles(Grid));

			// The review is added before the detail opens, so the review tab has a row to gaze at.
			ReviewBy("kim@test.example", "3", "4", "좋아요");
			player.Do("gaze " + Grid + "Content1/ContentsItem/Thumbnail");   // Space Station, the one Education content
			player.Do("wait 1");
			Assert.Equal("Space Station", Text(Detail + "ContentsTitle"));
			player.Do("click " + Detail + "Button_reviewnAnswer");
			player.Do("wait 1");
			player.Do("gaze " + Reviews + "Review1/Review");
			player.Do("wait 1");
			Assert.Equal("좋아요", Text("Home_Canvas/ReviewNAnswerDetailPanel/Reviewer/ReviewText"));
			player.Do("gaze Home_Canvas/ReviewNAnswerDetailPanel/Button_close");
			player.Do("wait 1");
			Assert.False(Active("Home_Canvas/ReviewNAnswerDetailPanel"));

			player.Do("gaze " + Detail + "ReviewTab/AddReview_Button");
			Assert.True(Active("Home_Canvas/AddReviewPanel"));
			// Gazing tints the add-review button. After the action its alpha must be back to
			// 55/255, about 0.216, to three places.
			Assert.Equal(55f / 255f, Harness.Get<Image>(Detail + "ReviewTab/AddReview_Button").color.a, 3);   // its own colour again
			player.Do("click " + AddReview + "Button_back");
			player.Do("wait 1");

			// The provider profile is clicked, and only the provider panel's close is done by
			// gaze.
			player.Do("click " + Detail + "ProviderProfile");
			player.Do("wait 3");
			Assert.Equal("Space Lab", Text("Home_Canvas/ContentsProviderPanel/ProviderName"));
			player.Do("gaze Home_Canvas/ContentsProviderPanel/Button_close");
			player.Do("wait 1");
			Assert.False(Active("Home_Canvas/ContentsProviderPanel"));
		}
	}
}
