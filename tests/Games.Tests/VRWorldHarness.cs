using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;
using UnityPlayer;

namespace Games.Tests
{
	/// <summary>VR WORLD from its start: Intro-Scene, Start-Scene, then in through the login panel.</summary>
	public static partial class Harness
	{
		/// <summary>Makes a member on the server stand-in, starts VR WORLD at Intro-Scene, skips the intro, logs in
		/// with typed input and returns the player once Home-Scene is loaded.</summary>
		public static ScenePlayer LoginToHome(string email = "member@test.example", string password = "abc1234")
		{
			ScenePlayer player = StartApp("Intro-Scene");
			// The account is made on the server before the login is typed.
			Join(email, password);
			return LogIn(player, email, password);
		}

		/// <summary>From a first run's Intro-Scene, in through the login panel to Home-Scene.</summary>
		public static ScenePlayer LogIn(ScenePlayer player, string email, string password)
		{
			ToStartScene(player);
			player.Do("click Start_Canvas/StartPanel/StartButton");
			player.Do("wait 1");
			player.Do("type Start_Canvas/LoginPanel/Email_InputField " + email);
			player.Do("type Start_Canvas/LoginPanel/Password_InputField " + password);
			player.Do("click Start_Canvas/LoginPanel/Button_confirm");
			// This waits up to 20 times 0.5 s for Home-Scene and then 1 s more. It does not fail
			// itself, so callers check the scene.
			for (int i = 0; i < 20 && Engine.sceneName != "Home-Scene"; i++) player.Do("wait 0.5");
			player.Do("wait 1");
			return player;
		}

		/// <summary>Answers the first-run dialog with "no": Start-Scene.</summary>
		public static void ToStartScene(ScenePlayer player)
		{
			player.Do("click Canvas/AlertWindowPanel_screenOnly/AlertWindow_so/Button_cancel");
			// 1.5 s covers the load of Start-Scene after "no".
			player.Do("wait 1.5");
		}

		/// <summary>A member made on the server as member_join.php makes it (what sign-up sends).</summary>
		public static string Join(string email, string password, string name = "Tester")
		{
			using (HttpClient http = new HttpClient())
				return http.PostAsync(WWW.serverAddress + "/vrworld/member_join.php", new FormUrlEncodedContent(new Dictionary<string, string> {
					{ "email", email }, { "password", password }, { "name", name }, { "phone", "01012345678" },
					{ "birth", "19900101" }, { "gender", "남자" }, { "job", "IT·정보통신·웹" } })).Result.Content.ReadAsStringAsync().Result;
		}
	}
}
