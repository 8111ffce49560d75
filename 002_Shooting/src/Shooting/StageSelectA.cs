using UnityEngine;

namespace Shooting
{
    public class StageSelectA : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            // Resets replay speed and BGM pitch left over from a stage, and closes any open
            // replay.
            Time.timeScale = 1;
            BGMPlayer.Instance.Pitch = 1;
            if (GlobalDataPackage.Rep != null) GlobalDataPackage.Rep.CloseRpy();
        }
    }
}
