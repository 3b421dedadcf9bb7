/*
 * Eases UI or 3D objects toward target local positions by calling a step method through
 * InvokeRepeating every 0.01 seconds. Each step moves an object a tenth of its remaining distance,
 * so motion slows as it nears the target. The repeat is cancelled, and the position snapped
 * exactly, once the position read at the start of a step lies within 1 unit on every axis. The
 * single-object methods share gameObj and arrivalPoint, and the multi-object methods share
 * gameObjs. A new move of the same kind therefore replaces the object and target that a running
 * step reads.
 */
using UnityEngine;

public class ObjectMovementCtrl : MonoBehaviour {

	GameObject gameObj;
	GameObject[] gameObjs;
	Vector3 arrivalPoint;
	Vector3[] arrivalPoints;
	Vector3 diff;

	//For 2d objects
	public void Move2dObject(GameObject _gameObject, Vector3 _arrivalPoint){

		gameObj = _gameObject;
		arrivalPoint = _arrivalPoint;
		diff = arrivalPoint - _gameObject.GetComponent<RectTransform>().localPosition;

		InvokeRepeating ("Move2dObjectInvRpt", 0.0f, 0.01f);
	}

	/// <summary>
	/// Example on x from 0 toward 100: successive steps give 10, 19, 27.1 and so on, each closing
	/// 10% of the gap. z is written as 0 on every step.
	/// </summary>
	void Move2dObjectInvRpt(){

		Vector3 curPoint = this.gameObj.GetComponent<RectTransform> ().localPosition;

		float arriX = curPoint.x + (arrivalPoint.x - curPoint.x) * 0.1f;
		float arrliY = curPoint.y + (arrivalPoint.y - curPoint.y) * 0.1f;
		float arriZ = 0.0f;

		this.gameObj.GetComponent<RectTransform> ().localPosition = new Vector3 (arriX, arrliY, arriZ);

		// The test reads curPoint, taken before this step's move, and on success the exact target
		// replaces the eased value.
		if (Mathf.Abs (curPoint.x - arrivalPoint.x) <= 1.0f && Mathf.Abs (curPoint.y - arrivalPoint.y) <= 1.0f
			&& Mathf.Abs (curPoint.z - arrivalPoint.z) <= 1.0f) {
			CancelInvoke ("Move2dObjectInvRpt");
			this.gameObj.GetComponent<RectTransform> ().localPosition = arrivalPoint;
			gameObj = null;
		
		}

	}

	//For multiple 2d Objects
	public void Move2dObject(GameObject[] _gameObjects, Vector3[] _arrivalPoints){

		// _arrivalPoints is matched to _gameObjects by index and must be at least as long. Both
		// arrays are kept by reference, not copied.
		gameObjs = _gameObjects;
		arrivalPoints = _arrivalPoints;


		InvokeRepeating ("Move2dObjectsInvRpt", 0.0f, 0.01f);
	}

	void Move2dObjectsInvRpt(){

		int objNum = gameObjs.Length;

		Vector3[] curPoint = new Vector3[objNum];
		float[] arriX = new float[objNum];
		float[] arriY = new float[objNum];
		float[] arriZ = new float[objNum];

		for (int i = 0; i < objNum; i++) {
			curPoint [i] = this.gameObjs [i].GetComponent<RectTransform> ().localPosition;
		}

		// Counts objects whose starting position this tick is within 1 unit of their own target.
		// The repeat stops only in a tick where all of them are, so early arrivals keep easing
		// until the slowest one is close.
		int positionSameNumber = 0;

		for (int i = 0; i < objNum; i++) {

			arriX [i] = curPoint [i].x + (arrivalPoints [i].x - curPoint [i].x) * 0.1f;
			arriY [i] = curPoint [i].y + (arrivalPoints [i].y - curPoint [i].y) * 0.1f;
			arriZ [i] = 0.0f;

			this.gameObjs [i].GetComponent<Transform> ().localPosition = new Vector3 (arriX [i], arriY[i], arriZ[i]);

			if (Mathf.Abs (curPoint [i].x - arrivalPoints [i].x) <= 1.0f && Mathf.Abs (curPoint [i].y - arrivalPoints [i].y) <= 1.0f
				&& Mathf.Abs (curPoint [i].z - arrivalPoints [i].z) <= 1.0f) {

				positionSameNumber++;
			}
		}

		if (positionSameNumber.Equals (gameObjs.Length)) {
			CancelInvoke ("Move2dObjectsInvRpt");
			for (int i = 0; i < gameObjs.Length; i++) {

				this.gameObjs [i].GetComponent<Transform> ().localPosition = arrivalPoints [i];
			}
		}
	}

