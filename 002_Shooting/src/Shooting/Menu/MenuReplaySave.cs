/*
 * Lists the same 25 replay slot files for saving and opens a naming menu for the slot chosen.
 * Awake builds the slot buttons with a short header summary, sets their scrolling and wrapping
 * navigation, and slides the menu title down into place. A chosen slot passes its two-digit number
 * to a new MenuReplayName and deactivates this menu, which that menu can reactivate through its
 * ParentMenu. Cancel slides everything out and then either restores the parent pause menu or, with
 * no parent, loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class MenuReplaySave : BaseMenu
    {
        /// <summary>
        /// This class only reads the flag. While it is true, every slot's Task returns before
        /// opening the naming menu.
        /// </summary>
        [HideInInspector]
        public bool ReplaySaved;
        public GameObject BaseButton;
        public GameObject ReplayNameMenu, MenuContainer;
        /// <summary>
        /// This label is shorter than the load menu's, matching the four columns that
        /// SetDescroption here builds.
        /// </summary>
        private readonly string NullDescription = "-------- -------- ------ ---";
        void Awake()
        {
            SetParentInterface();
            // Slot i targets y = 425 - 60i, so slot 0 ends at 425 and slot 13 at -355. Each starts
            // at y 600 and slides there.
            int n = 25;
            float divX = 60;
            float startY = 425;

            for (int i = 0; i < n; i++)
            {
                GameObject button = Instantiate(BaseButton);
                button.GetComponent<BaseMenuItemTMP>().SetText((i + 1).ToString("00") + " " + SetDescroption(@"Replay/thf_" + (i + 1).ToString("00") + ".rpy"));
                button.GetComponent<MoveToPoint>().DestPoint = new Vector2(0, startY - i * divX);
                button.GetComponent<MenuSoundPlay>().SoundName = SoundNames[i % 8];
                button.transform.SetParent(MenuContainer.transform);
                button.transform.localPosition = new Vector3(0, 600, 0);
                button.transform.localScale = new Vector3(2, 2, 1);
                button.GetComponent<RectTransform>().sizeDelta = new Vector2(432, 30);
                // Only the two-digit number is kept as the name, such as "07" for thf_07.rpy. The
                // Task hands it to MenuReplayName as RepFileNum.
                button.name = (i + 1).ToString("00");
                // Each button's ScrollCtrl gets the same top y and row spacing as the layout
                // above, with an item count of 14.
                ScrollCtrl hs = button.GetComponent<ScrollCtrl>();
                hs.yMax = startY;
                hs.itemCount = 14;
                hs.itemHeight = divX;
                button.GetComponent<BaseMenuItemTMP>().Task = () =>
                {
                    if (ReplaySaved)
                        return;
                    // The naming menu is given this menu and the chosen button so it can return to
                    // them. This menu's items are disabled and it is deactivated, and the name
                    // text is moved to the chosen row's world height.
                    GameObject menu = Instantiate(ReplayNameMenu);
                    menu.GetComponent<MenuReplayName>().ParentMenu = this.gameObject;
                    menu.GetComponent<MenuReplayName>().RepFileNum = button.name;
                    menu.GetComponent<MenuReplayName>().ParentButton = button;

                    DisableMenuItems();
                    this.gameObject.SetActive(false);
                    Transform textTransform = menu.GetComponent<MenuReplayName>().TextString.transform;
                    textTransform.position = new Vector3(textTransform.position.x, button.transform.position.y);
                };
                MenuItemObjList.Add(button);
            }
            for (int i = 0; i < n; i++)
            {
                Navigation navigation;
                navigation = new Navigation();
                navigation.mode = Navigation.Mode.Explicit;
                int upindex = i - 1 < 0 ? i - 1 + n : i - 1;
                int downindex = i + 1 >= n ? i + 1 - n : i + 1;
                navigation.selectOnUp = MenuItemObjList[upindex].GetComponent<Button>();
                navigation.selectOnDown = MenuItemObjList[downindex].GetComponent<Button>();

                MenuItemObjList[i].GetComponent<Button>().navigation = navigation;
            }
            MenuItemObjList[0].GetComponent<Button>().Select();

            // The title is raised 2 units and told to slide back to its scene position.
            if (MenuTitle != null)
            {
                Vector3 Posv = MenuTitle.transform.localPosition;
                MenuTitle.GetComponent<MoveToPoint2>().DestPoint = Posv;
                MenuTitle.transform.localPosition = Posv + new Vector3(0, 2, 0);
            }
        }

        void Update()
        {

            if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
            {
                SoundManager.Instance.SoundPlay("se_cancel00.wav");
                DisableMenuItems();
                if (MenuTitle != null)
                {
                    Vector3 Posv = MenuTitle.transform.localPosition;
                    MenuTitle.GetComponent<MoveToPoint2>().DestPoint = Posv + new Vector3(0, 2, 0);
                }
                for (int i = 0; i < MenuItemObjList.Count; i++)
                    MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.y = 600;
                // A parent menu must carry MenuPause_Touhou, since its items are re-enabled
                // through that type. Without a parent, the Task loads the MenuMainTouhou scene
                // instead. In both cases this menu is destroyed.
                Task = () =>
                {
                    if (ParentMenu != null)
                    {
                        ParentMenu.SetActive(true);
                        ParentButton.GetComponent<Button>().Select();
                        ParentMenu.GetComponent<MenuPause_Touhou>().EnableMenuItems();
                    }
                    else
                    {
                        UnityEngine.SceneManagement.SceneManager.LoadScene("MenuMainTouhou");
                    }
                    Destroy(this.gameObject);
                };
                WaitToStart(18);
            }
        }

        /// <summary>
        /// Builds a label of name (8 plus a space), date (9), plane and weapon (7) and last stage
        /// (3). A missing file or any exception returns NullDescription. The method is virtual, so
        /// a derived menu can supply its own label.
        /// </summary>
        public virtual string SetDescroption(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    var RepInfo = Replay.ReadTitle(fileName);
                    string description = null;

                    if (RepInfo != null)
                    {
                        description += RepInfo.PlayerName == null ? "         " : RepInfo.PlayerName.PadRight(8) + " ";
                        description += RepInfo.Date == null ? "         " : RepInfo.Date.PadRight(9);
                        description += RepInfo.MyPlaneName + RepInfo.WeaponType == null ? "               " : (RepInfo.MyPlaneName + RepInfo.WeaponType).PadRight(7);
                        description += RepInfo.LastStage == null ? "   " : RepInfo.LastStage.PadRight(3);
                    }

                    return description;
                }
                catch
                {
                    return NullDescription;
                }

            }
            else
                return NullDescription;
        }
    }
}
