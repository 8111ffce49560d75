/*
 * Once the story's Time reaches the line count, which starts BaseStory's exit fade, this switches
 * to the MelretorStageSelectA scene.
 */
using UnityEngine;
using Shooting;
using UnityEngine.SceneManagement;

namespace Shooting.Planes.Story
{
    public class StoryActionMelretor1_3 : MonoBehaviour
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
