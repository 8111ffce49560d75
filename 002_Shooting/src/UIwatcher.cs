/*
 * On each left-click, logs whether the pointer was over a UI element handled by the current
 * EventSystem.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIwatcher : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                Debug.Log("点击到UGUI的UI界面，会返回true");
            }
            else
            {
                Debug.Log("如果没点击到UGUI上的任何东西，就会返回false");
            }
        }
    }
}
