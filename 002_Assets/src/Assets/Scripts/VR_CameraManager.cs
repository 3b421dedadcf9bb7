/*
 * Switches the ShakeMyHead component off for camMode 1 and on for camMode 2, logging a mode error
 * for any other value.
 */
using UnityEngine;

public class VR_CameraManager : MonoBehaviour
{
    public ShakeMyHead shakeMyHead;

    //카메라움직일거냐
    public void ShakeMyHeadEnabled(int _camMode){
        switch(_camMode){
            //VR카메라
            case 1:
                shakeMyHead.enabled = false;
                break;

            //NormalCam일때
            case 2:
                shakeMyHead.enabled = true;
                break;

            default:
                Debug.Log("vr카메라 모드 에러");
                break;
        }
    }
}
