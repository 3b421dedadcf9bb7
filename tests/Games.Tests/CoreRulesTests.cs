using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	/// <summary>The app's own core rules that every job rests on: PlayerPrefs wrapper, the one server helper, the price text.</summary>
	public class CoreRulesTests
	{
		static void FreshRun()
		{
			Application.dataFolder = Path.Combine(Path.GetTempPath(), "games-tests", Guid.NewGuid().ToString("N"));
			Engine.Reset();
		}

		[Fact]
		public void SaveLoad_EachKindComesBackAfterRestart_AbsentKeysGiveDefaults()
		{
			FreshRun();
			string[] card = { "4242424242424242", "", "12:x|y,z$", "한글 카드" };
			Save.SaveBool("isMute", true);
			Save.SaveBool("keepVRMode", false);
			Save.SaveInt("cursorTime", 3);
			Save.SaveString("member_id", "로그인 성공:7,dev");
			Save.SaveStringArray("card7", card);
			Save.SaveStringArray("folders7", new string[0]);
			Engine.Reset();   // a new run reads them back from the file

			Assert.True(Load.LoadBool("isMute"));
			Assert.False(Load.LoadBool("keepVRMode"));
			Assert.Equal(3, Load.LoadInt("cursorTime"));
			Assert.Equal("로그인 성공:7,dev", Load.LoadString("member_id"));
			Assert.Equal(card, Load.LoadStringArray("card7"));
			Assert.Empty(Load.LoadStringArray("folders7"));

			// never saved: callers use these at once (.Length, .Equals)
			Assert.False(Load.LoadBool("isGearVR"));
			Assert.Equal(0, Load.LoadInt("first_run"));
			Assert.Equal("", Load.LoadString("email"));
			Assert.Empty(Load.LoadStringArray("betaMember_id"));

			Save.Delete("member_id");
			Assert.Equal("", Load.LoadString("member_id"));
		}

		[Fact]
		public void WWWHelper_EachReplyGoesOnlyToItsOwnListener_LockHeldUntilTheLastReply()
		{
			FreshRun();
			WWW.serverAddress = ServerStandIn.Start();
			try
			{
				WWWHelper helper = WWWHelper.Instance;
				List<string> got = new List<string>();
				bool lockedDuringFirstReply = false;
				// an error handler that returns without clearing isUsingHelper, as many callers do
				helper.OnHttpRequest += (id, www) => { got.Add("A " + id + " " + www.error); lockedDuringFirstReply = helper.isUsingHelper; };
				helper.get(100, "https://www.vrworld.example/vrworld/no_such_page.php");
				helper.OnHttpRequest += (id, www) => got.Add("B " + www.text);
				helper.post(100, "https://www.bravirex.example/vrworld/member_join_mailcheck.php", new Dictionary<string, string> { { "email", "new@mail.example" } });
				Assert.True(helper.isUsingHelper);

				Engine.Step();
				Assert.Equal(new[] { "A 100 404 Not Found", "B 정상" }, got);
				Assert.True(lockedDuringFirstReply);
				Assert.False(helper.isUsingHelper);

				// the next request's reply goes to its listener alone: the earlier ones were dropped
				helper.OnHttpRequest += (id, www) => got.Add("C " + www.text.Split('$')[0]);
				helper.get(100, "https://service.example/vrworld/member_join_joblist.php");
				Engine.Step();
				Assert.Equal(3, got.Count);
				Assert.Equal("C 관리자, 공학기술자(엔지니어)", got[2]);
				Assert.False(helper.isUsingHelper);
			}
			finally { ServerStandIn.Stop(); WWW.serverAddress = null; }
		}

		[Fact]
		public void PaymentCtrl_DollarPriceGetsItsSign_FreeStaysFree()
		{
			PaymentCtrl paymentCtrl = new GameObject("PaymentCtrl").AddComponent<PaymentCtrl>();
			Assert.Equal("$1.99", paymentCtrl.ExchangedPrice("1.99"));
			Assert.Equal("FREE", paymentCtrl.ExchangedPrice("FREE"));
		}
	}
}
