/*
 * At story tick 2, spawns story "Story0-1.sry" and attaches a StoryActionMelretor0_1 component to
 * it.
 */
using Shooting.Planes.Story;
using UnityEngine;

namespace Shooting
{
    [SerializeField]
    public class StoryStage01 : BaseStoryStage
    {
        protected override void Drama()
        {
            if (StageData.TimeMain == 2)
            {
                var story = ObjectManager.Instance.Generate_Story("Story0-1.sry");
                story.gameObject.AddComponent<StoryActionMelretor0_1>();
            }
        }
    }
}
