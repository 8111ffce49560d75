/*
 * Points the attached Canvas at the camera named "CameraInterface" when the object wakes, falling
 * back to the last camera found if none has that name.
 */
using UnityEngine;
using Shooting;

public class FindEventCam : MonoBehaviour
{
    void Awake()
    {
        var camArr = FindObjectsOfType<Camera>();

        for (int i = 0; i < camArr.Length; i++)
        {
            if (camArr[i].name == "CameraInterface")
            {
                GetComponent<Canvas>().worldCamera = camArr[i];
            }
        }

        if (GetComponent<Canvas>().worldCamera == null)
        {
            GetComponent<Canvas>().worldCamera = camArr[camArr.Length - 1];
        }
    }
}
