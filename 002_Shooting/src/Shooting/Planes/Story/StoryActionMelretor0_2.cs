/*
 * Loads the MelretorStageSelectA scene on the tick when the story's Time reaches the line count,
 * which is when BaseStory schedules its fade-out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Shooting.Planes.Story
{
    public class StoryActionMelretor0_2 : MonoBehaviour
    {
        BaseStory Story;
        // Start is called before the first frame update
        void Awake()
        {
            Story = GetComponent<BaseStory>();
            
        }

        void FixedUpdate()
        {
            if (Story.Time == Story.SData.ConversationList.Count)
            {
                SceneManager.LoadScene("MelretorStageSelectA");
            }
        }
    }
}
