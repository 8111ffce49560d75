/*
 * Points the camera's FollowObject at Target, so the camera then eases toward it, and moves the
 * cursor object straight to Target's position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Shooting
{
    public class MenuCameraCtrl : MonoBehaviour
    {
        public GameObject CameraObj;
        public Transform Target;
        public GameObject CursurObj;
        public void SetCameraTarget()
        {
            var fo = CameraObj.GetComponent<FollowObject>();
            fo.Target = Target;
            CursurObj.transform.position = Target.position;
        }
    }
}
