using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    /// <summary>
    /// Name entry over a replay slot, then the replay is written to the file its list shows for
    /// the slot: Replay/thf_RepFileNum.rpy, or Replay/ProB_RepFileNum.rpy under the Melretor list.
    /// Up/Down change the letter under the cursor, Left/Right move the cursor, Submit saves, Cancel
    /// or Pause goes back unsaved. Either way the parent list comes back with ParentButton selected.
    /// </summary>
    public class MenuReplayName : BaseMenu
    {
        public const int NameLength = 8;
        private const string Letters = " ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.-_!?";

        public string RepFileNum;
        public TextMeshProUGUI TextString;

        private char[] PlayerName;
        private int Cursor;
        private float LastX;
        private float LastY;
        private bool FirstFrame = true;

        private void Awake()
        {
            SetParentInterface();
            // Starts from the name entered last time.
            string name = GlobalDataPackage.PData == null ? string.Empty : GlobalDataPackage.PData.PlayerName;
            PlayerName = (name + new string(' ', NameLength)).Substring(0, NameLength).ToCharArray();
            ShowName();
        }

        private void Update()
        {
            // The Submit that opened this menu is still down in its first frame.
            if (OnMenuSelect || FirstFrame)
            {
                FirstFrame = false;
                return;
            }

            float x = Input.GetAxisRaw("Horizontal");
            float y = Input.GetAxisRaw("Vertical");
            if (y != 0 && LastY == 0)
            {
                int index = Letters.IndexOf(PlayerName[Cursor]) + (y > 0 ? 1 : -1);
                PlayerName[Cursor] = Letters[(index + Letters.Length) % Letters.Length];
                SoundManager.Instance.SoundPlay("piano_do");
                ShowName();
            }
            if (x != 0 && LastX == 0)
            {
                Cursor = Mathf.Clamp(Cursor + (x > 0 ? 1 : -1), 0, NameLength - 1);
                SoundManager.Instance.SoundPlay("piano_re");
                ShowName();
            }
            LastX = x;
            LastY = y;

            if (Input.GetButtonDown("Submit"))
            {
                SoundManager.Instance.SoundPlay("se_ok00.wav");
                string name = new string(PlayerName).Trim();
                Task = () =>
                {
                    if (GlobalDataPackage.PData != null)
                    {
                        GlobalDataPackage.PData.PlayerName = name;
                    }
                    Save(name);
                    Back();
                };
                WaitToStart();
            }
            else if (Input.GetButtonDown("Cancel") || Input.GetButtonDown("Pause"))
            {
                SoundManager.Instance.SoundPlay("se_cancel00.wav");
                Task = Back;
                WaitToStart();
            }
        }

        /// <summary>
        /// The name with the letter under the cursor underlined.
        /// </summary>
        private void ShowName()
        {
            string text = string.Empty;
            for (int i = 0; i < NameLength; i++)
            {
                text += i == Cursor ? "<u>" + PlayerName[i] + "</u>" : PlayerName[i].ToString();
            }
            TextString.text = text;
        }

        /// <summary>
        /// Fills the header's name, date, time, last stage and slow rate, writes the file, then marks
        /// the parent list saved and relabels the slot.
        /// </summary>
        protected virtual void Save(string Name)
        {
            MenuReplaySaverMelretor listMelretor = ParentMenu.GetComponent<MenuReplaySaverMelretor>();
            string fileName = (listMelretor != null ? "Replay/ProB_" : "Replay/thf_") + RepFileNum + ".rpy";
            StageDataPackage stageData = GlobalDataPackage.PresentStageData;
            ReplayInfo info = stageData.RepInfo;
            DateTime now = DateTime.Now;
            info.PlayerName = Name;
            info.Date = now.ToString("yy/MM/dd", CultureInfo.InvariantCulture);
            info.Time = now.ToString("HH:mm", CultureInfo.InvariantCulture);
            info.LastStage = stageData.CurrentStageName;
            info.SlowRate = stageData.SlowRateFloat.ToString("0.00", CultureInfo.InvariantCulture);
            GlobalDataPackage.Rep.SaveRpy(fileName, info);

            MenuReplaySave list = ParentMenu.GetComponent<MenuReplaySave>();
            if (list != null)
            {
                list.ReplaySaved = true;
                ParentButton.GetComponent<BaseMenuItemTMP>().SetText(RepFileNum + " " + list.SetDescroption(fileName));
            }
            if (listMelretor != null)
            {
                listMelretor.ReplaySaved = true;
                ParentButton.GetComponent<BaseMenuItemTMP>().SetText(listMelretor.SetDescroption(fileName));
            }
        }

        private void Back()
        {
            ParentMenu.SetActive(true);
            ParentButton.GetComponent<Button>().Select();
            ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
            Destroy(gameObject);
        }
    }
}
