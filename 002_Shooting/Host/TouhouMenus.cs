// The Touhou main-menu scene and the menus it opens, as the scene and prefab files would hold them.
using Shooting;
using Shooting.Menu;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the Touhou main-menu scene from its EventSystem, a root "Interface" with a
        /// Canvas, the animated background, the blurred plane, the localized title, the version
        /// readout and the StageMainMenu. The two tags are set on the objects, so a lookup by
        /// "BlurablePlane" or "GameTitle" finds them.
        /// </summary>
        static void MenuMainTouhou()
        {
            Events();
            Make.Root("Interface", true).Add<Canvas>();
            GameObject background = Make.Root("BackgroundMain");
            background.Add<Animator>();
            GameObject blur = Make.Root("BlurablePlane");
            blur.tag = "BlurablePlane";
            blur.Add<MeshRenderer>(r => r.material = new Material(Shader.Find("Blur")));
            blur.Add<TitleBlurCtrl>();
            GameObject title = Make.Root("GameTitle");
            title.tag = "GameTitle";
            title.Add<SpriteRenderer>();
            title.Add<LocalizationImage>(l =>
            {
                l.SpriteSCN = Make.Sprite("Title_SCN");
                l.SpriteEN = Make.Sprite("Title_EN");
                l.SpriteJP = Make.Sprite("Title_JP");
            });
            title.Add<ColorLerp>();
            GameObject version = Make.Root("Version").At(2.8f, -2.2f);
            version.Add<TextMeshPro>(t => t.text = "ver 1.00");
            version.Add<TMPColorLerp>();
            version.Add<VersionText>();
            // MainMenuTouhou runs inside this callback. The whole menu tree, with every sub-menu,
            // is therefore built while the scene is built, before StageMainMenu's own code gets
            // its MenuMain.
            Make.Root("StageMainMenu").Add<StageMainMenu>(s => s.MenuMain = MainMenuTouhou());
        }

        /// <summary> A menu's root with its canvas, under which the items sit. </summary>
        static T Menu<T>(string name) where T : BaseMenu
        {
            // The Canvas and an empty MenuItemObjList are set inside Add's callback. Callers can
            // then add items to the list as soon as Menu returns, without a null check.
            GameObject root = Make.Prefab(name, true);
            return root.Add<T>(m =>
            {
                m.MenuCanvas = root.Add<Canvas>();
                m.MenuItemObjList = new System.Collections.Generic.List<GameObject>();
            });
        }

        /// <summary> The parts the sub-menus slide and fade: background image, title, a container. </summary>
        static GameObject Backdrop(BaseMenu menu)
        {
            // Returned to the caller, which stores it as the menu's BG. The Image gives ImageFade
            // something to fade.
            GameObject bg = menu.gameObject.Child("BG", true);
            bg.Add<Image>();
            bg.Add<ImageFade>();
            return bg;
        }

        static GameObject Heading(BaseMenu menu, string sprite)
        {
            // Only the picture and the slide target are set here. MoveToPoint2 carries the title
            // toward (0, 2.2), near the top of the view.
            GameObject title = menu.gameObject.Child("Title");
            title.Picture(sprite);
            title.Add<MoveToPoint2>(m => m.DestPoint = new Vector3(0, 2.2f, 0));
            return title;
        }

        static GameObject MainMenuTouhou()
        {
            // Each Item call makes a row whose button runs the given handler. The list holds the
            // rows in the order added, Start at index 0 and Exit at index 6.
            MenuMainTouhou menu = Menu<MenuMainTouhou>("MenuMainTouhou");
            GameObject items = menu.gameObject;
            menu.MenuItemObjList.Add(items.Item("Start", "Start", menu.StartStageOne));
            menu.MenuItemObjList.Add(items.Item("Replay", "Replay", menu.Replay));
            menu.MenuItemObjList.Add(items.Item("PlayerData", "Player Data", menu.PlayerData));
            menu.MenuItemObjList.Add(items.Item("LeaderBoard", "Leaderboard", menu.LeaderBoard));
            menu.MenuItemObjList.Add(items.Item("MusicRoom", "Music Room", menu.MusicRoom));
            menu.MenuItemObjList.Add(items.Item("Option", "Option", menu.Option));
            menu.MenuItemObjList.Add(items.Item("Exit", "Exit", menu.Exit));
            // The tick the stage starts at (StageTimeController), one row below Exit: left and right move it.
            GameObject startTime = items.Child("StageTime", true).At(0, -385);
            // The slider's minimum stays at Unity's default of 0, so the start tick ranges over 0
            // to 12000.
            startTime.Add<Slider>(s => s.maxValue = 12000);
            startTime.Add<StageTimeController>();
            startTime.Label("Start time");

            // The white full-screen picture that InterfaceFadeOut fades. Only the object is handed
            // to the menu, as InterfaceFadeOut.
            GameObject fade = Make.Prefab("InterfaceFadeOut");
            fade.Picture("White");
            fade.Add<InterfaceFadeOut>();
            menu.InterfaceFadeOut = fade;
            menu.BGM_FadeOut = Make.Prefab("BGM_FadeOut");
            menu.BGM_FadeOut.Add<BGM_FadeOut>();
            // Every sub-menu is built here as a separate prefab and wired to the main menu.
            // MainMenuTouhou does not return until all five exist.
            menu.ReplayMenu = ReplayLoadMenu();
            // LeaderBoardSelectMenu calls PlayerDataMenu again, so the scene holds two independent
            // player-data menus: this one and the one the leaderboard selection opens.
            menu.PlayerDataMenu = PlayerDataMenu();
            menu.LeaderBoardMenu = LeaderBoardSelectMenu();
            menu.MusicRoomMenu = MusicRoomMenu();
            menu.OptionMenu = OptionMenu();
            return menu.gameObject;
        }

        /// <summary> A row or slot of the lists: a Button whose text the menu writes. </summary>
        static GameObject Row(string name)
        {
            // Used for Item1 and Item2 of the player-data and leaderboard menus. The menu writes
            // the row's TextMeshProUGUI, and MoveToPoint lets it slide.
            GameObject row = Make.Prefab(name, true);
            row.Add<TextMeshProUGUI>();
            row.Add<Button>();
            row.Add<MenuSoundPlay>();
            row.Add<MoveToPoint>();
            return row;
        }

        static GameObject ReplayLoadMenu()
        {
            // The replay list is not built here. BaseButton is only the template slot the menu
            // copies for its rows, and MenuContainer is where they go.
            MenuReplayLoad menu = Menu<MenuReplayLoad>("MenuReplayLoad");
            menu.BG = Backdrop(menu);
            menu.Title = Heading(menu, "Replay");
            menu.MenuContainer = menu.gameObject.Child("MenuContainer", true);
            menu.MenuContainer.Add<MoveToPoint>();
            GameObject slot = Make.Prefab("ReplaySlot", true);
            // BaseMenuItemTMP is added before the Button, so the click listener below can point at
            // its WaitToDoTask. The label starts empty because the menu writes it.
            BaseMenuItemTMP item = slot.Add<BaseMenuItemTMP>(i => i.ButtonText = slot.Label(""));
            slot.Add<Button>().onClick.AddListener(item.WaitToDoTask);
            slot.Add<MenuSoundPlay>();
            slot.Add<MoveToPoint>();
            menu.BaseButton = slot;
            return menu.gameObject;
        }

        static GameObject PlayerDataMenu()
        {
            MenuPlayerData menu = Menu<MenuPlayerData>("MenuPlayerData");
            menu.gameObject.Add<MenuSoundPlay>();
            menu.BG = Backdrop(menu);
            menu.Title = Heading(menu, "PlayerData");
            menu.Item1 = Row("Item1");
            menu.Item2 = Row("Item2");
            menu.DescriptionGroup = menu.gameObject.Child("DescriptionGroup");
            menu.DescriptionGroup.Add<MoveToPoint2>();
            // One text line under DescriptionGroup. The four lines sit 0.2 apart, from y 0.3 down
            // to -0.3.
            TextMeshPro Stat(string name, float y)
            {
                GameObject g = menu.DescriptionGroup.Child(name).At(0, y);
                return g.Add<TextMeshPro>();
            }
            menu.StartTimesText = Stat("StartTimes", 0.3f);
            menu.PlayTimeText = Stat("PlayTime", 0.1f);
            menu.ClearTimesText = Stat("ClearTimes", -0.1f);
            menu.NoContitueClearTimesText = Stat("NoContinueClearTimes", -0.3f);
            return menu.gameObject;
        }

        static GameObject LeaderBoardSelectMenu()
        {
            // Holds two choices, local and global. Each of the two menus it opens is built here
            // for it alone.
            MenuLeaderBoardSelect menu = Menu<MenuLeaderBoardSelect>("MenuLeaderBoardSelect");
            menu.MenuItemObjList.Add(menu.gameObject.Item("LocalScore", "Local Score", menu.LocalScore));
            menu.MenuItemObjList.Add(menu.gameObject.Item("GlobalScore", "Global Score", menu.GlobalScore));
            menu.PlayerDataMenu = PlayerDataMenu();
            menu.LeaderBoardMenu = LeaderBoardMenu();
            return menu.gameObject;
        }

        static GameObject LeaderBoardMenu()
        {
            // The heading starts with the global sprite. The three sprites below are the ones the
            // menu can switch MenuTitle to.
            MenuLeaderBoard menu = Menu<MenuLeaderBoard>("MenuLeaderBoard");
            menu.BG = Backdrop(menu);
            menu.MenuTitle = Heading(menu, "LeaderBoard_Global");
            menu.Sprite_Global = Make.Sprite("LeaderBoard_Global");
            menu.Sprite_My = Make.Sprite("LeaderBoard_My");
            menu.Sprite_Friends = Make.Sprite("LeaderBoard_Friends");
            menu.Item1 = Row("Item1");
            menu.Item2 = Row("Item2");
            menu.Loading = menu.gameObject.Child("Loading", true);
            menu.Loading.Label("Loading");
            menu.Description = menu.gameObject.Child("Description", true);
            menu.Description.Add<Button>();
            menu.Description.Add<MoveToPoint2>();
            menu.Description.Label("Submit: Global / Around me / Friends    Left, Right: page");
            // SteamLeaderBoard sits on the menu's own root object, beside the MenuLeaderBoard
            // component.
            menu.gameObject.Add<SteamLeaderBoard>();
            return menu.gameObject;
        }

        /// <summary>
        /// Unlike the other builders, this one returns the component, because the main menu's
        /// MusicRoomMenu field takes it directly.
        /// </summary>
        static MenuMusicRoom MusicRoomMenu()
        {
            MenuMusicRoom menu = Menu<MenuMusicRoom>("MenuMusicRoom");
            menu.BG = Backdrop(menu);
            menu.Title = Heading(menu, "MusicRoom");
            menu.Items = menu.gameObject.Child("Items", true);
            GameObject item = Make.Prefab("MenuMusicRoomItem", true);
            // The template entry the menu copies for each track. Its Image is stored as ItemImg,
            // and its click runs the item's WaitToDoTask.
            MenuMusicRoomItem music = item.Add<MenuMusicRoomItem>(m => m.ItemImg = item.Add<Image>());
            item.Add<Button>().onClick.AddListener(music.WaitToDoTask);
            item.Add<MenuSoundPlay>();
            item.Add<MoveToPoint>();
            menu.MenuMusicRoomItem = item;
            menu.Description = menu.gameObject.Child("Description");
            menu.Description.Add<MoveToPoint2>();
            menu.TMP = menu.Description.Label("");
            GameObject visualizer = menu.gameObject.Child("AudioVisualizer");
            visualizer.Add<SetGroupAlpha>();
            GameObject[] Bars(string name)
            {
                // Sixteen bars per call, named name0 to name15. Columns and Maxs each get their
                // own set, so the visualizer holds 32 white bars.
                GameObject[] bars = new GameObject[16];
                for (int i = 0; i < bars.Length; i++)
                {
                    bars[i] = visualizer.Child(name + i);
                    bars[i].Picture("White");
                }
                return bars;
            }
            menu.AudioVisualizer = visualizer.Add<AudioVisualizer>(v =>
            {
                v.Columns = Bars("Column");
                v.Maxs = Bars("Max");
            });
            return menu;
        }

        static GameObject OptionMenu()
        {
            // Three rows in this order: language, BGM and SE volume. Each row is placed and
            // registered through the local Option function.
            MenuOptionMelretor menu = Menu<MenuOptionMelretor>("MenuOptionMelretor");
            GameObject Option(string name, string text)
            {
                // The list count is read before this row is added, so it equals the row's index.
                // The rows land at y 1.1, 0.55 and 0.0.
                float y = 1.1f - 0.55f * menu.MenuItemObjList.Count;
                GameObject item = menu.gameObject.Item(name, text).At(0, y);
                // The slide target equals the row's own position, so MoveToPoint keeps the row
                // where it was placed.
                item.GetComponent<MoveToPoint>().DestPoint = new Vector2(0, y);
                item.OnSelect(() => menu.SelectedItem = item);
                menu.MenuItemObjList.Add(item);
                return item;
            }
            // No text is passed; this row shows only the sprite that LocalizationImage picks for
            // the current language.
            GameObject language = Option("Menu_Language", null);
            language.Add<SpriteRenderer>();
            language.Add<LocalizationImage>(l =>
            {
                l.SpriteSCN = Make.Sprite("Language_SCN");
                l.SpriteEN = Make.Sprite("Language_EN");
                l.SpriteJP = Make.Sprite("Language_JP");
            });
            // Both volume rows get a ten-cell GridBar as their bar.
            Option("Menu_BGM", "BGM").Add<BGM_Bar>(b => b.bar = Bar(b.gameObject, 10));
            Option("Menu_SE", "SE").Add<SE_Bar>(b => b.bar = Bar(b.gameObject, 10));
            // Up and down within the rows only: left and right change the value.
            for (int i = 0; i < menu.MenuItemObjList.Count; i++)
                menu.MenuItemObjList[i].GetComponent<Button>().navigation = new Navigation
                {
                    mode = Navigation.Mode.Explicit,
                    selectOnUp = i > 0 ? menu.MenuItemObjList[i - 1].GetComponent<Button>() : null,
                    selectOnDown = i < menu.MenuItemObjList.Count - 1 ? menu.MenuItemObjList[i + 1].GetComponent<Button>() : null
                };
            // After the loop, language has no up neighbour and SE no down neighbour, so selection
            // stops at both ends instead of wrapping.
            return menu.gameObject;
        }

        /// <summary> A bar of cells that GridBar lights by value. </summary>
        static GridBar Bar(GameObject parent, int cells)
        {
            // Every cell is a child of the one "Bar" object. DeltaX is set to 0.1 beside them, and
            // the cells go into GridList in index order, Cell0 first.
            GameObject bar = parent.Child("Bar");
            return bar.Add<GridBar>(g =>
            {
                g.DeltaX = 0.1f;
                g.GridList = new System.Collections.Generic.List<GameObject>();
                for (int i = 0; i < cells; i++)
                {
                    GameObject cell = bar.Child("Cell" + i);
                    cell.Picture("White");
                    g.GridList.Add(cell);
                }
            });
        }
    }
}
