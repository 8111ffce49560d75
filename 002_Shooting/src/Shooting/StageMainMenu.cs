/*
 * Title screen driver. Start hides and locks the cursor, restores normal time scale and music
 * pitch, starts the "Op00" music and closes any open replay. Update counts frames, creates the
 * main menu on frame 150 and, from frame 101 on, shows the cursor again once the mouse moves.
 */
using UnityEngine;

namespace Shooting
{
    public class StageMainMenu : MonoBehaviour
    {
        private int time;
        public GameObject MenuMain;
        public Animation CamAnim;
        private Vector2 LastMousePos = Vector2.zero;

        // Use this for initialization
        private void Start()
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            Time.timeScale = 1.0f;
            BGMPlayer.Instance.Pitch = 1.0f;
            BGMPlayer.Instance.ChangeBGMPrefabs("Op00");
            // Closes a replay left open by a previous play.
            if (GlobalDataPackage.Rep != null) GlobalDataPackage.Rep.CloseRpy();
        }


        // Update is called once per frame
        private void Update()
        {
            time++;
            if (time == 150) Instantiate(MenuMain);

            // Mouse checks start after frame 100, so input during the opening frames cannot show
            // the cursor.
            if (time > 100)
            {
                var pos = (Vector2)Input.mousePosition;

                // Vector2.zero marks "no sample yet", so the first sample is only stored. A mouse
                // exactly at (0, 0) is also skipped.
                if (LastMousePos != Vector2.zero)
                {
                    var dis = (LastMousePos - pos).sqrMagnitude;
                    // sqrMagnitude > 1 means a move of more than one unit; once shown, the cursor
                    // is not hidden again here.
                    if (dis > 1)
                    {
                        Cursor.lockState = CursorLockMode.None;
                        Cursor.visible = true;
                    }
                }

                LastMousePos = pos;
            }
        }
    }
}
