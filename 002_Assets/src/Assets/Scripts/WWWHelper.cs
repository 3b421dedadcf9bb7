using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 서버 통신 도우미 (WWW GET/POST, 응답은 OnHttpRequest 이벤트로 전달).
// 호출하는 쪽은 요청 바로 앞에서 OnHttpRequest에 자기 함수를 등록하고 해제하지 않는다.
// 그래서 요청 하나의 응답은 그 요청 앞에 등록된 함수들에게만 전달되고, 전달 후 그 함수들은 해제된다.
// isUsingHelper: 요청을 보낸 때부터 응답을 전달할 때까지 true (helper를 동시에 쓰지 않기 위한 표시).
// 응답을 받은 함수가 false로 돌려놓지 않아도(에러 처리 등) 전달이 끝나면 false가 된다.
public class WWWHelper : MonoBehaviour {

	public delegate void HttpRequestDelegate(int id, WWW www);

	// 다음에 보낼 요청의 응답을 받을 함수들
	List<HttpRequestDelegate> listeners = new List<HttpRequestDelegate>();

	public event HttpRequestDelegate OnHttpRequest {
		add { listeners.Add(value); }
		remove { listeners.Remove(value); }
	}

	public bool isUsingHelper;

	// 보냈지만 아직 응답을 전달하지 않은 요청 수
	int waitingCount;

	static WWWHelper current = null;

	public static WWWHelper Instance {
		get {
			if (current == null) {
				GameObject container = new GameObject("WWWHelper");
				DontDestroyOnLoad(container);
				current = container.AddComponent<WWWHelper>();
			}
			return current;
		}
	}

	void Awake() {
		// 씬에 놓인 helper가 있으면 그것을 Instance로 쓴다
		if (current == null) {
			current = this;
		}
	}

	public void get(int id, string url) {
		Send(id, new WWW(url));
	}

	public void post(int id, string url, IDictionary<string, string> data) {
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string, string> post_arg in data) {
			form.AddField(post_arg.Key, post_arg.Value);
		}
		Send(id, new WWW(url, form));
	}

	void Send(int id, WWW www) {
		List<HttpRequestDelegate> requestListeners = listeners;
		listeners = new List<HttpRequestDelegate>();
		isUsingHelper = true;
		waitingCount++;
		StartCoroutine(WaitForRequest(id, www, requestListeners));
	}

	IEnumerator WaitForRequest(int id, WWW www, List<HttpRequestDelegate> requestListeners) {
		yield return www;
		try {
			foreach (HttpRequestDelegate listener in requestListeners) {
				// 씬이 바뀌어 없어진 오브젝트의 함수는 부르지 않는다
				if (listener.Target is Object && (Object)listener.Target == null) {
					continue;
				}
				listener(id, www);
			}
		} finally {
			waitingCount--;
			if (waitingCount == 0) {
				isUsingHelper = false;
			}
		}
		www.Dispose();
	}
}
