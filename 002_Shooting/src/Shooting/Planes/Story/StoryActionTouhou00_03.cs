/*
 * Passes the story's Time to the animator's Time parameter every tick. Once Time reaches the line
 * count, it grants the no-continue-clear achievement and shows EndObj, and Flag keeps that from
 * repeating.
 */
using UnityEngine;
using Shooting;
using Shooting.Planes;

namespace Shooting.Planes.Story
{
    public class StoryActionTouhou00_03 : MonoBehaviour
    {
        BaseStory Story;
        public Animator Anim;
        int Flag = 0;
        public GameObject EndObj;
        void Awake()
        {
            Story = GetComponent<BaseStory>();
            Story.MusicTime = 17;

        }

        private void FixedUpdate()
        {
            Anim.SetInteger("Time", Story.Time);
            if(Story.Time == Story.SData.ConversationList.Count && Flag == 0)
            {
                Flag++;
                SteamStatsAndAchievements.Instance.SetAchievement(THF_Achi.THF_NoContinueClear);
                EndObj.SetActive(true);

            }
        }
    }
}
