/*
 * Every frame asks CameraBundle for the buffering value; Buffermove takes a 0–100 percentage and
 * sizes this bar to that share of VBar's length.
 */
using UnityEngine;

public class VBufferBar : MonoBehaviour {


		private float nowscale=0f;
		private float barscale=0f;
		private GameObject camerabundle;
		private GameObject vBar;
		private Vector3 pos;
		private Vector3 temp;
		private Vector3 result;
		void  Start () 
		{
				nowscale = 0;
				camerabundle = GameObject.FindWithTag("CameraBundle");
				vBar = GameObject.Find("VBar");
				barscale=vBar.transform.localScale.x;
				pos = vBar.transform.localPosition;
				temp.x = pos.x - barscale / 2;
				temp.z = pos.z - 0.01f;
		}
		
       void Update () 
		{
				camerabundle.SendMessage ("Bufferingval");
		}
		void Buffermove(int bufferpercent)
		{						
					nowscale = barscale * (bufferpercent / 100f);
					transform.localScale = new Vector3 (nowscale, 0.05f, 0.004f);
					// The centre sits at the left edge plus half the length, so the bar grows
					// rightward: length 4 at 25 % gives width 1, centred 0.5 past the edge.
					transform.localPosition = new Vector3 (temp.x + nowscale / 2, pos.y, temp.z);
						
		}
}
