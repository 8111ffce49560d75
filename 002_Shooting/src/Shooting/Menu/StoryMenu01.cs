/*
 * Focuses the menu's first item on wake, if the list is not empty. SelectPlayerTitle stores a task
 * that destroys the menu and clears the present stage's Story pause flag, then starts it through
 * WaitToStart(18). StoryMenuItem reads and writes its TextMeshPro label through ButtonText.
 */
using Shooting.Menu;
using UnityEngine;
using UnityEngine.UI;
using static Shooting.Menu.BaseMenu;

namespace Shooting.Menu
{
    public class StoryMenu01 : BaseMenu
    {
        void Awake()
        {
            if (MenuItemObjList.Count > 0)
            {
                MenuItemObjList[0].GetComponent<Button>().Select();
            }
        }

        public void SelectPlayerTitle()
        {
            //添加延迟任务
            Task = () =>
            {
                Destroy(this.gameObject);
                //调整Story数据，取消暂停
                GlobalDataPackage.PresentStageData.Story.OnPause = false;
            };

            WaitToStart(18);
        }
    }

    public class StoryMenuItem : MonoBehaviour
    {
        public TMPro.TextMeshProUGUI Text;
        /// <summary>
        /// 按钮上显示的内容
        /// </summary>
        public string ButtonText 
        {
            get { return Text.text; }
            set { Text.text = value; }
        }

    }

}
