using UnityEngine;

public class ScreenDragCtrl : MonoBehaviour {
    public ModeChange modeChange;
	private GameObject vrCamera;
	public GameObject vrCamera_fibrum;
	public GameObject vrCamera_gearVR;
	
	public GameObject vrCameraPos;
	
	private Vector3 originalCamPos;

    public GameObject objectToRotateP;
    public GameObject objectToRotateC;

    private Quaternion previousRotP;
    private Quaternion previousRotC;

    private Vector3 firstPos;
    private Vector3 secondPos;

    private float xAng = 0;
    private float yAng = 0;

    private float xAngTemp = 0;
    private float yAngTemp = 0;

    private int dragFingerId = -1;
	

    void Start()
    {
		
		
		if( Load.LoadBool("isGearVR") ){
		
		
			vrCamera = vrCamera_gearVR;
			

		
		}
		else{
		
		
			vrCamera = vrCamera_fibrum;
			
			
		}
		
				
		if(modeChange.curState.Equals("VR")){
	
			InvokeRepeating("DragUpdate", 0, 0.02f);
	
		}
		else if(modeChange.curState.Equals("Nat")){
	
			CancelInvoke("DragUpdate");

		}
		
    }
	
	
	

	public void DragUpdate(){
        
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


            if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended)){

                previousRotP = objectToRotateP.transform.localRotation;
                previousRotC = objectToRotateC.transform.localRotation;
            }
        }
        else
        {
            dragFingerId = -1;
        }
#endif
    }

	public void InitializeScreenDragVar()
	{

        previousRotP = new Quaternion(0,0,0,0);
        previousRotC = new Quaternion(0, 0, 0, 0);

        firstPos = new Vector3(0, 0, 0);
        secondPos = new Vector3(0, 0, 0);

        xAng = 0;
        yAng = 0;

        xAngTemp = 0;
        yAngTemp = 0;
	}
}
