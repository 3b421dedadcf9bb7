using UnityEngine;

// 시선 커서 (앞쪽): 버튼에 시선이 들어오면 버튼이 LockOn(시간)을 보내 게이지가 그 시간 동안 차오르고,
// 나가면 LockOff로 비운다. FakeLockOn은 방금 바뀐 버튼 위라서 커서는 잠기지만 게이지는 차지 않는다.
// (VR WORLD 버튼은 cursorTime을 int로, CL 버튼은 float로 보낸다)
public class CursorFront : MonoBehaviour {
	public bool isLockOn;
	public float lockTime;
	public float gauge;
	bool isFilling;

	void LockOn(float _lockTime) {
		isLockOn = true;
		isFilling = true;
		lockTime = _lockTime;
		gauge = 0f;
	}

	void FakeLockOn(float _lockTime) {
		isLockOn = true;
		isFilling = false;
		lockTime = _lockTime;
		gauge = 0f;
	}

	void LockOff() {
		isLockOn = false;
		isFilling = false;
		gauge = 0f;
	}

	void Update() {
		if (isFilling && gauge < 1f) {
			gauge = lockTime > 0f ? Mathf.Min(1f, gauge + Time.deltaTime / lockTime) : 1f;
		}
	}
}
