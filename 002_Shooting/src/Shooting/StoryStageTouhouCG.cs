/*
 * At story tick 240 (4 × 60), spawns story "TouhouStory2.sry" and activates its object; no action
 * component is attached.
 */
using Shooting.Planes.Story;
using UnityEngine;

namespace Shooting
{
    [SerializeField]
    public class StoryStageTouhouCG : BaseStoryStage
    {
        protected override void Drama()
        {
            if (StageData.TimeMain == 4 * 60)
            {
                var story = ObjectManager.Instance.Generate_Story("TouhouStory2.sry");
                story.gameObject.SetActive(true);
            }
        }
    }
}
