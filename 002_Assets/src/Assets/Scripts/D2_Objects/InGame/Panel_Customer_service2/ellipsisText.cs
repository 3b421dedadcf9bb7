using UnityEngine;
using UnityEngine.UI;

// 말줄임 Text: maxLine 줄을 넘는 글은 뒤를 잘라 "..."으로 끝낸다 (리뷰 목록의 리뷰 내용)
public class ellipsisText : Text {
	public int maxLine = 3;

	public new string text {
		get { return base.text; }
		set {
			base.text = new string('\n', maxLine - 1);
			float maxHeight = preferredHeight;
			base.text = value;
			for (int length = value.Length - 1; length >= 0 && preferredHeight > maxHeight; length--) {
				base.text = value.Substring(0, length) + "...";
			}
		}
	}
}
