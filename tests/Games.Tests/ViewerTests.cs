using System.IO;
using System.IO.Compression;
using System.Net.Http;
using UnityEngine;
using UnityPlayer;
using Xunit;
using Xunit.Abstractions;
using static Games.Tests.Harness;

namespace Games.Tests
{
	public class ViewerTests
	{
		readonly ITestOutputHelper o;
		public ViewerTests(ITestOutputHelper o) { this.o = o; }

		[Fact]
		public void Scratch()
		{
			var player = StartApp("LoadScene");
			PlayerPrefs.SetInt("camMode", 2);
			using (HttpClient http = new HttpClient())
			using (ZipArchive zip = new ZipArchive(new MemoryStream(http.GetByteArrayAsync(WWW.serverAddress + "/vrworld/upload/contents/1/package.zip").Result)))
				zip.ExtractToDirectory(Application.persistentDataPath + "/1");
			ContentsDataInfo info = new GameObject("ContentsDataInfo").AddComponent<ContentsDataInfo>();
			info.folderPath = "/1";
			player.Do("scene Viewer-Scene");
			player.Do("wait 1");
			o.WriteLine(player.Show());
			player.Do("wait 3");
			o.WriteLine(player.Show());
			player.Do("gaze CPU/OBJBundle/Door");
			player.Do("wait 1");
			o.WriteLine(player.Show());
			player.Do("click CPU/OBJBundle/Lamp");
			player.Do("wait 1");
			o.WriteLine(player.Show());
			o.WriteLine("pay active " + SceneTable.Lookup("AlertCanvas/PaymentAlertCanvas").activeInHierarchy + " " + Get<UnityEngine.UI.Text>("AlertCanvas/PaymentAlertCanvas/Alert_text").text);
			player.Do("click AlertCanvas/PaymentAlertCanvas/Button_ok");
			player.Do("wait 5");
			o.WriteLine(player.Show());
			o.WriteLine("home active " + SceneTable.Lookup("AlertCanvas/GoHomeAlertCanvas").activeInHierarchy);
			player.Do("click AlertCanvas/GoHomeAlertCanvas/Button_home");
			player.Do("wait 2");
			o.WriteLine(Engine.sceneName);
			o.WriteLine(Log.ToString());
		}
	}
}
