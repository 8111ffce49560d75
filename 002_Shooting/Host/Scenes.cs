// The scenes of the Unity project, built in code: one builder per scene name the game loads.
// Each makes only the objects that the scene's scripts need, with the field values and the Button
// wiring that the scene files would hold.
using System;
using Shooting;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Host
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Add("Splash", Splash);
            Add("Title", Title);
            Add("MenuMainTouhou", MenuMainTouhou);
            Prefabs.Build();
            Add("TouhouStage", TouhouStage);
            Add("STG", STG);
            Add("MelretorStage01", MelretorStage01, true);
            Add("MemuTitle", MemuTitle, true);
            Add("MelretorMenuMain", MelretorMenuMain, true);
            Add("Story01", Story01, true);
            Add("Story02", Story02, true);
            Add("Story03", Story03, true);
            Add("MelretorStageSelectA", MelretorStageSelectA, true);
            Add("MenuMain", MenuMain);
            Add("CG", CG);
            Add("CantSaveRep", CantSaveRep);
            Add("StaffRoll", StaffRoll);
        }

        /// <summary> Registers a scene; each holds its ScreenShot object, those of the Melretor demo also their MelretorData. </summary>
        static void Add(string name, Action build, bool melretor = false)
        {
            SceneManager.Register(name, () =>
            {
                Persistent();
                Make.Root("ScreenShot").Add<ScreenShot>();
                if (melretor && Shooting.Data.MelretorData.Instance == null)
                    Make.Root("MelretorData").Add<Shooting.Data.MelretorData>(d => d.LifeCount = 2);
                build();
                Make.Finish();
            });
        }

        /// <summary>
        /// The singletons that the first scene of each game holds and keeps (DontDestroyOnLoad);
        /// made once, whichever scene comes first.
        /// </summary>
        static void Persistent()
        {
            if (BGMPlayer.Instance != null)
                return;
            GameObject bgm = Make.Root("BGMPlayer");
            bgm.Add<BGMPlayer>(p => p.ado = bgm.Add<AudioSource>());
            Make.Root("SoundManager").Add<SoundManager>();
            Make.Root("SpriteManager").Add<SpriteManager>();
            Make.Root("MyPlaneManager").Add<MyPlaneManager>(m => m.MyPlaneList = Prefabs.MyPlanes);
            Make.Root("SteamManager").Add<SteamManager>();
            Make.Root("SteamStatsAndAchievements").Add<SteamStatsAndAchievements>();
        }

        /// <summary> The EventSystem every menu scene holds; it drives the selection and Submit. </summary>
        static EventSystem Events()
        {
            return Make.Root("EventSystem").Add<EventSystem>();
        }

        static void Splash()
        {
            Make.Root("Splash").Add<Shooting.Splash>(s => s.gameObject.Picture("Splash"));
        }

        /// <summary>
        /// The title card between the splash and the main menu: Submit (or the changer's wait)
        /// loads the main menu.
        /// </summary>
        static void Title()
        {
            EventSystem events = Events();
            GameObject title = Make.Root("Title", true);
            title.Picture("Title");
            SceneChanger changer = title.Add<SceneChanger>(c => c.NextScene = "MenuMainTouhou");
            events.firstSelectedGameObject = title.Item("PressStart", "Press Z", changer.ChangeScene);
        }
    }
}
