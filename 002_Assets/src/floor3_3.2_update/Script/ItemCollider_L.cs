/*
 * Places itself on the left edge of its parent rect. It enables or disables all of boxColliders as
 * the counter collidedNum_H in colliderItem changes. Objects tagged "EnableCollider_H" raise that
 * counter on entry and lower it on exit.
 */
using UnityEngine;

public class ItemCollider_L : MonoBehaviour
{
    public BoxCollider[] boxColliders;
    [HideInInspector]
    public ColliderItem colliderItem;

    void Start()
    {
        // A parent 400 wide puts this at x = -200, the parent's left edge when its pivot is
        // centred.
        GetComponent<RectTransform>().localPosition = new Vector3(-transform.parent.GetComponent<RectTransform>().rect.width * 0.5f, 0f, 0f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("EnableCollider_H"))
        {
            colliderItem.collidedNum_H++;
            // Only an entry that makes the count exactly 2 turns the colliders on, e.g. 1→2 but
            // not 2→3.
            if (colliderItem.collidedNum_H.Equals(2))
            {
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    boxColliders[i].enabled = true;
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("EnableCollider_H"))
        {
            colliderItem.collidedNum_H--;
            // Exit from 3 to 2 leaves them on; exit from 2 to 1 turns them off.
            if (!colliderItem.collidedNum_H.Equals(2))
            {
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    boxColliders[i].enabled = false;
                }
            }
        }
    }
}
