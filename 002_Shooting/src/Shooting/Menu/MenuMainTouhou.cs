/*
 * Main title menu: Awake marks the main menu as active, lays out the items, loads or saves player
 * data, drops any held replay and sets the entering-the-game achievement. Every submenu handler
 * disables the items and, through WaitToStart(18), opens its submenu with this menu as parent and
 * its own button as ParentButton. StartStageOne preloads the stage scene with activation held
 * back, starts the fade-outs and prepares fresh stage and replay data. Cancel only moves the
 * selection.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using Shooting.Data;

namespace Shooting.Menu
{
    public class MenuMainTouhou : BaseMenu
    {
        /// <summary>
        /// Static flag that submenus clear when they open and set again when they close; Awake
        /// resets it on each load of this menu.
        /// </summary>
        public static bool OnMainMenu = true;
        public GameObject ReplayMenu;
        public GameObject OptionMenu;
        public GameObject InterfaceFadeOut;
        public GameObject BGM_FadeOut;
        public MenuMusicRoom MusicRoomMenu;
        public GameObject PlayerDataMenu;
        public GameObject LeaderBoardMenu;
        void Awake()
        {
            OnMainMenu = true;
            // Each item starts 50 further right and 55 lower than the previous one, from (200,0),
            // and slides left to x 0.
            float X, Y = 0;
            X = 200f;
            for (int i = 0; i < MenuItemObjList.Count; i++)
            {

                MenuItemObjList[i].GetComponent<RectTransform>().localPosition = new Vector3(X, Y, 0);
                MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint = new Vector2(0, Y);
                X += 50;
                Y -= 55;

                MenuItemObjList[i].GetComponent<MenuSoundPlay>().SoundName = SoundNames[i%8];
            }
            // The first entry loads or creates player data; later entries save the data already
            // held.
            if (GlobalDataPackage.PData == null)
                GlobalDataPackage.PData = PlayerData_Touhou.LoadORCreate();
            else
                GlobalDataPackage.PData.Save();

            // A replay still held on entry is disposed and cleared.
            if (GlobalDataPackage.Rep != null)
            {
                GlobalDataPackage.Rep.Dispose();
                GlobalDataPackage.Rep = null;
            }

            SteamStatsAndAchievements.Instance.SetAchievement(THF_Achi.THF_EnterTheGame);
        }

        private void Start()
        {
            if (MenuItemObjList.Count > 0)
            {
                MenuItemObjList[0].GetComponent<UnityEngine.UI.Button>().Select();
            }
        }

        private void Update()
        {

            if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
            {
                // Cancel selects the last item instead of leaving this menu, but only while that
                // button is interactable.
                UnityEngine.UI.Button button = MenuItemObjList[MenuItemObjList.Count - 1].GetComponent<UnityEngine.UI.Button>();
                if (button.interactable)
                    button.Select();
            }
        }

        public void StartStageOne()
        {
            DisableMenuItems();

            GameObject background = GameObject.Find("BackgroundMain");
            background.GetComponent<Animator>().SetTrigger("Start");
            // The scene loads in the background but stays inactive until the Task sets
            // allowSceneActivation after WaitToStart(160). That is longer than the 18 used
            // elsewhere, so the "Start" trigger and the fade-out objects have more time to play.
            AsyncOperation asyncOperation = SceneManager.LoadSceneAsync("TouhouStage");
            asyncOperation.allowSceneActivation = false;
            Task = () =>
            {
                asyncOperation.allowSceneActivation = true;
                BGMPlayer.Instance.Stop();
            };
            WaitToStart(160);
            GameObject.Instantiate(this.InterfaceFadeOut);
            GameObject.Instantiate(this.BGM_FadeOut);

            // Stage data and a new replay are set up immediately, before the scene activates, and
            // a previous replay is disposed first.
            GlobalDataPackage.PresentStageData = new StageDataPackage();
            GlobalDataPackage.PresentStageData.Init();

            if (GlobalDataPackage.Rep != null)
            {
                GlobalDataPackage.Rep.Dispose();
            }
            GlobalDataPackage.Rep = new Replay();
            GlobalDataPackage.Rep.CreatRpy();
        }

        public void Replay()
        {
            DisableMenuItems();
            Task = () =>
            {
                GameObject replayMenu = GameObject.Instantiate(ReplayMenu);
                replayMenu.GetComponent<MenuReplayLoad>().ParentMenu = this.gameObject;
                replayMenu.GetComponent<MenuReplayLoad>().ParentButton = MenuItemObjList[1];
                this.gameObject.SetActive(false);
            };
            WaitToStart(18);
        }

        public void PlayerData()
        {
            DisableMenuItems();
            Task = () =>
            {
                // ParentButton indices 1 to 5 follow the order of the items in MenuItemObjList.
                BaseMenu playerDataMenu = GameObject.Instantiate(PlayerDataMenu).GetComponent<BaseMenu>();
                playerDataMenu.ParentMenu = this.gameObject;
                playerDataMenu.ParentButton = MenuItemObjList[2];
                this.gameObject.SetActive(false);
            };
            WaitToStart(18);
        }

        public void LeaderBoard()
        {
            DisableMenuItems();
            Task = () =>
            {
                BaseMenu leaderBoardMenu = GameObject.Instantiate(LeaderBoardMenu).GetComponent<BaseMenu>();
                leaderBoardMenu.ParentMenu = this.gameObject;
                leaderBoardMenu.ParentButton = MenuItemObjList[3];
                this.gameObject.SetActive(false);
            };
            WaitToStart(18);
        }

        public void MusicRoom()
        {
            DisableMenuItems();
            Task = () =>
            {
                MenuMusicRoom menuMusicRoom = GameObject.Instantiate(MusicRoomMenu);
                menuMusicRoom.ParentMenu = this.gameObject;
                menuMusicRoom.ParentButton = MenuItemObjList[4];
                this.gameObject.SetActive(false);
            };
            WaitToStart(18);
        }

        public void Option()
        {
            DisableMenuItems();
            Task = () =>
            {
                // Unlike the other handlers, Option leaves this menu active under the options
                // menu.
                GameObject menu_Option = GameObject.Instantiate(OptionMenu);
                menu_Option.GetComponent<MenuOptionMelretor>().ParentMenu = this.gameObject;
                menu_Option.GetComponent<MenuOptionMelretor>().ParentButton = MenuItemObjList[5];
            };
            WaitToStart(18);
        }

        public void Exit()
        {
            DisableMenuItems();
            Task = () =>
            {
                Application.Quit();
            };
            WaitToStart(18);
        }
    }
}
