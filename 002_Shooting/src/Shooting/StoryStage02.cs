/*
 * On every unpaused tick, lowers the music volume by one until it reaches zero. At tick 60 (1 ×
 * 60), spawns story "Story0-2.sry" with a StoryActionMelretor0_2 component.
 */
using Shooting.Planes.Story;
using UnityEngine;

namespace Shooting
{
    [SerializeField]
    public class StoryStage02 : BaseStoryStage
    {
        protected override void Drama()
        {
            if (BGMPlayer.Instance.Volume > 0) BGMPlayer.Instance.Volume--;
            if (StageData.TimeMain == 1 * 60)
            {
                var story = ObjectManager.Instance.Generate_Story("Story0-2.sry");
                story.gameObject.AddComponent<StoryActionMelretor0_2>();
            }
        }
    }
}
