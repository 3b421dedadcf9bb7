/*
 * Holds the dwell time read from the cursorTime setting at Start. It scales a hovered UI object up
 * slightly or back to normal size and remembers the last object passed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRCursorManager : MonoBehaviour {

	[HideInInspector]
	public bool isTouched;

	public float animationTimeLimit;

	public GameObject gameObj;

	public CursorFront cursorFront;

	void Start()
	{
		animationTimeLimit = Load.LoadInt("cursorTime");
	}

	public void MakeUIObj_Larger(GameObject _gameObject)
	{
		this.gameObj = _gameObject;
		this.gameObj.GetComponent<RectTransform>().localScale = new Vector3(1.01f, 1.01f, 1.0f);
	}

	public void MakeUIObj_Original(GameObject _gameObject)
	{
		this.gameObj = _gameObject;
		this.gameObj.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

}
