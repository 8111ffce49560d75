/*
 * Options screen. Each frame, left and right presses change the language, the BGM volume or the
 * sound effect volume, depending on SelectedItem's name. Volume changes are applied to the players
 * at once. Pause or Cancel sets the items' targets off screen. One frame later it saves the
 * settings, re-enables and shows the parent menu, focuses its button and destroys this menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class MenuOptionMelretor : BaseMenu
    {
        public bool LastLeft;
        public bool LastRight;

        void Start()
        {
            if (MenuItemObjList.Count > 0)
            {
                MenuItemObjList[0].GetComponent<Button>().Select();
            }
            // Pushes the stored volumes to the players so they match the settings on entry.
            SoundManager.Instance.SoundVolumn = GlobalDataPackage.SettingData.SEVolume;
            BGMPlayer.Instance.Volume = GlobalDataPackage.SettingData.BGMVolume;
        }

        void Update()
        {
            if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
            {
                Quit();
                return;
            }

            bool left = Input.GetAxis("Horizontal") < 0;
            bool right = Input.GetAxis("Horizontal") > 0;

            // SelectedItem is read without a null check, so it must be set before Update runs.
            // Names not listed here are ignored.
            switch (SelectedItem.name)
            {
                case "Menu_Language":
                    // Comparing with last frame's state means holding a direction changes a value
                    // only once per press.
                    if (left && LastLeft == false)
                    {
                        GlobalDataPackage.SettingData.Lang -= 1;
                        // Enum arithmetic can leave the defined range, so the value is cast to
                        // int, clamped to 0..2 and cast back. At 2, a right press stays at 2.
                        GlobalDataPackage.SettingData.Lang = (Language)Mathf.Clamp((int)GlobalDataPackage.SettingData.Lang, 0, 2);
                    }
                    if (right && LastRight == false)
                    {
                        GlobalDataPackage.SettingData.Lang += 1;
                        GlobalDataPackage.SettingData.Lang = (Language)Mathf.Clamp((int)GlobalDataPackage.SettingData.Lang, 0, 2);
                    }
                    break;
                case "Menu_BGM":
                    if (left && LastLeft == false)
                    {
                        GlobalDataPackage.SettingData.BGMVolume -= 10;
                        // Steps of 10 within 0..100, so 95 plus 10 clamps to 100.
                        GlobalDataPackage.SettingData.BGMVolume = Mathf.Clamp(GlobalDataPackage.SettingData.BGMVolume, 0, 100);
                        BGMPlayer.Instance.Volume = GlobalDataPackage.SettingData.BGMVolume;
                    }
                    if (right && LastRight == false)
                    {
                        GlobalDataPackage.SettingData.BGMVolume += 10;
                        GlobalDataPackage.SettingData.BGMVolume = Mathf.Clamp(GlobalDataPackage.SettingData.BGMVolume, 0, 100);
                        BGMPlayer.Instance.Volume = GlobalDataPackage.SettingData.BGMVolume;
                    }
                    break;
                case "Menu_SE":
                    if (left && LastLeft == false)
                    {
                        GlobalDataPackage.SettingData.SEVolume -= 5;
                        // Steps of 5 within 0..50. The confirm sound then plays at the new volume
                        // as a preview.
                        GlobalDataPackage.SettingData.SEVolume = Mathf.Clamp(GlobalDataPackage.SettingData.SEVolume, 0, 50);
                        SoundManager.Instance.SoundVolumn = GlobalDataPackage.SettingData.SEVolume;
                        SoundManager.Instance.SoundPlay("se_ok00");
                    }
                    if (right && LastRight == false)
                    {
                        GlobalDataPackage.SettingData.SEVolume += 5;
                        GlobalDataPackage.SettingData.SEVolume = Mathf.Clamp(GlobalDataPackage.SettingData.SEVolume, 0, 50);
                        SoundManager.Instance.SoundVolumn = GlobalDataPackage.SettingData.SEVolume;
                        SoundManager.Instance.SoundPlay("se_ok00");
                    }
                    break;
                default:
                    break;
            }


            // Stored after the switch so the next frame can tell a new press from a held one.
            LastLeft = left;
            LastRight = right;
        }

        public void Quit()
        {
            SoundManager.Instance.SoundPlay("se_cancel00.wav");
            DisableMenuItems();

            //출력위치 조정
            for (int i = 0; i < MenuItemObjList.Count; i++)
            {
                // Sets every item's MoveToPoint target to y 100 during the wait.
                MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.y = 100;
            }

            Task = delegate ()
            {
                // Settings are saved only when this menu closes, not on each change.
                GlobalDataPackage.SettingData.Save();
                ParentButton.GetComponent<MenuSoundPlay>().Refresh();
                ParentButton.GetComponent<Button>().Select();
                ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                ParentMenu.SetActive(true);
                Destroy(gameObject);
            };
            // One frame of delay instead of the default 18.
            WaitToStart(1);
        }


    }
}
