/*
 * Shows PropertyWindowSample when Time is ten past the line count. That tick falls inside
 * BaseStory's 15-tick exit, before the story object is destroyed.
 */
using UnityEngine;

namespace Shooting.Planes.Story
{
    public class StoryActionMelretor1_2 : MonoBehaviour
    {
        BaseStory Story;
        public GameObject PropertyWindowSample;

        // Start is called before the first frame update
        void Awake()
        {
            Story = GetComponent<BaseStory>();

        }

        void FixedUpdate()
        {

            if (Story.Time == Story.SData.ConversationList.Count + 10)
            {
                PropertyWindowSample.SetActive(true);
            }



        }
    }

}
