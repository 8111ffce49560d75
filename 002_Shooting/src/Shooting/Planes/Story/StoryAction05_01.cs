using UnityEngine;
using Shooting;
using UnityEngine.SceneManagement;

namespace Shooting.Planes.Story
{
    public class StoryAction05_01 : MonoBehaviour
    {
        BaseStory Story;
        void Awake()
        {
            Story = GetComponent<BaseStory>();
            Story.MusicTime = 6;
        }

        private void FixedUpdate()
        {
            if(Story.Time < Story.MusicTime - 1)//防呆
            {
                if (BGMPlayer.Instance.Volume > GlobalDataPackage.SettingData.BGMVolume / 2)
                    BGMPlayer.Instance.Volume -= 1f;
            }
            else if(Story.Time >= Story.MusicTime - 1 && Story.Time < Story.MusicTime)
            {
                if (BGMPlayer.Instance.Volume > 0)
                    BGMPlayer.Instance.Volume -= 1f;
            }

            if (Story.Time == Story.NameTime)
            {
                Story.NameTime = -1;
            }
            if (Story.Time == Story.MusicTime)
            {
                // Setting -1 makes this block fire once and also ends the volume fade above,
                // because Time never falls below -1.
                Story.MusicTime = -1;
                BaseBoss boss = GlobalDataPackage.PresentStageData.Boss;
                boss.TimeTotal = 0;
                BGMPlayer.Instance.Volume = GlobalDataPackage.SettingData.BGMVolume;
                Story.Circle = 90;
                // Aligns the timer with the current line: at Time 6, TCount becomes 540, and the
                // next step comes when TCount reaches 630, 90 ticks later.
                Story.TCount = Story.Time * Story.Circle;
                Story.KeyZEnabled = false;
                boss.BackFire.SetActive(true);
                WarpController.WarpEnabled = true;
                WarpController.WarpColorKey = 1;
                boss.MagicCircle.SetActive(true);
                boss.Enabled = true;

            }//音乐开

            if (Story.Time == Story.SData.ConversationList.Count)
            {
                GlobalDataPackage.PresentStageData.MyPlane.ShootEnabled = true;

                GlobalDataPackage.PresentStageData.MyPlane.SpellEnabled = true;

            }//结束故事开始攻击

        }
    }
}
