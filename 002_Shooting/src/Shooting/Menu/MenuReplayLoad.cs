/*
 * Lists 25 replay slots, each read from a fixed file path, and starts playback of the one chosen.
 * Start fills each slot button with a one-line summary of its replay header, wires its Task to
 * load that file and sets wrapping up/down navigation. Choosing a slot loads the replay into the
 * shared GlobalDataPackage.Rep and builds a fresh StageDataPackage marked as a replay. It then
 * restores the player's plane from the header and loads the start stage's scene. Cancel slides the
 * list out and, through the stored Task, returns to the parent menu and undoes the title fade and
 * background blur set on entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class MenuReplayLoad : BaseMenu
    {
        public GameObject BaseButton;
        public GameObject BG;
        public GameObject Title;
        public GameObject MenuContainer;
        private ColorLerp GameTitle;
        private TitleBlurCtrl Background;
        /// <summary>
        /// Label text for a slot whose file is missing or unreadable. The load Task compares
        /// against it, so choosing a slot that shows it does nothing.
        /// </summary>
        private readonly string NullDescription = "-------- -------- ----- ------- --- ----";
        private void Start()
        {
            MenuMainTouhou.OnMainMenu = false;
            GameTitle = GameObject.FindWithTag("GameTitle").GetComponent<ColorLerp>();
            GameTitle.DestAlpha = 0;
            Background = GameObject.FindWithTag("BlurablePlane").GetComponent<TitleBlurCtrl>();
            Background.OnBlur = true;
            SetParentInterface();
            // Slot i (0-based) targets y = 70 - 80i inside MenuContainer, so slot 0 ends at 70 and
            // slot 24 at -1850. Each starts at y 700 and slides there.
            int n = 25;
            float divX = 80;
            float startY = 70;

            for (int i = 0; i < n; i++)
            {
                GameObject button = Instantiate(BaseButton);
                button.GetComponent<BaseMenuItemTMP>().SetText((i + 1).ToString("00") + " " + SetDescroption(@"Replay/thf_" + (i + 1).ToString("00") + ".rpy"));
                button.GetComponent<MoveToPoint>().DestPoint = new Vector2(0, startY - i * divX);
                // The eight entries of SoundNames repeat every eight slots: slots 0 and 8 share
                // one sound.
                button.GetComponent<MenuSoundPlay>().SoundName = SoundNames[i % 8];
                button.transform.SetParent(MenuContainer.transform);
                button.transform.localPosition = new Vector3(0, 700, 0);
                button.transform.localScale = new Vector3(2, 2, 1);
                // The button name doubles as the replay path that the Task reads, so it must stay
                // equal to the path used for the label above.
                button.name = @"Replay/thf_" + (i + 1).ToString("00") + ".rpy";

                // Each loop pass declares its own button, so every Task reads its own slot's path.
                // The header is read again when the slot is chosen, so a file removed since the
                // menu opened is ignored.
                button.GetComponent<BaseMenuItemTMP>().Task = () =>
                {
                    
                    string str = SetDescroption(button.name);
                    if (str != NullDescription)
                    {
                        BGMPlayer.Instance.Stop();
                        SoundManager.Instance.SoundPlay("se_ok00.wav");
                        string fileName = button.name;
                        if (System.IO.File.Exists(fileName))
                        {
                            var RepInfo = Replay.ReadTitle(fileName);
                            int playerCount = 1;

                            // Rep is created only when absent, and CloseRpy runs before LoadRpy so
                            // that a replay left open from earlier is closed before the new file
                            // is loaded.
                            if (GlobalDataPackage.Rep == null)
                                GlobalDataPackage.Rep = new Replay();
                            GlobalDataPackage.Rep.CloseRpy();
                            GlobalDataPackage.Rep.LoadRpy(fileName);


                            // The new package is published as PresentStageData before it is
                            // initialised and marked as a replay. It is filled in place, so the
                            // stage scene loaded at the end sees the replay's difficulty, header
                            // and plane.
                            StageDataPackage stageDataPackage = new StageDataPackage();
                            GlobalDataPackage.PresentStageData = stageDataPackage;


                            stageDataPackage.Init();
                            stageDataPackage.OnReplay = true;

                            stageDataPackage.Difficulty = RepInfo.Rank;
                            stageDataPackage.RepInfo = RepInfo;
                            // playerCount is fixed at 1, so only MyPlaneData[0] is read.
                            for (int j = 0; j < playerCount; j++)
                            {

                                // The plane is generated from the plane name and shot type the
                                // header records (joined, they are its full name), or as AyaA when
                                // they name no plane. Its stats are then overwritten from the
                                // recorded data.
                                MyPlaneFullName recorded;
                                if (!System.Enum.TryParse(RepInfo.MyPlaneName + RepInfo.WeaponType, out recorded))
                                    recorded = MyPlaneFullName.AyaA;
                                var x = MyPlaneManager.Instance.GenerateMyPlane(recorded);

                                x.Life = RepInfo.MyPlaneData[j].Life;
                                x.Spell = RepInfo.MyPlaneData[j].Spell;
                                x.Power = RepInfo.MyPlaneData[j].Power;
                                x.Score = RepInfo.MyPlaneData[j].Score;
                                x.GamePosition = new Vector2(RepInfo.MyPlaneData[j].PosX, RepInfo.MyPlaneData[j].PosY);
                                x.Graze = RepInfo.MyPlaneData[j].Graze;
                                x.NextBluePoint = RepInfo.MyPlaneData[j].NextBluePoint;
                                x.NextGreenPoint = RepInfo.MyPlaneData[j].NextGreenPoint;
                                x.BluePoint = RepInfo.MyPlaneData[j].BluePoint;
                                x.GreenPoint = RepInfo.MyPlaneData[j].GreenPoint;
                                x.SetLifeUpCountByScore();
                                x.RepAITime = RepInfo.MyPlaneData[j].RepAITime;

                                // The data position recorded for this player in the header is
                                // copied onto the shared Rep.
                                GlobalDataPackage.Rep.DataPosition = RepInfo.MyPlaneData[j].DataPosition;
                                x.SetGBLevel();
                                stageDataPackage.MyPlane = x;
                            }

                            stageDataPackage.RepInfo = RepInfo;
                            stageDataPackage.StageLang = RepInfo.Lang;

                            // The scene is looked up in StageNameDic by the header's StartStage.
                            SceneManager.LoadScene(GlobalDataPackage.StageNameDic[RepInfo.StartStage]);
                        }
                    }
                };
                MenuItemObjList.Add(button);
            }
            // Up and down wrap around the list. Slot 0 goes up to slot 24, and slot 24 goes down
            // to slot 0.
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
        }
        private void Update()
        {
            // Items are disabled first so nothing can be chosen while the list slides out. The
            // container's MoveToPoint is turned off before the rows are sent to y 700 and the
            // title to y 7.
            if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
            {
                Title.GetComponent<MoveToPoint2>().DestPoint.y = 7;
                SoundManager.Instance.SoundPlay("se_cancel00.wav");
                DisableMenuItems();
                for (int i = 0; i < MenuItemObjList.Count; i++)
                    MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.y = 700;
                MenuContainer.GetComponent<MoveToPoint>().enabled = false;
                BG.GetComponent<ImageFade>().StartFadeOut();
                Task = () =>
                {
                    MenuMainTouhou.OnMainMenu = true;
                    GameTitle.DestAlpha = 1;
                    Background.OnBlur = false;
                    ParentMenu.SetActive(true);
                    ParentButton.GetComponent<Button>().Select();
                    ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                    Destroy(this.gameObject);
                };
                WaitToStart(18);
            }
        }
        /// <summary>
        /// Builds a fixed-width label from the replay header. A missing file, any exception or a
        /// null header (another version's file) yields NullDescription.
        /// </summary>
        public string SetDescroption(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    var RepInfo = Replay.ReadTitle(fileName);
                    // Appending to a null string treats it as empty, so description stays null
                    // only when RepInfo is null; the ?? below then turns that case into
                    // NullDescription.
                    string description = null;

                    if (RepInfo != null)
                    {
                        // Each field fills a fixed width even when missing: name 8 plus a space,
                        // date 9, time 6, plane and weapon 8, last stage 4, slow rate 4. For
                        // example, the name "abc" becomes "abc" followed by six spaces.
                        description += RepInfo.PlayerName == null ? "         " : RepInfo.PlayerName.PadRight(8) + " ";
                        description += RepInfo.Date == null ? "         " : RepInfo.Date.PadRight(9);
                        description += RepInfo.Time == null ? "      " : RepInfo.Time.PadRight(6);
                        description += RepInfo.MyPlaneName + RepInfo.WeaponType == null ? "               " : (RepInfo.MyPlaneName + RepInfo.WeaponType).PadRight(8);
                        description += RepInfo.LastStage == null ? "    " : RepInfo.LastStage.PadRight(4);
                        description += RepInfo.SlowRate == null ? "    " : RepInfo.SlowRate.PadRight(4);
                    }

                    return description ?? NullDescription;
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
