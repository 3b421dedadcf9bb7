/*
 * Switches every collider in boxColliders together from the counter collidedNum_V in colliderItem.
 * The counter rises when an object tagged "EnableCollider_V" enters this trigger and falls when
 * one leaves. The colliders are enabled when an entry makes the count exactly 2. They are disabled
 * by any exit that leaves it at another value. The two Update methods set the whole array and may
 * cancel their own pending invokes.
 */
using UnityEngine;

public class ItemCollider_B : MonoBehaviour
{
    public BoxCollider[] boxColliders;
    [HideInInspector]
    public ColliderItem colliderItem;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("EnableCollider_V"))
        {
            colliderItem.collidedNum_V++;
            // Example: counts 1 or 3 after an entry change nothing; only reaching 2 enables the
            // array.
            if (colliderItem.collidedNum_V.Equals(2))
            {
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    boxColliders[i].enabled = true;
                }
            }
        }
    }

    void EnableBoxColliderUpdate()
    {
        for (int i = 0; i < boxColliders.Length; i++)
        {
            boxColliders[i].enabled = true;
        }

        int _true = 0;
        for (int i = 0; i < boxColliders.Length; i++)
        {
            _true++;
        }
        if (_true.Equals(boxColliders.Length - 1))
        {
            // CancelInvoke stops pending Invoke or InvokeRepeating calls of this method on this
            // component.
            CancelInvoke("EnableBoxColliderUpdate");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("EnableCollider_V"))
        {
            colliderItem.collidedNum_V--;
            // Going from 3 to 2 keeps the colliders on; going from 2 to 1 turns every one off.
            if (!colliderItem.collidedNum_V.Equals(2))
            {
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    boxColliders[i].enabled = false;
                }
            }
        }
    }

    void DisableBoxColliderUpdate()
    {
        for (int i = 0; i < boxColliders.Length; i++)
        {
            boxColliders[i].enabled = false;
        }

        int _false = 0;
        for (int i = 0; i < boxColliders.Length; i++)
        {
            _false++;
        }
        if (_false.Equals(boxColliders.Length - 1))
        {
            // Cancels pending invocations of this method by name on this component.
            CancelInvoke("DisableBoxColliderUpdate");
        }
    }
}
