// The other scenes, as the scene and prefab files would hold them: the Melretor demo (title, main
// menu, story scenes, stage select with the property window), the barrage viewer's main menu and
// the Touhou ending (CG, CantSaveRep, staff roll).
using System;
using System.Collections.Generic;
using Shooting;
using Shooting.Interface;
using Shooting.Menu;
using Shooting.Planes.Story;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // ---- Melretor demo ----

        /// <summary> The demo's first scene: the title card; any key loads the main menu. </summary>
        static void MemuTitle()
        {
            GameObject title = Make.Root("MemuTitle");
            title.Picture("MelretorTitle");
            title.Add<Shooting.MemuTitle>();
            title.Child("PressAnyKey").At(0, -1.5f).Add<TextMeshPro>(t => t.text = "Press any key");
        }

        static void MelretorMenuMain()
        {
            Events();
            Make.Root("Interface", true).Add<Canvas>();
            TitleBackdrop("MelretorTitle");
            MenuMainMelretor menu = SceneMenu<MenuMainMelretor>("MenuMainMelretor");
            GameObject items = menu.gameObject;
            menu.MenuItemObjList.Add(items.Item("Start", "Start", menu.StartStageOne));
            menu.MenuItemObjList.Add(items.Item("Replay", "Replay", menu.Replay));
            menu.MenuItemObjList.Add(items.Item("Option", "Option", menu.Option));
            menu.MenuItemObjList.Add(items.Item("Exit", "Exit", menu.Exit));
            menu.InterfaceFadeOut = FadeOutPrefab();
            menu.ReplayMenu = ReplayLoadMenu();
            menu.OptionMenu = OptionMenu();
        }

        /// <summary> The opening dialogue; at its line 55 the call-sign menu under "Interface" opens. </summary>
        static void Story01()
        {
            StoryCommon();
            Make.Root("StoryStage01").Add<StoryStage01>();
            GameObject ui = StoryInterface();
            GameObject choice = ui.Child("StoryMenu01", true);
            StoryMenu01 menu = choice.Add<StoryMenu01>(m =>
            {
                m.MenuCanvas = choice.Add<Canvas>();
                m.MenuItemObjList = new List<GameObject>();
            });
            string[] signs = { "Captain", "Ace", "Melretor" };
            for (int i = 0; i < signs.Length; i++)
            {
                GameObject item = ItemAt(choice, "CallSign" + i, null, menu.SelectPlayerTitle, 0, 0.9f - i * 0.3f);
                item.Add<StoryMenuItem>(s => s.Text = item.Label(signs[i]));
                menu.MenuItemObjList.Add(item);
            }
            choice.SetActive(false);
        }

        static void Story02()
        {
            StoryCommon();
            Make.Root("StoryStage02").Add<StoryStage02>();
            StoryInterface();
        }

        /// <summary>
        /// The scene's own dialogue (Story1-2, shown with a sample of the property window near its
        /// end), then Story1-3, which leads back to the stage select.
        /// </summary>
        static void Story03()
        {
            StoryCommon();
            GameObject ui = StoryInterface();
            GameObject sample = ui.Child("PropertyWindowSample");
            sample.Picture("PropertyWindowSample");
            sample.SetActive(false);
            // A copy of the story prefab placed in the scene, inactive until the stage starts it.
            GameObject story = UnityEngine.Object.Instantiate(Prefabs.Story, ui.transform);
            story.name = "Story";
            story.SetActive(false);
            story.Add<StoryActionMelretor1_2>(a => a.PropertyWindowSample = sample);
            Make.Root("StoryStage03").Add<StoryStage03>(s => s.Story = story.GetComponent<BaseStory>());
        }

        /// <summary>
        /// The stage select: Stage 1-1 and Exit; Special opens the property window; the backdrop
        /// blurs while the window is open.
        /// </summary>
        static void MelretorStageSelectA()
        {
            Events();
            Make.Root("Interface", true).Add<Canvas>();
            GameObject backdrop = Make.Root("StageSelectBackground");
            Material blur = new Material(Shader.Find("Blur"));
            backdrop.Add<SpriteRenderer>(r =>
            {
                r.sprite = Make.Sprite("StageSelectA");
                r.sharedMaterial = blur;
            });
            backdrop.Add<PropertyWindowBlurCtrl>(b => b.BlurMaterial = blur);
            Make.Root("StageSelectA").Add<StageSelectA>();
            MenuStageSelectA menu = SceneMenu<MenuStageSelectA>("MenuStageSelectA");
            GameObject stage = ItemAt(menu.gameObject, "Stage1-1", "Stage 1-1", menu.StartStageOne, 0, 0.3f);
            GameObject exit = ItemAt(menu.gameObject, "Exit", "Exit", menu.Exit, 0, -0.3f);
            foreach (GameObject item in new[] { stage, exit })
            {
                item.OnSelect(() => menu.SelectedItem = item);
                menu.MenuItemObjList.Add(item);
            }
            menu.gameObject.Child("Hint").At(0, -0.9f).Label("C: Property");
            menu.InterfaceFadeOut = FadeOutPrefab();
            menu.PropertyWindow = PropertyWindowPrefab();
        }

        /// <summary>
        /// The property window: one button per item, named as PropertyWindow reads them, in two
        /// columns with explicit up/down links (the window re-links MoveCheck, AutoBomb and Power);
        /// beside them the gauges that show MelretorData: level cells, lock icons and sliders.
        /// </summary>
        static GameObject PropertyWindowPrefab()
        {
            GameObject root = Make.Prefab("PropertyWindow", true);
            root.tag = "PropertyWindow";
            root.Add<MoveToPoint2>();
            PropertyWindow window = root.Add<PropertyWindow>(w =>
            {
                w.MenuCanvas = root.Add<Canvas>();
                w.MenuItemObjList = new List<GameObject>();
            });
            root.Child("Back").Picture("PropertyWindow");
            GameObject panel = root.Child("Panel");
            window.MenuItems = root.Child("MenuItems", true);

            // Left column: level-ups and lock switches (each costs points); right column: the
            // tuning values edited with left and right.
            GameObject Row(int column, int row, string name, string text, UnityAction onClick)
            {
                float x = column == 0 ? -2.6f : 0.4f, y = 1.6f - row * 0.3f;
                GameObject item = ItemAt(window.MenuItems, name, null, onClick, x, y);
                item.OnSelect(() => window.SelectedItem = item);
                window.MenuItemObjList.Add(item);
                GameObject group = panel.Child(name).At(x, y);
                group.Label(text);
                return group;
            }
            GameObject Cells(GameObject group, int cells)
            {
                GridBar bar = Bar(group.Child("Gauge").At(1.3f, 0), cells);
                bar.MaxValue = cells;
                return bar.gameObject;
            }
            LockOnOff Lock(GameObject group)
            {
                GameObject icon = group.Child("Icon").At(1.3f, 0);
                icon.Add<SpriteRenderer>();
                return icon.Add<LockOnOff>(l =>
                {
                    l.SpriteLocked = Make.Sprite("Skill_Locked");
                    l.SpriteOn = Make.Sprite("Skill_On");
                    l.SpriteOff = Make.Sprite("Skill_Off");
                });
            }
            SliderBar Slider(GameObject group)
            {
                GameObject track = group.Child("Slider").At(1.3f, 0);
                track.Picture("SliderTrack");
                GameObject knob = track.Child("Knob");
                knob.Picture("SliderKnob");
                return track.Add<SliderBar>(s => s.Slider = knob);
            }

            Cells(Row(0, 0, "CtrlCircle", "Control rate", window.CtrlCircleLevelUp), 8).Add<CtrlCircleBar>(f => f.bar = f.GetComponent<GridBar>());
            Cells(Row(0, 1, "WarningRange", "Warning range", window.WarningRangeLevelUp), 8).Add<WarningRangeBar>(f => f.bar = f.GetComponent<GridBar>());
            LockOnOff prognosis = Lock(Row(0, 2, "Prognosis", "Prognosis", window.PrognosisStateChange));
            prognosis.gameObject.Add<PrognosisIcon>(f => f.Icon = prognosis);
            LockOnOff lockEnemy = Lock(Row(0, 3, "LockEnemy", "Lock enemy", window.LockEnemyStateChange));
            lockEnemy.gameObject.Add<LockEnemyIcon>(f => f.Icon = lockEnemy);
            LockOnOff wall = Lock(Row(0, 4, "BulletWallRecognition", "Bullet wall", window.BulletWallRecognitionStateChange));
            wall.gameObject.Add<BulletWallRecognitionIcon>(f => f.Icon = wall);
            LockOnOff moveCheck = Lock(Row(0, 5, "MoveCheck", "Move check", window.MoveCheckStateChange));
            moveCheck.gameObject.Add<MoveCheckIcon>(f => f.Icon = moveCheck);
            window.AutoBomb = Row(0, 6, "AutoBomb", "Auto bomb", window.AutoBombStateChange);
            LockOnOff autoBomb = Lock(window.AutoBomb);
            autoBomb.gameObject.Add<AutoBombIcon>(f => f.Icon = autoBomb);
            Cells(Row(0, 7, "Power", "Power", window.PowerLevelUp), 4).Add<PowerBar>(f => f.bar = f.GetComponent<GridBar>());
            Cells(Row(0, 8, "SubPower", "Sub power", window.SubPowerLevelUp), 4).Add<SubPowerBar>(f => f.bar = f.GetComponent<GridBar>());
            Cells(Row(0, 9, "LifeCount", "Lives", window.LifeLevelUp), 8).Add<LifeBar>(f => f.bar = f.GetComponent<GridBar>());
            window.BombCount = Row(0, 10, "BombCount", "Bombs", window.BombLevelUp);
            Cells(window.BombCount, 8).Add<BombBar>(f => f.bar = f.GetComponent<GridBar>());

            Slider(Row(1, 0, "HighLowSpeedBar", "Speed switch", window.StartEdit)).gameObject.Add<SpeedSwitchBar>(f => f.bar = f.GetComponent<SliderBar>());
            Slider(Row(1, 1, "CtrlFactor1", "Factor now", window.StartEdit)).gameObject.Add<CtrlFactor1Bar>(f => f.bar = f.GetComponent<SliderBar>());
            window.CtrlFactor2 = Row(1, 2, "CtrlFactor2", "Factor +1", window.StartEdit);
            window.CtrlFactor2.Add<SetGroupColor>();
            Slider(window.CtrlFactor2).gameObject.Add<CtrlFactor2Bar>(f => f.bar = f.GetComponent<SliderBar>());
            window.CtrlFactor3 = Row(1, 3, "CtrlFactor3", "Factor +2", window.StartEdit);
            window.CtrlFactor3.Add<SetGroupColor>();
            Slider(window.CtrlFactor3).gameObject.Add<CtrlFactor3Bar>(f => f.bar = f.GetComponent<SliderBar>());
            window.LockEnemy = Row(1, 4, "LockEnemyPriority", "Attack priority", window.StartEdit);
            window.LockEnemy.Add<SetGroupColor>();
            Slider(window.LockEnemy).gameObject.Add<LockEnemyPriority>(f => f.bar = f.GetComponent<SliderBar>());
            window.BulletWallGap = Row(1, 5, "BulletWallGap", "Wall gap", window.StartEdit);
            window.BulletWallGap.Add<SetGroupColor>();
            Slider(window.BulletWallGap).gameObject.Add<BulletWallGapBar>(f => f.bar = f.GetComponent<SliderBar>());

            // Explicit links: up and down within a column, left and right across.
            List<GameObject> left = window.MenuItemObjList.GetRange(0, 11), right = window.MenuItemObjList.GetRange(11, 6);
            void Link(List<GameObject> column, List<GameObject> other)
            {
                for (int i = 0; i < column.Count; i++)
                {
                    Navigation nav = new Navigation { mode = Navigation.Mode.Explicit };
                    nav.selectOnUp = i > 0 ? column[i - 1].GetComponent<Button>() : null;
                    nav.selectOnDown = i < column.Count - 1 ? column[i + 1].GetComponent<Button>() : null;
                    Button across = other[Math.Min(i, other.Count - 1)].GetComponent<Button>();
                    if (column == left)
                        nav.selectOnRight = across;
                    else
                        nav.selectOnLeft = across;
                    column[i].GetComponent<Button>().navigation = nav;
                }
            }
            Link(left, right);
            Link(right, left);

            window.Cursor = root.Child("Cursor");
            window.Cursor.Picture("PropertyCursor");
            window.Arrows = root.Child("Arrows");
            window.Arrows.Child("Left").At(1.1f, 0).Picture("ArrowLeft");
            window.Arrows.Child("Right").At(2.5f, 0).Picture("ArrowRight");
            window.Arrows.SetActive(false);
            window.Description = root.Child("Description", true).At(0, -1.9f).Add<Text>();
            GameObject points = root.Child("SkillPoint", true).At(2.4f, 2.0f);
            points.Add<SkillPoint>(s => s.PointText = points.Add<Text>());
            window.CheckMenu = CheckSkillPointMenuPrefab();
            return root;
        }

        /// <summary> The confirmation over the property window: cost, Yes (buy) and No. </summary>
        static GameObject CheckSkillPointMenuPrefab()
        {
            GameObject root = Make.Prefab("CheckSkillPointMenu", true);
            CheckSkillPointMenu menu = root.Add<CheckSkillPointMenu>(m =>
            {
                m.MenuCanvas = root.Add<Canvas>();
                m.MenuItemObjList = new List<GameObject>();
            });
            menu.Back = root.Child("Back").Add<SpriteRenderer>(r =>
            {
                r.sprite = Make.Sprite("CheckBack");
                r.color = new Color(0, 0, 0, 0.8f);
            });
            menu.SpriteRendererArray = new[] { menu.Back };
            root.Child("Question").At(0, 0.3f).Add<TextMeshPro>(t => t.text = "Spend skill points:");
            menu.SkillPointText = root.Child("Cost", true).At(0, 0.1f).Add<Text>();
            menu.MenuItemObjList.Add(ItemAt(root, "Yes", "Yes", menu.Yes, -0.4f, -0.3f));
            menu.MenuItemObjList.Add(ItemAt(root, "No", "No", menu.No, 0.4f, -0.3f));
            return root;
        }

        /// <summary> What every story scene holds: ObjectManager (Generate_Story), keys, cameras, an EventSystem. </summary>
        static ObjectManager StoryCommon()
        {
            ObjectManager manager = Make.Root("ObjectManager").Add<ObjectManager>(m =>
                Prefabs.Fill(m, Prefabs.ClearBonusMelretor, Prefabs.Pause, Prefabs.GameOver, Prefabs.GameSet));
            PlayCommon();
            return manager;
        }

        /// <summary> The object named "Interface" that the stories put themselves under. </summary>
        static GameObject StoryInterface()
        {
            GameObject ui = Make.Root("Interface", true);
            ui.Add<Canvas>();
            return ui;
        }

        // ---- Barrage viewer ----

        /// <summary> The viewer's first scene: Start, Replay, Exit (the patterns are listed in STG's pause menu). </summary>
        static void MenuMain()
        {
            Events();
            Make.Root("Interface", true).Add<Canvas>();
            TitleBackdrop("BarrageTitle");
            Shooting.Menu.MenuMain menu = SceneMenu<Shooting.Menu.MenuMain>("MenuMain");
            GameObject items = menu.gameObject;
            menu.MenuItemObjList.Add(items.Item("Start", "Start", menu.StartStageOne));
            menu.MenuItemObjList.Add(items.Item("Replay", "Replay", menu.Replay));
            menu.MenuItemObjList.Add(items.Item("Exit", "Exit", menu.Exit));
            menu.InterfaceFadeOut = FadeOutPrefab();
            menu.ReplayMenu = ReplayLoadMenu();
        }

        /// <summary>
        /// The list of the UserBarrage patterns (BarragMenu) on the given object: a button each,
        /// whose click (SelectBarrage) plays that pattern in STG.
        /// </summary>
        public static void BarrageList(GameObject list)
        {
            GameObject template = Make.Prefab("BarrageButton", true);
            SelectBarrage select = template.Add<SelectBarrage>(s => s.ButtonText = template.Child("Text", true).Add<Text>());
            Button button = template.Add<Button>();
            button.onClick.AddListener(select.SelectBarrageText);
            list.Add<BarragMenu>(b =>
            {
                b.ButtonCanvas = list.Add<Canvas>();
                b.BarrageButton = button;
            });
        }

        // ---- Touhou ending ----

        /// <summary>
        /// The ending after a clear without continues: the CG with its dialogue (TouhouStory2);
        /// at the dialogue's end StoryActionTouhou00_03 shows the end card, which leads on to the
        /// staff roll.
        /// </summary>
        static void CG()
        {
            ObjectManager manager = Make.Root("ObjectManager").Add<ObjectManager>(m =>
                Prefabs.Fill(m, Prefabs.ClearBonusTouhou, Prefabs.PauseTouhou, Prefabs.GameOverTouhou, Prefabs.GameSetTouhou));
            PlayCommon();
            GameObject cg = Make.Root("CG");
            cg.Picture("EndingCG");
            Animator animator = cg.Add<Animator>();
            GameObject end = cg.Child("EndObj");
            end.Picture("TheEnd");
            LeadOn(end, "StaffRoll", 180);
            end.SetActive(false);
            Make.Root("StoryStageTouhouCG").Add<StoryStageTouhouCG>();
            // The caption over the CG: its text and font in the stage's language (set after the stage data is made).
            GameObject caption = Make.Root("Caption").At(0, 2.0f);
            caption.Add<TextMeshPro>(t => t.text = "Next morning");
            caption.Add<LocalizationText>();
            caption.Add<TMP_LanguageSwitcher>(l =>
            {
                l.FontAsset_SCN = new TMP_FontAsset { name = "Font_SCN" };
                l.FontAsset_TCN = new TMP_FontAsset { name = "Font_TCN" };
                l.FontAsset_EN = new TMP_FontAsset { name = "Font_EN" };
                l.FontAsset_JP = new TMP_FontAsset { name = "Font_JP" };
            });
            StoryInterface();
            // This scene's story prefab: the plain one with the CG action on it.
            GameObject holder = new GameObject("StoryTouhou00_03");
            holder.SetActive(false);
            GameObject story = UnityEngine.Object.Instantiate(Prefabs.Story, holder.transform);
            story.SetActive(false);
            Engine.MakePrefab(story).name = "StoryTouhou00_03";
            UnityEngine.Object.Destroy(holder);
            story.Add<StoryActionTouhou00_03>(a =>
            {
                a.Anim = animator;
                a.EndObj = end;
            });
            manager.Story = story;
        }

        /// <summary> The ending after a clear with continues: the replay can't be saved; back to the main menu. </summary>
        static void CantSaveRep()
        {
            GameObject note = Make.Root("CantSaveRep");
            note.Child("Text").Add<TextMeshPro>(t => t.text = "This run used continues: its replay can't be saved.");
            LeadOn(note, "MenuMainTouhou", 180);
        }

        /// <summary>
        /// The staff roll: the credits scroll up (Skip: six times faster); at their end, or on
        /// Pause, EndObj opens the score saver and then the replay saver (FinalSaveReplay links
        /// them; it sits after them so that their items exist when it wakes).
        /// </summary>
        static void StaffRoll()
        {
            Events();
            Make.Root("Interface", true).Add<Canvas>();
            GameObject roll = Make.Root("StaffRoll");
            GameObject credits = roll.Child("Credits").At(0, -3);
            string[] lines = { "Staff", "Thank you for playing" };
            for (int i = 0; i < lines.Length; i++)
                credits.Child("Line" + i).At(0, -i * 0.5f).Add<TextMeshPro>(t => t.text = lines[i]);
            credits.Add<MoveController>(m => m.Velocity = new Vector3(0, 0.01f, 0));
            GameObject end = roll.Child("EndObj");
            GameObject replay = UnityEngine.Object.Instantiate(Prefabs.ReplaySaveMenu, end.transform);
            replay.name = "MenuReplaySave";
            GameObject score = UnityEngine.Object.Instantiate(Prefabs.ScoreSaverMenu, end.transform);
            score.name = "MenuScoreSaver";
            end.Child("FinalSaveReplay").Add<FinalSaveReplay>(f =>
            {
                f.ScoreSaverMenu = score;
                f.ReplaySaverMenu = replay;
            });
            end.SetActive(false);
            roll.Add<StaffStage>(s =>
            {
                s.EndObj = end;
                s.ScoreSaverMenu = score;
                s.ReplaySaverMenu = replay;
            });
            roll.Add<WaitToEnable>(w =>
            {
                w.TargetObj = end;
                w.DestTime = 600;
            });
        }

        // ---- shared parts ----

        /// <summary> A menu that sits in the scene (not a prefab): its root with the canvas and an empty item list. </summary>
        static T SceneMenu<T>(string name) where T : BaseMenu
        {
            GameObject root = Make.Root(name, true);
            return root.Add<T>(m =>
            {
                m.MenuCanvas = root.Add<Canvas>();
                m.MenuItemObjList = new List<GameObject>();
            });
        }

        /// <summary> A menu item that rests where it is put (its MoveToPoint aims there). </summary>
        static GameObject ItemAt(GameObject parent, string name, string text, UnityAction onClick, float x, float y)
        {
            GameObject item = parent.Item(name, text, onClick).At(x, y);
            item.GetComponent<MoveToPoint>().DestPoint = new Vector2(x, y);
            return item;
        }

        /// <summary> The title and the backdrop that the replay menu finds by tag, fades and blurs. </summary>
        static void TitleBackdrop(string sprite)
        {
            GameObject blur = Make.Root("BlurablePlane");
            blur.tag = "BlurablePlane";
            blur.Add<MeshRenderer>(r => r.material = new Material(Shader.Find("Blur")));
            blur.Add<TitleBlurCtrl>();
            GameObject title = Make.Root("GameTitle").At(0, 1.5f);
            title.tag = "GameTitle";
            title.Picture(sprite);
            title.Add<ColorLerp>();
        }

        /// <summary>
        /// Loads the next scene after the given ticks: WaitToEnable wakes a SceneChanger that loads
        /// at once (SceneChanger's own wait counts real time, which the host runs faster than).
        /// </summary>
        static void LeadOn(GameObject parent, string scene, int ticks)
        {
            GameObject changer = parent.Child("SceneChanger");
            changer.Add<SceneChanger>(c =>
            {
                c.NextScene = scene;
                c.WaitTime = 0;
            });
            parent.Add<WaitToEnable>(w =>
            {
                w.TargetObj = changer;
                w.DestTime = ticks;
            });
        }

        static GameObject FadeOutPrefab()
        {
            GameObject fade = Make.Prefab("InterfaceFadeOut");
            fade.Picture("White");
            fade.Add<InterfaceFadeOut>();
            return fade;
        }
    }
}
