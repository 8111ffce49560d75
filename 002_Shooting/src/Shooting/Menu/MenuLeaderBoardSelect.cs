/*
 * Submenu choosing between local player data and the online leaderboard. Awake hides the title,
 * blurs the background, staggers the item buttons so they slide in, and selects the first.
 * LocalScore and GlobalScore disable the items and, through the Task given to WaitToStart(18),
 * open the chosen menu with this one as parent and then hide this menu. Cancel slides the items
 * out and restores the parent menu before destroying this one.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Shooting.Data;

namespace Shooting.Menu
{
    public class MenuLeaderBoardSelect : BaseMenu
    {
        public GameObject LeaderBoardMenu;
        public GameObject PlayerDataMenu;

        ColorLerp GameTitle;

        TitleBlurCtrl Background;
        void Awake()
        {
            MenuMainTouhou.OnMainMenu = false;
            GameTitle = GameObject.FindWithTag("GameTitle").GetComponent<ColorLerp>();
            GameTitle.DestAlpha = 0.0f;

            Background = GameObject.FindWithTag("BlurablePlane").GetComponent<TitleBlurCtrl>();
            Background.OnBlur = true;

            SetParentInterface();

            float X, Y = 0;
            // Each item starts 50 further right and 55 lower than the previous one, at (200,0),
            // (250,-55) and so on, and MoveToPoint slides it left to x 0 at the same height.
            X = 200.0f;
            for (int i = 0; i < MenuItemObjList.Count; i++)
            {

                MenuItemObjList[i].GetComponent<RectTransform>().localPosition = new Vector3(X, Y, 0);
                MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint = new Vector2(0, Y);
                X += 50;
                Y -= 55;

                // Sound names repeat every 8 items.
                MenuItemObjList[i].GetComponent<MenuSoundPlay>().SoundName = SoundNames[i % 8];
            }

            if (MenuItemObjList.Count > 0)
            {
                MenuItemObjList[0].GetComponent<Button>().Select();
            }
            
        }

        void Update()
        {
            if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
            {
                SoundManager.Instance.SoundPlay("se_cancel00.wav");
                DisableMenuItems();
                for (int i = 0; i < MenuItemObjList.Count; i++)
                {
                    MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.y = 700;
                }

                Task = () =>
                {
                    MenuMainTouhou.OnMainMenu = true;
                    GameTitle.DestAlpha = 1.0f;
                    Background.OnBlur = false;

                    ParentMenu.SetActive(true);
                    ParentButton.GetComponent<UnityEngine.UI.Button>().Select();
                    ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                    Destroy(this.gameObject);
                };
                WaitToStart(18);
            }
        }

        public void LocalScore()
        {
            DisableMenuItems();
            Task = () =>
            {
                GameObject inst_Game = GameObject.Instantiate(PlayerDataMenu);
                inst_Game.GetComponent<BaseMenu>().ParentMenu = this.gameObject;
                // ParentButton ties the child menu to the button that opened it, index 0 here and
                // 1 below, so closing the child reselects that button.
                inst_Game.GetComponent<BaseMenu>().ParentButton = MenuItemObjList[0];
                this.gameObject.SetActive(false);
            };
            WaitToStart(18);
        }

        public void GlobalScore()
        {
            DisableMenuItems();
            Task = () =>
            {
                GameObject inst_Game = GameObject.Instantiate(LeaderBoardMenu);
                inst_Game.GetComponent<BaseMenu>().ParentMenu = this.gameObject;
                inst_Game.GetComponent<BaseMenu>().ParentButton = MenuItemObjList[1];
                this.gameObject.SetActive(false);
            };
            WaitToStart(18);
        }
    }
}
