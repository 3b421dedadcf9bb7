using UnityEngine;
using System.Collections.Generic;

// PlayerPrefs 불러오기 (Save와 짝). 저장된 값이 없으면 false, 0, "", 빈 배열
// (빈 배열: betaMember_id처럼 저장된 적 없는 배열도 .Length로 바로 쓰기 때문).
public static class Load {

	public static bool LoadBool(string key) {
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static int LoadInt(string key) {
		return PlayerPrefs.GetInt(key, 0);
	}

	public static string LoadString(string key) {
		return PlayerPrefs.GetString(key, string.Empty);
	}

	// Save.SaveStringArray의 "길이:내용" 목록을 다시 나눈다
	public static string[] LoadStringArray(string key) {
		string saved = PlayerPrefs.GetString(key, string.Empty);
		List<string> items = new List<string>();
		int pos = 0;
		while (pos < saved.Length) {
			int colon = saved.IndexOf(':', pos);
			int length = int.Parse(saved.Substring(pos, colon - pos));
			items.Add(saved.Substring(colon + 1, length));
			pos = colon + 1 + length;
		}
		return items.ToArray();
	}
}
