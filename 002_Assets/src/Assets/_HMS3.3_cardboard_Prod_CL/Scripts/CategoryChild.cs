/*
 * Gaze target for one category entry, numbered by nowNum from 1. It reacts only while it is not
 * the selected category (CategoryChildShader.nowShaderNum) and nowNum is within
 * CLJson.CategoryChildNum. A completed dwell moves the list and asks CategoryChildShader to select
 * this category.
 */
using UnityEngine;

public class CategoryChild : MonoBehaviour {

	float lookTime = 0f;
	
	bool isEntor = false;
	bool isLookButton = false;

	public int nowNum;
	
	GameObject CPU;
	GameObject cursorFront;
	GameObject categoryChildShader;
	
	void Start () 
	{
		lookTime = 0f;
		
		isLookButton = false;
		isEntor = false;

		CPU = GameObject.Find("CPU");
		cursorFront=GameObject.Find("CursorFront");
		categoryChildShader = GameObject.Find("CategoryChildShader");
	}

	void Update()
	{

		if(isLookButton == true){
			lookTime = lookTime + Time.deltaTime;
			
			// The conditions are rechecked every frame, so the action is held back while this
			// entry is the selected one, and an entry above the loaded category count never fires.
			if(lookTime >= GData.CLButtonTimeLimit && CategoryChildShader.nowShaderNum != nowNum && nowNum <= CLJson.CategoryChildNum){
				//Action
				lookTime = 0f;
				isLookButton = false;
				
				cursorFront.SendMessage("LockOff");
				
				// BroadcastMessage reaches CPU and all its children.
				CPU.BroadcastMessage("AllListMove", 1);
				
				categoryChildShader.SendMessage("categoryChildShaderRealMove",nowNum);
			}
		}		
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Cursor"  && CategoryChildShader.nowShaderNum != nowNum && nowNum <= CLJson.CategoryChildNum){
			isEntor = true;
				cursorFront.SendMessage("LockOn", GData.CLButtonTimeLimit);
		
			lookTime = 0f;
			
			isLookButton = true;
			
			//Action
			categoryChildShader.SendMessage("categoryChildShaderTempMove",nowNum);
		}
	}

	
	void OnTriggerExit(Collider other){
		
		
		// After a selection, this entry equals nowShaderNum, so this branch is skipped; LockOff
		// was already sent when the dwell completed.
		if(other.gameObject.tag == "Cursor"  && CategoryChildShader.nowShaderNum != nowNum && nowNum <= CLJson.CategoryChildNum && isEntor == true){
			//Action
			categoryChildShader.SendMessage("categoryChildShaderTempMoveBack");
			
			cursorFront.SendMessage("LockOff");
			
			lookTime = 0f;
			isLookButton = false;
			isEntor = false;
		}
	}
}
