/*
 * Moves this trigger along x by half the parent's rect width and tracks overlaps with
 * EnableCollider_H objects in a ColliderItem counter that other triggers may also change, turning
 * the parent's BoxCollider on only while that count is exactly 2.
 */
using UnityEngine;

public class Collider_R : MonoBehaviour {

    public GameObject parentObj;
    public ColliderItem colliderItem;

    void Start () {
        // The offset is half the parent's rect width, so a width of 200 gives x = 100, with y and
        // z set to 0.
        GetComponent<RectTransform>().localPosition = new Vector3(parentObj.GetComponent<RectTransform>().rect.width*0.5f,0,0);
    }

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("EnableCollider_H")) {
            colliderItem.collidedNum_H++;
            if(colliderItem.collidedNum_H.Equals(2)){
                    parentObj.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.CompareTag("EnableCollider_H")) {
            colliderItem.collidedNum_H--;
            // Any count other than 2, such as 1 or 3, disables the parent collider.
            if(!colliderItem.collidedNum_H.Equals(2)){
                    parentObj.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
