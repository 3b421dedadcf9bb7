/*
 * Turns gaze on the video progress bar into a seek fraction. While the cursor is inside the bar's
 * trigger, Update raycasts from the camera, moves VBarTarget to the hit point snapped onto the
 * bar's line, and stores the fraction in the static iSeekpoint, which VMoveToTarget reads.
 */
using UnityEngine;

public class VBar : MonoBehaviour 
{
		public static float iSeekpoint = 0f; //进度条的百分比，值为0~1
		public static bool islookbar=false;
		public static bool isbarout=false;
		private float barscale=0f;	        //进度条的长度
		private GameObject vBar;
		private GameObject bartarget;       //屏幕光标指向的路径物体
		private GameObject camerabundle;
		private Vector3 pos;
		private Vector3 temp;

		void Start () 
		{
				vBar=GameObject.Find("VBar");
				bartarget=GameObject.Find("VBarTarget");
				camerabundle=GameObject.FindWithTag("CameraBundle");
				iSeekpoint = 0f;
				islookbar=false;
				isbarout=false;
				barscale=vBar.transform.localScale.x;
				pos=vBar.transform.localPosition;
				temp.x= pos.x-barscale/2;
				temp.z = pos.z - 0.01f;
		}

		void OnTriggerEnter(Collider other) {
				if (other.gameObject.tag == "Cursor") {
						islookbar = true;
				}
		}
		
		void OnTriggerExit(Collider other) {
					if (other.gameObject.tag == "Cursor") {
					
						// iSeekpoint keeps its last value after exit, since Update recalculates
						// only while islookbar is set.
						islookbar = false;
						isbarout=true;
						//bartarget不用的时候把坐标设到固定坐标
						bartarget.transform.localPosition = new Vector3 (0f, 20f, 0);
						
					}
		}


		
		void Update () 
		{
		//瞄准进度条计算引线坐标和百分比
				if (islookbar) 
				{
						RaycastHit hit;   
						Vector3 fwd = (camerabundle.transform.TransformDirection (Vector3.forward));
						if (Physics.Raycast (camerabundle.transform.position, fwd, out hit, GData.RayCastLong)) {
								pos = hit.point;
								bartarget.transform.position = new Vector3 (pos.x, pos.y , pos.z);
								bartarget.transform.localPosition = new Vector3 (bartarget.transform.localPosition.x, vBar.transform.localPosition.y, vBar.transform.localPosition.z);

								// Offset from the left edge over bar length: bar at x 0 with
								// length 4 and target at -1 gives (-1+2)/4 = 0.25.
								iSeekpoint = (float)(bartarget.transform.localPosition.x - vBar.transform.localPosition.x+barscale/2.0) / barscale;
						}
				}

		}


}
