using UnityEngine;
using UnityEngine.SceneManagement;
using Shooting;

namespace Shooting.Planes.Story
{
    public class StoryActionMelretor0_1 : MonoBehaviour
    {
        BaseStory Story;
        // Start is called before the first frame update
        void Awake()
        {
            Story = GetComponent<BaseStory>();

        }

        void FixedUpdate()
        {
            if (Story.Time == 55)
            {
                if (Story.LastTime != Story.Time)
                {
                    GameObject Interface = GameObject.Find("Interface");
                        Interface.transform.Find("StoryMenu01").gameObject.SetActive(true);//选择菜单出现

                        // BaseStory.Ctrl does nothing while OnPause is set.
                        Story.OnPause = true;//故事暂停
                        Story.Time++;
                    
                }
            }//第一次暂停

            if(Story.Time >= (Story.SData.ConversationList.Count - 5))
            {
                if (BGMPlayer.Instance.Volume > 0)
                    BGMPlayer.Instance.Volume -= 1;
            }

            if (Story.Time == Story.SData.ConversationList.Count - 1)
            {
                if (Story.LastTime != Story.Time)
                {
                    TransitionCtrl fadeout = ObjectManager.Instance.GenerateFadeOut(150, 35);
                    fadeout.DoFinally = new TransitionCtrl.EndCall(() =>
                    {
                        SceneManager.LoadScene("Story02");
                    });
                    fadeout.transform.SetParent(GameObject.Find("Interface").transform,false);
                }
            }
            // This must stay last, so the checks above compare against the previous tick's value.
            Story.LastTime = Story.Time;
        }
    }
}
