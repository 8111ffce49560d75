using UnityEngine;
using Shooting;

namespace Shooting.Planes.Story
{
    public class StoryActionTouhou00_01 : MonoBehaviour
    {
        BaseStory Story;
        /// <summary>
        /// Orders the one-shot steps: 0 before the music change, 1 after it, and 2 once the story
        /// has ended.
        /// </summary>
        int Flag = 0;
        void Awake()
        {
            Story = GetComponent<BaseStory>();
            Story.MusicTime = 17;
        }

        private void FixedUpdate()
        {
            if (Story.Time < Story.MusicTime - 1)//防呆
            {
                if (BGMPlayer.Instance.Volume > GlobalDataPackage.SettingData.BGMVolume / 2)
                    BGMPlayer.Instance.Volume -= 1f;
            }

            if (Story.Time == Story.NameTime)
            {
                Story.NameTime = -1;
            }
            if (Story.Time == Story.MusicTime && Flag == 0)
            {
                Flag++;

                // Setting -1 also ends the volume fade above, because Time never falls below -2.
                Story.MusicTime = -1;
                BGMPlayer.Instance.ChangeBGMPrefabs("Boss00");
                Instantiate(ObjectManager.Instance.MusicName).GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetSprite("BGM_Name_2");
                

                BaseBoss boss = GlobalDataPackage.PresentStageData.Boss;
                boss.TimeTotal = 0;
                boss.BackFire.SetActive(true);

                WarpController.WarpEnabled = true;
                WarpController.WarpColor = new Color(0, 0.4f, 0.7f);
            }//音乐开

            if (Story.Time == Story.SData.ConversationList.Count && Flag == 1)
            {
                Flag++;

                GlobalDataPackage.PresentStageData.MyPlane.ShootEnabled = true;
                GlobalDataPackage.PresentStageData.MyPlane.SpellEnabled = true;
                BGMPlayer.Instance.Volume = GlobalDataPackage.SettingData.BGMVolume;//音乐变大

            }//结束故事开始攻击

        }
    }
}
