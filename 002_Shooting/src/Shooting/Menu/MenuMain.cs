/*
 * Alternate main menu: Awake lays the items out and selects the first, and each button handler
 * disables the items and hands a Task to WaitToStart(18). StartStageOne prepares a fresh replay
 * and stage data with a fixed difficulty and plane, keeps the plane across the load and loads
 * "STG". Replay opens the replay menu as a child, and Exit quits.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

namespace Shooting.Menu
{
    public class MenuMain : BaseMenu
    {
        
        public GameObject ReplayMenu;
        public GameObject InterfaceFadeOut;
        void Awake()
        {
            // Start positions use Y before its decrement, doubled, while targets use Y after it.
            // Item 0 starts at (-400,0) and heads to (0,-50); item 1 starts at (-600,-100) and
            // heads to (0,-100).
            float X, Y = 0;
            X = -400;
            for (int i = 0; i < MenuItemObjList.Count; i++)
            {
                
                MenuItemObjList[i].GetComponent<RectTransform>().localPosition = new Vector3(X, Y*2.0f, 0);
                Y -= 50;
                X -= 200;
                MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint = new Vector2(0, Y);

                MenuItemObjList[i].GetComponent<MenuSoundPlay>().SoundName = SoundNames[i % 8];
            }

            if (MenuItemObjList.Count > 0)
            {
                MenuItemObjList[0].GetComponent<UnityEngine.UI.Button>().Select();
            }
            
        }

        public void StartStageOne()
        {
            DisableMenuItems();

            Task = () =>
            {
                // An existing replay is closed and reused by CreatRpy; otherwise a new one is
                // created first.
                if (GlobalDataPackage.Rep == null)
                {
                    GlobalDataPackage.Rep = new Replay();
                }
                else
                {
                    GlobalDataPackage.Rep.CloseRpy();
                }
                GlobalDataPackage.Rep.CreatRpy();

                StageDataPackage yadata1 = new StageDataPackage();
                yadata1.Init();
                yadata1.Difficulty = DifficultLevel.Ultra;

                yadata1.MyPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.AyaA);
                // Keeps the generated plane alive when LoadSceneAsync swaps scenes.
                DontDestroyOnLoad(yadata1.MyPlane.gameObject);
                GlobalDataPackage.PresentStageData = yadata1;
                GlobalDataPackage.PresentStageData.SetReplayInfo("STG");
                  SceneManager.LoadSceneAsync("STG");

                BGMPlayer.Instance.Stop();
                
            };
            WaitToStart(18);
            // The fade object is spawned immediately, while the stage setup waits for the Task.
            GameObject.Instantiate(this.InterfaceFadeOut);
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
