/*
 * Makes its object follow the game camera's shake. It finds the camera by name or tag, then on
 * each tick sets its position to where it started plus GameCam.offset. If no camera is found, it
 * disables itself.
 */
using UnityEngine;

public class StoryVibrateCtrl : MonoBehaviour
{
    private GameCam Cam;
    private Vector3 basePoint;

    // Start is called before the first frame update
    void Start()
    {
        GameObject Game = GameObject.Find("CameraGame");
        if (Game == null)
        {
            Game = GameObject.FindGameObjectWithTag("GameCamera");
        }
        if (Game != null)
        {
            Cam = Game.GetComponent<GameCam>();
        }
        else
        {
            enabled = false;
        }

        basePoint = this.transform.position;
    }

    private void FixedUpdate()
    {
        this.transform.position = basePoint + Cam.offset;
    }
}
