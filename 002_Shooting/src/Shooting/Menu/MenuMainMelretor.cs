/*
 * Main menu controller. Awake lays out the items, gives each a note and focuses the first. Each
 * public action disables the items, queues its work in Task and lets BaseMenu run it after the
 * default delay. Replay and Option create child menus, give them this menu and the matching button
 * for returning focus, then hide this menu.
 */
using Shooting;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Shooting.Menu
{
    //베릴 메뉴판 컨트롤
    public class MenuMainMelretor : BaseMenu
    {
        public GameObject InterfaceFadeOut;
        public GameObject ReplayMenu;
        public GameObject OptionMenu;

        void Awake()
        {
            float orgx = 0;

            float orgy = 17;

            foreach (GameObject item in MenuItemObjList)
            {
                // Each item starts twice as high as the slot before it and targets 50 units lower.
                // The first starts at y 34 and targets -33, and the second starts at -66 and
                // targets -83.
                item.GetComponent<RectTransform>().localPosition = new Vector3(orgx, orgy * 2);
                orgy -= 50;
                item.GetComponent<MoveToPoint>().DestPoint = new Vector2(0, orgy);
                item.GetComponent<MenuSoundPlay>().SoundName = SoundNames[MenuItemObjList.IndexOf(item) % 8];
            }

            if (MenuItemObjList.Count >0)
            {
                MenuItemObjList[0].GetComponent<Button>().Select();
            }
        }


        public void StartStageOne()
        {
            DisableMenuItems();
            Task = delegate ()
            {
                SceneManager.LoadSceneAsync("Story01");
                BGMPlayer.Instance.Stop();
            };
            WaitToStart();
            // The fade-out is spawned at once, so it plays during the wait before the scene load.
            Instantiate(InterfaceFadeOut);
        }

        public void Replay()
        {
            DisableMenuItems();
            Task = delegate ()
            {
                GameObject Replay = Instantiate(ReplayMenu);
                Replay.GetComponent<MenuReplayLoad>().ParentMenu = gameObject;
                // Focus returns to item 1 when the replay menu closes, so the Replay button must
                // stay at index 1, and Option at index 2 below.
                Replay.GetComponent<MenuReplayLoad>().ParentButton = MenuItemObjList[1];
                gameObject.SetActive(false);
            };
            WaitToStart();
        }

        public void Option()
        {
            DisableMenuItems();
            Task = delegate ()
            {
                GameObject option = Instantiate(OptionMenu);
                option.GetComponent<MenuOptionMelretor>().ParentMenu = gameObject;
                option.GetComponent<MenuOptionMelretor>().ParentButton = MenuItemObjList[2];
                gameObject.SetActive(false);
            };
            WaitToStart();
        }

        public void Exit()
        {
            DisableMenuItems();
            Task = delegate ()
            {
                Application.Quit();
            };
            WaitToStart();
        }
    }
}
