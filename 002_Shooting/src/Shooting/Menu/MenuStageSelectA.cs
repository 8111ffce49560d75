/*
 * Stage select menu. Focus starts on the first item, Pause or Cancel returns to the main menu
 * scene, and Special opens a property window for the selected item. Input is ignored while the
 * items are disabled. Starting stage one queues the replay and stage setup to run after the
 * default delay while a fade-out plays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Shooting.Menu
{
    public class MenuStageSelectA : BaseMenu
    {
        public GameObject InterfaceFadeOut;
        public GameObject PropertyWindow;

        private void Awake()
        {
            if (MenuItemObjList.Count > 0)
            {
                MenuItemObjList[0].GetComponent<UnityEngine.UI.Button>().Select();
                SelectedItem = MenuItemObjList[0];
            }
        }

        void Update()
        {
            // The first item's interactable flag serves as the menu's disabled state, so
            // MenuItemObjList must not be empty.
            if (MenuItemObjList[0].GetComponent<UnityEngine.UI.Button>().interactable == false)
            {
                return;
            }
            else if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
            {
                SoundManager.Instance.SoundPlay("se_cancel00.wav");
                // Loads at once, without the delay that Exit uses.
                SceneManager.LoadSceneAsync("MelretorMenuMain");
            }
            else if (Input.GetButtonDown("Special"))
            {
                SoundManager.Instance.SoundPlay("se_ok00.wav");
                PropertyWindow window = Instantiate(PropertyWindow).GetComponent<PropertyWindow>();
                window.ParentMenu = gameObject;
                window.ParentButton = SelectedItem;
                gameObject.SetActive(false);
            }
        }

        public void StartStageOne()
        {
            DisableMenuItems();
            Task = delegate ()
            {
                // An existing Replay is closed and reused rather than replaced, then CreatRpy
                // starts a new recording.
                if (GlobalDataPackage.Rep == null)
                {
                    GlobalDataPackage.Rep = new Replay();
                }
                else
                {
                    GlobalDataPackage.Rep.CloseRpy();
                }
                GlobalDataPackage.Rep.CreatRpy();
                StageDataPackage StageData = new StageDataPackage();
                StageData.Init();
                StageData.Difficulty = DifficultLevel.Ultra;
                StageData.MyPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.Melretor);
                // Keeps the generated plane alive through the scene load.
                DontDestroyOnLoad(StageData.MyPlane.gameObject);
                GlobalDataPackage.PresentStageData = StageData;

                GlobalDataPackage.PresentStageData.SetReplayInfo("1-1");
                SceneManager.LoadSceneAsync("MelretorStage01");
                BGMPlayer.Instance.Stop();
            };
            WaitToStart();
            Instantiate(InterfaceFadeOut);
        }

        public void Exit()
        {
            DisableMenuItems();
            Task = () => { SceneManager.LoadSceneAsync("MelretorMenuMain"); };
            WaitToStart();
        }
    }
}
