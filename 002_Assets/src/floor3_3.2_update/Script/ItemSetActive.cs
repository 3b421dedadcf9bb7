/*
 * Sizes its own rect and trigger box to 1.5 times the width of sizeRefObj. It then shows the
 * children of "Item"-tagged objects while they overlap the trigger and hides them once they leave.
 */
using UnityEngine;

public class ItemSetActive : MonoBehaviour
{
    public GameObject sizeRefObj;

    void Start()
    {
        float _width = sizeRefObj.GetComponent<RectTransform>().rect.width;
        float _height = sizeRefObj.GetComponent<RectTransform>().rect.height;

        // Example: a 200×100 reference gives a 300×100 rect and box. The Vector2 assigned to the
        // BoxCollider size converts to a Vector3 with z = 0.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(_width * 1.5f, _height);
        gameObject.GetComponent<BoxCollider>().size = new Vector2(_width * 1.5f, _height);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Item"))
        {
            int _itemChildCount = other.transform.childCount;
            // Activates every direct child; the "Item" object itself keeps its active state so its
            // collider can still report the exit.
            for (int i = 0; i < _itemChildCount; i++)
            {
                other.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Item"))
        {
            int _itemChildCount = other.transform.childCount;
            for (int i = 0; i < _itemChildCount; i++)
            {
                other.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
