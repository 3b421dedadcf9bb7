using UnityEngine;

public class ScreenDragCtrl_StartScene : MonoBehaviour {

    public GameObject objectToRotateP;
    public GameObject objectToRotateC;

    public Quaternion previousRotP;
    public Quaternion previousRotC; 

    public Vector3 firstPos;
    public Vector3 secondPos;

    public float xAng;
    public float yAng;

    public float xAngTemp;
    public float yAngTemp;

    private int dragFingerId = -1;
	

    void Start()
    {
		if( ! Load.LoadBool("isGearVR") ){
			
			
			InvokeRepeating("DragUpdate", 0, 0.02f);
			
		}
		
    }

	void DragUpdate(){
        
        #if UNITY_ANDROID
        
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).fingerId != dragFingerId)
            {
                dragFingerId = Input.GetTouch(0).fingerId;
                firstPos = Input.mousePosition;

                xAngTemp = xAng;
                yAngTemp = yAng;

            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                secondPos = Input.mousePosition;
                yAng = yAngTemp - (secondPos.y - firstPos.y) * 90 / Screen.height;// Y movement
                if (yAng < 0) yAng += 360;
                if (yAng > 360) yAng -= 360;

                if ((yAng > 90) && (yAng < 270))
                {
                    xAng = xAngTemp + (secondPos.x - firstPos.x) * 180 / Screen.width;// X movement
                }
                else
                {
                    xAng = xAngTemp - (secondPos.x - firstPos.x) * 180 / Screen.width;// X movement
                }

                //	* to keep value between 0 to 360
                if (xAng < 0) xAng += 360;
                if (xAng > 360) xAng -= 360;


                objectToRotateP.transform.localRotation = Quaternion.Euler(yAng, 0, 0);
                objectToRotateC.transform.localRotation = Quaternion.Euler(0, -xAng, 0);
            }
        }
        else
        {
            dragFingerId = -1;
        }
#endif
    }

}