	//For 3d objects
	public void Move3dObject(GameObject _gameObject, Vector3 _arrivalPoint){

		gameObj = _gameObject;
		arrivalPoint = _arrivalPoint;
		diff = arrivalPoint - _gameObject.GetComponent<Transform>().localPosition;

		InvokeRepeating ("Move3dObjectInvRpt", 0.0f, 0.01f);
	}

	void Move3dObjectInvRpt(){

		Vector3 curPoint = this.gameObj.GetComponent<Transform> ().localPosition;

		float arriX = curPoint.x + (arrivalPoint.x - curPoint.x) * 0.1f;
		float arrliY = curPoint.y + (arrivalPoint.y - curPoint.y) * 0.1f;
		float arriZ = curPoint.z + (arrivalPoint.z - curPoint.z) * 0.1f;

		this.gameObj.GetComponent<Transform> ().localPosition = new Vector3 (arriX, arrliY, arriZ);

		if (Mathf.Abs (curPoint.x - arrivalPoint.x) <= 1.0f && Mathf.Abs (curPoint.y - arrivalPoint.y) <= 1.0f
			&& Mathf.Abs (curPoint.z - arrivalPoint.z) <= 1.0f) {
			CancelInvoke ("Move3dObjectInvRpt");
			this.gameObj.GetComponent<Transform> ().localPosition = arrivalPoint;
			gameObj = null;

		}

	}

	//For multiple 3d Objects
	public void Move3dObject(GameObject[] _gameObjects, Vector3 _arrivalPoint){

		// Every object in this form heads for one shared arrivalPoint, and this also overwrites
		// the single-object target field.
		gameObjs = _gameObjects;
		arrivalPoint = _arrivalPoint;


		InvokeRepeating ("Move3dObjectsInvRpt", 0.0f, 0.01f);
	}

	void Move3dObjectsInvRpt(){

		int objNum = gameObjs.Length;

		Vector3[] curPoint = new Vector3[objNum];
		float[] arriX = new float[objNum];
		float[] arriY = new float[objNum];
		float[] arriZ = new float[objNum];

		for (int i = 0; i < objNum; i++) {
			curPoint [i] = this.gameObjs [i].GetComponent<Transform> ().localPosition;
		}

		int positionSameNumber = 0;

		for (int i = 0; i < objNum; i++) {

			arriX [i] = curPoint [i].x + (arrivalPoint.x - curPoint [i].x) * 0.1f;
			arriY [i] = curPoint [i].y + (arrivalPoint.y - curPoint [i].y) * 0.1f;
			arriZ [i] = curPoint [i].z + (arrivalPoint.z - curPoint [i].z) * 0.1f;

			this.gameObjs [i].GetComponent<Transform> ().localPosition = new Vector3 (arriX [i], arriY[i], arriZ[i]);

			if (Mathf.Abs (curPoint [i].x - arrivalPoint.x) <= 1.0f && Mathf.Abs (curPoint [i].y - arrivalPoint.y) <= 1.0f
				&& Mathf.Abs (curPoint [i].z - arrivalPoint.z) <= 1.0f) {

				positionSameNumber++;
			}
		}

		if (positionSameNumber.Equals (gameObjs.Length)) {
			CancelInvoke ("Move3dObjectsInvRpt");
			for (int i = 0; i < gameObjs.Length; i++) {

				this.gameObjs [i].GetComponent<Transform> ().localPosition = arrivalPoint;
				// The stored array is the caller's own, so setting each slot to null here also
				// clears the caller's entries.
				gameObjs [i] = null;
			}
		}
	}
		
	public void UnassignGameObject(){

		// Clears both object references. Repeats already started keep running and read these
		// fields.
		this.gameObj = null;
		this.gameObjs = null;
	}
		
}
