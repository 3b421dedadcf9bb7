using UnityEngine;
using System.Text;

// PlayerPrefs 저장 (Load와 짝). bool은 1/0 정수로,
// 문자열 배열은 원소마다 "길이:내용"을 이어 붙인 한 문자열로 저장한다 (어떤 글자가 들어 있어도 그대로 돌아온다).
public static class Save {

	public static void SaveBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static void SaveInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}

	public static void SaveString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}

	public static void SaveStringArray(string key, string[] value) {
		StringBuilder saved = new StringBuilder();
		foreach (string item in value) {
			saved.Append(item.Length).Append(':').Append(item);
		}
		PlayerPrefs.SetString(key, saved.ToString());
	}

	public static void Delete(string key) {
		PlayerPrefs.DeleteKey(key);
	}
}
