/*
 * Uses the counter collidedNum_H in colliderItem to switch a thumbnail collider and a
 * provider-profile collider. The counter rises and falls as objects tagged "EnableCollider_H"
 * enter and leave this trigger. Both colliders are live only at a count of exactly 2. Whenever the
 * current panel is contentsProviderPanel, the trigger handlers leave the provider-profile collider
 * unchanged. Start arranges a single check 1.5 seconds later that can turn both off.
 */
using UnityEngine;

public class ItemColliderCtrl_R : MonoBehaviour
{
    public BoxCollider boxCollider_thumbnail;
    public BoxCollider boxCollider_providerProfile;
    [HideInInspector]
    public ContentsDetails contentsDetails;
    [HideInInspector]
    public ColliderItem colliderItem;

    void Start()
    {
        // The 1.5 second Invoke gives early trigger entries a chance to raise the counter before
        // EnableBoxCollider checks it.
        Invoke("EnableBoxCollider", 1.5f);
    }

    void EnableBoxCollider()
    {
        // Unless the counter equals 2, both colliders are disabled here, including the
        // provider-profile collider regardless of the current panel.
        if (!colliderItem.collidedNum_H.Equals(2))
        {
            boxCollider_thumbnail.enabled = false;
            boxCollider_providerProfile.enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("EnableCollider_H"))
        {
            colliderItem.collidedNum_H++;
            // Trace: 0→1 leaves the colliders alone, 1→2 enables them, 2→3 leaves them enabled.
            if (colliderItem.collidedNum_H.Equals(2))
            {
                boxCollider_thumbnail.enabled = true;

                if (!(contentsDetails.currentPanelDistinguisher.currentPanel).Equals(contentsDetails.contentsProviderPanel))
                {
                    boxCollider_providerProfile.enabled = true;
                }
            }
        }
    }

    void EnableBoxColliderUpdate()
    {
        boxCollider_thumbnail.enabled = true;

        if (!(contentsDetails.currentPanelDistinguisher.currentPanel).Equals(contentsDetails.contentsProviderPanel))
        {
            boxCollider_providerProfile.enabled = true;
        }

        // The thumbnail collider was just enabled, so this branch runs and cancels pending Invoke
        // or InvokeRepeating calls of this method.
        if (boxCollider_thumbnail.enabled.Equals(true))
        {
            CancelInvoke("EnableBoxColliderUpdate");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("EnableCollider_H"))
        {
            colliderItem.collidedNum_H--;
            // Exit from 3 to 2 keeps the colliders on. Exit from 2 to 1 or from 1 to 0 turns them
            // off.
            if (!colliderItem.collidedNum_H.Equals(2))
            {
                boxCollider_thumbnail.enabled = false;

                if (!(contentsDetails.currentPanelDistinguisher.currentPanel).Equals(contentsDetails.contentsProviderPanel))
                {
                    boxCollider_providerProfile.enabled = false;
                }
            }
        }
    }

    void DisableBoxColliderUpdate()
    {
        boxCollider_thumbnail.enabled = false;

        if (!(contentsDetails.currentPanelDistinguisher.currentPanel).Equals(contentsDetails.contentsProviderPanel))
        {
            boxCollider_providerProfile.enabled = false;
        }

        // The thumbnail collider was just disabled, so pending invocations of this method are
        // cancelled.
        if (boxCollider_thumbnail.enabled.Equals(false))
        {
            CancelInvoke("DisableBoxColliderUpdate");
        }
    }
}
