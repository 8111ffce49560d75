/*
 * Replay save screen. Start attaches the menu under the Interface object, creates 25 slot buttons
 * labelled from the existing replay files, and links them into a wrapping up/down chain. Choosing
 * a slot opens the name entry menu for that slot number and hides this menu, unless ReplaySaved is
 * already true. Pause sets the slots' targets off screen and, after the default delay, gives focus
 * back to the parent pause menu and destroys this one. SetDescroption builds each label in
 * fixed-width columns and uses the dashed placeholder when the file is missing or unreadable.
 */
using Shooting;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class MenuReplaySaverMelretor : BaseMenu
    {
        public bool ReplaySaved;

        //Prefab
        public GameObject BaseButton;
        public GameObject ReplayNameMenu;
        readonly string NullDescription = "-------- -------- ------ -- ---";

        void Start()
        {
            SetParentInterface();

            // 25 slots, saved as Replay/ProB_01.rpy through ProB_25.rpy.
            int itemCount = 25;
            for (int i = 0; i < itemCount; i++)
            {
                GameObject button = Instantiate(BaseButton);

                button.GetComponent<BaseMenuItemTMP>().SetText(SetDescroption("Replay/ProB_" + (i + 1).ToString("00") + ".rpy"));
                // Targets are 48 units apart going down. Every button starts at the same point at
                // scale 2, and its name, the two-digit slot number, is later passed to the name
                // menu.
                button.GetComponent<MoveToPoint>().DestPoint = new Vector2(0, -i * 48);
                button.GetComponent<MenuSoundPlay>().SoundName = SoundNames[i % 8];
                button.transform.SetParent(MenuCanvas.transform);
                button.transform.localPosition = new Vector3(0, 4.8f);
                button.transform.localScale = new Vector3(2, 2, 1);
                button.name = (i + 1).ToString("00");

                // button is declared inside the loop, so each delegate captures its own button.
                button.GetComponent<BaseMenuItemTMP>().Task = delegate ()
                {
                    if (ReplaySaved == true)
                    {
                        return;
                    }
                    GameObject SaveName = Instantiate(ReplayNameMenu);
                    SaveName.GetComponent<MenuReplayName>().ParentMenu = gameObject;
                    SaveName.GetComponent<MenuReplayName>().RepFileNum = button.name;
                    SaveName.GetComponent<MenuReplayName>().ParentButton = button;
                    DisableMenuItems();
                    gameObject.SetActive(false);
                    Transform textTransform = SaveName.GetComponent<MenuReplayName>().TextString.transform;
                    // Aligns the name entry text vertically with the chosen slot.
                    textTransform.position = new Vector3(textTransform.position.x, button.transform.position.y);
                };
                MenuItemObjList.Add(button);
            }

            for (int i = 0; i < itemCount; i++)
            {
                UnityEngine.UI.Navigation nv = new Navigation();
                nv.mode = Navigation.Mode.Explicit;

                // Wraps at both ends: index 0 links up to 24, and 24 links down to 0.
                int TopIndex = (i - 1) < 0 ? (i - 1 + itemCount) : i - 1;
                int BottomIndex = (i + 1) >= itemCount ? (i + 1 - itemCount) : i + 1;


                nv.selectOnUp = MenuItemObjList[TopIndex].GetComponent<Button>();
                nv.selectOnDown = MenuItemObjList[BottomIndex].GetComponent<Button>();

                MenuItemObjList[i].GetComponent<Button>().navigation = nv;
            }

            // The list is not empty here because the loop above always adds 25 buttons.
            MenuItemObjList[0].GetComponent<Button>().Select();
        }

        void Update()
        {

            if (Input.GetButtonDown("Pause"))
            {
                DisableMenuItems();

                for (int i = 0; i < MenuItemObjList.Count; i++)
                {
                    MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.y = 100;
                }

                Task = delegate ()
                {
                    // ParentMenu must carry a MenuPause component, while the options menu accepts
                    // any BaseMenu.
                    ParentMenu.GetComponent<MenuPause>().EnableMenuItems();
                    ParentButton.GetComponent<Button>().Select();
                    ParentMenu.SetActive(true);
                    Destroy(gameObject);
                };
                WaitToStart();
            }
        }

        public virtual string SetDescroption(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    ReplayInfo info = Replay.ReadTitle(fileName);

                    // Appending to null works because C# string concatenation treats null as
                    // empty. If ReadTitle returns null, the method returns null.
                    string Description = null;
                    if (info != null)
                    {
                        // PadRight fills short values but never truncates long ones, so an
                        // over-long name widens its column.
                        Description += info.PlayerName == null ? "         " : info.PlayerName.PadRight(8) + " ";
                        Description += info.Date == null ?       "         " : info.Date.PadRight(9);
                        Description += info.MyPlaneName + info.WeaponType == null ? "               " : (info.MyPlaneName + info.WeaponType).PadRight(7);

                        // Each listed rank adds a code padded to three characters, and any other
                        // value adds nothing.
                        switch (info.Rank)
                        {
                            case DifficultLevel.Easy:    Description += "E  "; break;
                            case DifficultLevel.Normal:  Description += "N  "; break;
                            case DifficultLevel.Hard:    Description += "H  "; break;
                            case DifficultLevel.Lunatic: Description += "L  "; break;
                            case DifficultLevel.Ultra:   Description += "U  "; break;
                            case DifficultLevel.Extra:   Description += "EX "; break;
                        }

                        Description += info.LastStage == null ? "   " : info.LastStage.PadRight(3);
                    }

                    return Description;
                }
                catch
                {
                    // Any exception while reading the title gives the placeholder.
                    return NullDescription;
                }
            }
            return NullDescription;
        }
    }
}
