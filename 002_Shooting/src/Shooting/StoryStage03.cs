using Shooting.Planes.Story;
using UnityEngine;

namespace Shooting
{
    [SerializeField]
    public class StoryStage03 : BaseStoryStage
    {
        public BaseStory Story;

        private bool NextStoryStarted;

        private void Start()
        {
            BGMPlayer.Instance.Stop();
        }

        /// <summary>
        /// Plays the scene Story first, then starts Story1-3 once StageData.Story is null.
        /// NextStoryStarted makes sure it is spawned only once.
        /// </summary>
        protected override void Drama()
        {
            if (StageData.TimeMain == 1 * 60)
            {
                Story.SData = StoryData.StoryDataPackage.Load("Story1-2.sry");
                Story.gameObject.SetActive(true);
                Story.MyStart();
            }

            if (StageData.TimeMain > 1 * 60 && StageData.Story == null && !NextStoryStarted)
            {
                var story = ObjectManager.Instance.Generate_Story("Story1-3.sry");
                story.gameObject.AddComponent<Shooting.Planes.Story.StoryActionMelretor1_3>();
                NextStoryStarted = true;
            }
        }
    }
}
