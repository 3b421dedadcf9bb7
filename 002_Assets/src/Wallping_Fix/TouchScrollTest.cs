using UnityEngine;

public class TouchScrollTest : MonoBehaviour {

	public Vector3 firstPos;
	public Vector3 secondPos;

	void FixedUpdate () {
		if( Input.touchCount.Equals(1) )
		{
			// 한 손가락 터치 시 결과값 받기
			if( Input.GetTouch(0).phase.Equals(TouchPhase.Began) )
			{
				firstPos = (Vector3)Input.GetTouch(0).position;
			}

			// 한 손가락 드래그 시 결과값 받기
			if( Input.GetTouch(0).phase.Equals(TouchPhase.Moved) )
			{
				secondPos = (Vector3)Input.GetTouch(0).position;
				// Offset is the drag distance from the touch start, as a fraction of screen width.
				// A 540 px drag on a 1080 px screen gives x = 0.5. y and z are kept.
				this.transform.localPosition = new Vector3(((secondPos.x - firstPos.x) / Screen.width), this.transform.localPosition.y, this.transform.localPosition.z);
			}
		}
	}
}
