using UnityEngine;
using UnityEngine.SceneManagement;
using Shooting;
using Shooting.Planes.CS;

namespace Shooting.Planes.Story
{
    public class StoryActionMelretor1_1 : MonoBehaviour
    {
        BaseStory Story;

        // Start is called before the first frame update
        void Awake()
        {
            Story = GetComponent<BaseStory>();

        }

        void FixedUpdate()
        {
            if (Story.Time < Story.SData.ConversationList.Count)
            {
                if (BGMPlayer.Instance.Volume > GlobalDataPackage.SettingData.BGMVolume / 2)
                {
                    BGMPlayer.Instance.Volume -= 1f;
                }
            }

            // True for only one tick, since Time keeps stepping during the exit. Starts the
            // barrage, restores full volume and lets the plane shoot again (the story stopped it).
            if (Story.Time == Story.SData.ConversationList.Count)
            {
                BGMPlayer.Instance.Volume = GlobalDataPackage.SettingData.BGMVolume;
                GlobalDataPackage.PresentStageData.MyPlane.ShootEnabled = true;
                string Dir = "UserBarrage/1-1/02.brg";
                CS_Data cs_Data = new CS_Data(Dir);
                CSEmitterController controller = ObjectManager.Instance.Generate_CSController(cs_Data, false, true);
                controller.Time = 0;
                // Stage time offset is taken from TimeMain at this moment.
                GlobalDataPackage.PresentStageData.TimeOffset = GlobalDataPackage.PresentStageData.TimeMain;
                GlobalDataPackage.PresentStageData.StageStateFlag = 1;
            }

        }
    }

}
