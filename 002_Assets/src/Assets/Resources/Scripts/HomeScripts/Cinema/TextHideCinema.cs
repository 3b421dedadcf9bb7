using UnityEngine;

public class TextHideCinema : MonoBehaviour {
	
	//텍스트 렌더러
	public Renderer rend;
	
	void Start()
	{
		// Overwrites any inspector value. The text starts hidden until TextUnHide arrives.
		rend = GetComponent<Renderer>();

		rend.enabled = false;
	}

	//텍스트 숨기기
	void TextHide()
	{
		rend.enabled = false;
	}
	
	//텍스트 보이기
	void TextUnHide()
	{
		rend.enabled = true;
	}
}
