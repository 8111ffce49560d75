// The prefab files of the Unity project that the stages use, built in code once per run (after
// Engine.Reset, from Scenes.Register): ObjectManager's templates, the player planes, the bosses,
// the story boxes and the pause, game-over and save menus, each with the components and the field
// values the code reads from it.
using System.Collections.Generic;
using System.Reflection;
using Shooting;
using Shooting.Interface;
using Shooting.Menu;
using Shooting.Planes.BossStory;
using Shooting.Planes.Bullet;
using Shooting.Planes.CS;
using Shooting.Planes.Effect;
using Shooting.Planes.MyPlane;
using Shooting.Planes.Story;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static class Prefabs
    {
        // ObjectManager's templates (ObjectManager.cs:27-117).
        public static GameObject BaseObject, StraightLaser, BlendLaser, EndEffect, BackFire, EndEnemyParticle,
            EndBoss, EndBossSmall, EnergeCharge, Explosion, BackgoundFadeOut, InterfaceFadeIn, ScoreObject, Fragture,
            BossGenerater, FadeIn, FadeOut, SpellTitle, SpellAttackText, SCBText, MusicName, Story, ScoreSaverMenu;

        /// <summary> TouhouStage's pre-fight dialogue (Story1), which wakes the boss and hands control back. </summary>
        public static GameObject StoryTouhou00_01;

        /// <summary> The clear-bonus text, one kind per game (each stage gets the component its code asks for). </summary>
        public static GameObject ClearBonusTouhou, ClearBonusMelretor, ClearBonusPlain;

        /// <summary> Pause, game-over and game-set menus: the Touhou ones and the plain ones. </summary>
        public static GameObject PauseTouhou, GameOverTouhou, GameSetTouhou, Pause, GameOver, GameSet, PauseSTG;

        /// <summary> Replay-save list (MenuReplaySave) and the name entry it opens (MenuReplayName). </summary>
        public static GameObject ReplaySaveMenu, ReplayNameMenu;

        /// <summary> The plain pause menu's replay-save list (MenuReplaySaverMelretor). </summary>
        public static GameObject ReplaySaverMelretorMenu;

        /// <summary> The bosses: TouhouStage's mid and final boss, Stage's final boss. </summary>
        public static BaseBoss BossNeko01, BossNeko02, BossFrenio01;

        /// <summary> The player planes, by FullName ("Reimu", "AyaA", "Melretor"), for MyPlaneManager.MyPlaneList. </summary>
        public static List<BaseMyPlane> MyPlanes;

        public static void Build()
        {
            BaseObject = Make.Prefab("BaseObject");
            BaseObject.Add<SpriteRenderer>();
            StraightLaser = Make.Prefab("StraightLaser");
            StraightLaser.Add<SpriteRenderer>();
            StraightLaser.Add<BaseStraightLaser_CS>();
            BlendLaser = Make.Prefab("BlendLaser");
            BlendLaser.Add<SpriteRenderer>();
            BlendLaser.Add<BaseBendLaser_CS>(l =>
            {
                GameObject mesh = BlendLaser.Child("LaserMesh");
                mesh.Add<MeshFilter>();
                mesh.Add<MeshRenderer>(r => r.sharedMaterial = Mat("BendLaser"));
                l.laserMesh = mesh.Add<BendLaserMesh>();
            });
            EndEffect = Make.Prefab("EndEffect");
            EndEffect.Add<SpriteRenderer>();
            EndEffect.Add<EndBullet>();
            BackFire = Make.Prefab("BackFire");
            BackFire.Picture("BackFire");
            EndEnemyParticle = Make.Prefab("EndEnemyParticle");
            EndEnemyParticle.Add<ParticleSystem>();

            EndBoss = Make.Prefab("EndBoss");
            EndBoss.Add<SpriteRenderer>();
            EndBoss.Add<EndBoss>(e =>
            {
                e.Particle1 = EndBoss.Child("Particle1").Add<ParticleSystem>();
                e.Particle2 = EndBoss.Child("Particle2").Add<ParticleSystem>();
            });
            EndBossSmall = Make.Prefab("EndBossSmall");
            EndBossSmall.Add<SpriteRenderer>();
            EndBossSmall.Add<EndBossSmall>(e =>
            {
                e.Particle1 = EndBossSmall.Child("Particle1").Add<ParticleSystem>();
                e.Particle2 = EndBossSmall.Child("Particle2").Add<ParticleSystem>();
            });
            EnergeCharge = ExplosionPrefab("EnergeCharge");
            Explosion = ExplosionPrefab("Explosion");

            BackgoundFadeOut = Make.Prefab("BackgoundFadeOut");
            BackgoundFadeOut.Picture("Black");
            InterfaceFadeIn = Make.Prefab("InterfaceFadeIn");
            InterfaceFadeIn.Picture("Black");
            InterfaceFadeIn.Add<InterfaceFadeIn>();

            ScoreObject = Make.Prefab("ScoreObject");
            ScoreObject.Add<SpriteRenderer>();
            ItemScore score = ScoreObject.Add<ItemScore>();
            SpriteRenderer plus = ScoreObject.Child("Plus").At(-0.08f, 0).Picture("ScoreFont_Plus");
            List<SpriteRenderer> digits = new List<SpriteRenderer>();
            for (int i = 0; i < 10; i++)
                digits.Add(ScoreObject.Child("Num" + i).At(i * 0.06f, 0).Add<SpriteRenderer>());
            SetPrivate(score, "NumPlusSprite", plus);
            SetPrivate(score, "NumSpriteList", digits);

            ClearBonusTouhou = ClearBonusPrefab<ClearBonus_Touhou>("StageClearBonus");
            ClearBonusMelretor = ClearBonusPrefab<ClearBonus_Melretor>("StageClearBonus");
            ClearBonusPlain = ClearBonusPrefab<ClearBonus>("StageClearBonus");

            Fragture = Make.Prefab("Fragture");
            Fragture.Add<FragCtrl>();
            for (int i = 0; i < 4; i++)
            {
                GameObject piece = Fragture.Child("Piece" + i).At(i % 2 == 0 ? -0.96f : 0.96f, i < 2 ? 1.2f : -1.2f);
                piece.Add<MeshFilter>();
                piece.Add<MeshRenderer>(r => r.sharedMaterial = Mat("Fragment"));
                piece.Add<Rigidbody>();
                piece.Add<Force>();
            }

            BossGenerater = Make.Prefab("BossGenerater");
            BossGenerater.Add<BossGenerater>(b =>
            {
                GameObject particle = Make.Prefab("BossGenerateParticle");
                particle.Picture("BossGenerateParticle");
                b.Particle = particle;
                b.Light = BossGenerater.Child("Light");
                b.Light.Picture("BossGenerateLight");
                b.Light.SetActive(false);
            });
            FadeIn = TransitionPrefab("FadeIn");
            FadeOut = TransitionPrefab("FadeOut");

            SpellTitle = Make.Prefab("SpellTitle").At(0, 2.1f);
            SpellTitle.Add<SpellCardTitle>(t =>
            {
                t.SpellNameSprite = SpellTitle.Child("SpellName").Add<SpriteRenderer>();
                t.FailedText = SpellTitle.Child("Failed").At(0, -0.2f);
                t.FailedText.Picture("SpellFailed");
                t.ScoreText = SpellTitle.Child("Score").At(0, -0.2f);
                t.ScoreText.Child("BonusLabel").At(-1.2f, 0).Picture("SpellBonus");
                t.ScoreNum = Digits(t.ScoreText.Child("ScoreNum").At(-0.6f, 0), 9, true);
                t.RecordedNum = Digits(t.ScoreText.Child("RecordedNum").At(0.6f, 0), 3, true);
                t.HistoryNum = Digits(t.ScoreText.Child("HistoryNum").At(1.0f, 0), 3, true);
            });
            SpellAttackText = Make.Prefab("SpellAttackText");
            SpellAttackText.Add<SpellCardAttack>(a =>
            {
                a.Mat1 = SpellAttackText.Child("Line1").At(0, 0.6f).Add<SpriteRenderer>(r =>
                {
                    r.sprite = Make.Sprite("SpellAttack");
                    r.sharedMaterial = Mat("SpellAttack1");
                }).sharedMaterial;
                a.Mat2 = SpellAttackText.Child("Line2").At(0, -0.6f).Add<SpriteRenderer>(r =>
                {
                    r.sprite = Make.Sprite("SpellAttack");
                    r.sharedMaterial = Mat("SpellAttack2");
                }).sharedMaterial;
            });
            SCBText = Make.Prefab("SCBText").At(0, 1.2f);
            SCBText.Child("Label").At(0, 0.2f).Picture("SpellCardBonus");
            Digits(SCBText, 9, true);
            SCBText.Add<SpellCardBonusText>();
            SCBText.Add<WaitToDestroy>(w => w.DestTime = 120);
            MusicName = Make.Prefab("MusicName").At(1.2f, -2.2f);
            MusicName.Add<SpriteRenderer>();
            MusicName.Add<WaitToDestroy>(w => w.DestTime = 300);

            Story = StoryPrefab("Story");
            StoryTouhou00_01 = StoryPrefab("StoryTouhou00_01", typeof(StoryActionTouhou00_01));
            ReplayNameMenu = NameEntry<MenuReplayName>("MenuReplayName");
            ScoreSaverMenu = NameEntry<MenuScoreSaver>("MenuScoreSaver");
            ReplaySaveMenu = ReplaySave();
            ReplaySaverMelretorMenu = ReplaySaverMelretor();
            PauseTouhou = PauseMenu<MenuPause_Touhou>(MenuPause_Touhou.MenuMode.GamePause, "Pause");
            GameOverTouhou = PauseMenu<MenuPause_Touhou>(MenuPause_Touhou.MenuMode.GameOver, "GameOver");
            GameSetTouhou = PauseMenu<MenuPause_Touhou>(MenuPause_Touhou.MenuMode.GameSet, "GameSet");
            Pause = PauseMenu<MenuPause>(MenuPause.MenuMode.GamePause, "Pause");
            GameOver = PauseMenu<MenuPause>(MenuPause.MenuMode.GameOver, "GameOver");
            GameSet = PauseMenu<MenuPause>(MenuPause.MenuMode.GameSet, "GameSet");
            // STG's pause menu also lists the UserBarrage patterns (SelectBarrage leaves a paused stage).
            PauseSTG = PauseMenu<MenuPause>(MenuPause.MenuMode.GamePause, "Pause");
            Scenes.BarrageList(PauseSTG.Child("BarragMenu", true).At(0, -130));

            MyPlanes = new List<BaseMyPlane>
            {
                Plane<MyPlane_Reimu, SubPlane_Reimu>("Reimu", "", "ReimuBullet", "ReimuOption"),
                Plane<MyPlane_Aya, SubPlane_AyaB>("Aya", "A", "AyaBullet", "AyaOption"),
                Plane<MyPlane_Melretor, SubPlane_Melretor>("Melretor", "", "MelretorBullet", "MelretorOption"),
            };

            BossNeko01 = Boss<BossNeko01>("BossNeko01", "Neko");
            BossNeko02 = Boss<BossNeko02>("BossNeko02", "Neko");
            ((BossNeko02)BossNeko02).SpellBackground1 = SpellBackground("SpellBackgroundNeko1");
            ((BossNeko02)BossNeko02).Story2 = StoryPrefab("StoryTouhou00_02", typeof(StoryActionTouhou00_02));
            BossFrenio01 = Boss<BossFrenio01>("BossFrenio01", "BossFrenio-00");
            ((BossFrenio01)BossFrenio01).SpellBackground1 = SpellBackground("SpellBackgroundFrenio1");
        }

        /// <summary> Fills a scene's ObjectManager with the templates; the stage decides the clear bonus and the menus. </summary>
        public static void Fill(ObjectManager m, GameObject clearBonus, GameObject pause, GameObject gameOver, GameObject gameSet)
        {
            m.BaseObject = BaseObject;
            m.StraightLaser = StraightLaser;
            m.BlendLaser = BlendLaser;
            m.EndEffect = EndEffect;
            m.BackFire = BackFire;
            m.EndEnemyParticle = EndEnemyParticle;
            m.EndBoss = EndBoss;
            m.EndBossSmall = EndBossSmall;
            m.EnergeCharge = EnergeCharge;
            m.Explosion = Explosion;
            m.BackgoundFadeOut = BackgoundFadeOut;
            m.InterfaceFadeIn = InterfaceFadeIn;
            m.ScoreObject = ScoreObject;
            m.StageClearBonus = clearBonus;
            m.Story = Story;
            m.PauseMenu = pause;
            m.GameOverMenu = gameOver;
            m.GameSetMenu = gameSet;
            m.ScoreSaverMenu = ScoreSaverMenu;
            m.Fragture = Fragture;
            m.BossGenerater = BossGenerater;
            m.FadeIn = FadeIn;
            m.FadeOut = FadeOut;
            m.SpellTitle = SpellTitle;
            m.SpellAttackText = SpellAttackText;
            m.SCBText = SCBText;
            m.MusicName = MusicName;
        }

        /// <summary> The plane whose FullName is given, as MyPlaneManager.GenerateMyPlane would find it. </summary>
        public static BaseMyPlane MyPlane(MyPlaneFullName name)
        {
            return MyPlanes.Find(p => p.FullName == name.ToString());
        }

        static Material Mat(string name)
        {
            return new Material(Shader.Find(name)) { name = name };
        }

        static void SetPrivate(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary> A row of digit sprites (BaseTextImage) on g, 0.12 apart, with its digit sprites. </summary>
        public static BaseTextImage Digits(GameObject g, int count, bool hideLeadingZeros = false)
        {
            Sprite[] numbers = new Sprite[10];
            for (int i = 0; i < 10; i++)
                numbers[i] = Make.Sprite("ScoreFont_" + i);
            SpriteRenderer[] renderers = new SpriteRenderer[count];
            for (int i = 0; i < count; i++)
                renderers[i] = g.Child("Digit" + i).At(i * 0.12f, 0).Add<SpriteRenderer>();
            return g.Add<BaseTextImage>(t =>
            {
                t.NumSprite = numbers;
                t.SpriteRenderers = renderers;
                t.DeletLeadingZero = hideLeadingZeros;
                t.Commas = new SpriteRenderer[0];
            });
        }

        static GameObject ExplosionPrefab(string name)
        {
            GameObject g = Make.Prefab(name);
            g.Add<SpriteRenderer>();
            g.Add<EffectExplosion>(e =>
            {
                e.Particle1 = g.Child("Particle1").Add<ParticleSystem>();
                e.Particle2 = g.Child("Particle2").Add<ParticleSystem>();
            });
            return g;
        }

        static GameObject ClearBonusPrefab<T>(string name) where T : ClearBonus
        {
            GameObject g = Make.Prefab(name);
            g.Add<SpriteRenderer>();
            g.Child("Label").At(0, 0.3f).Picture("StageClear");
            Digits(g, 9, true);
            g.Add<T>();
            return g;
        }

        /// <summary> A wipe: TransitionCtrl on a sprite with its own material and the wipe masks (TexID up to 37). </summary>
        static GameObject TransitionPrefab(string name)
        {
            GameObject g = Make.Prefab(name);
            g.Add<SpriteRenderer>(r =>
            {
                r.sprite = Make.Sprite(name);
                r.sharedMaterial = Mat("Transition");
            });
            g.Add<TransitionCtrl>(t =>
            {
                t.TransitionTexList = new Texture[38];
                for (int i = 0; i < t.TransitionTexList.Length; i++)
                    t.TransitionTexList[i] = new Texture2D(16, 16) { name = "Transition" + i };
                t.DestroyFinally = name == "FadeIn";
            });
            return g;
        }

        /// <summary> A spell-card background: shattered by BackgroundDisposer when the card ends. </summary>
        static GameObject SpellBackground(string sprite)
        {
            GameObject g = Make.Prefab(sprite);
            g.Picture(sprite);
            g.Add<BackgroundDisposer>();
            return g;
        }

        /// <summary>
        /// The dialogue: BaseStory with its four portrait slots, the text box (StoryBoxPro), the
        /// background CG template and the shaking layer; actions (StoryAction*) as the scene's story needs.
        /// </summary>
        static GameObject StoryPrefab(string name, params System.Type[] actions)
        {
            GameObject g = Make.Prefab(name);
            g.Add<SpriteRenderer>();
            BaseStory story = g.Add<BaseStory>();
            GameObject vibrate = g.Child("VibrateModule");
            story.VibrateModule = vibrate;
            story.CharacterL = Portrait(vibrate, "CharacterL", -1.2f, -1.6f);
            story.CharacterL2 = Portrait(vibrate, "CharacterL2", -0.8f, -1.2f);
            story.CharacterR = Portrait(vibrate, "CharacterR", 1.2f, 1.6f);
            story.CharacterR2 = Portrait(vibrate, "CharacterR2", 0.8f, 1.2f);
            GameObject box = g.Child("StoryTextBox").At(0, -1.6f);
            box.Picture("StoryBox");
            box.Add<StoryBoxPro>(b =>
            {
                b.StoryText = box.Child("StoryText").At(-1.6f, 0).Add<TextMeshPro>();
                b.DialogCursor = box.Child("DialogCursor").At(1.7f, -0.3f);
                b.DialogCursor.Picture("DialogCursor");
                b.NameBox = box.Child("NameBox").At(-1.4f, 0.45f);
                b.NameBox.Picture("NameBox");
                b.NameText = b.NameBox.Child("NameText").Add<TextMeshPro>();
            });
            story.StoryTextBox = box;
            GameObject cg = Make.Prefab("StoryCG");
            SpriteRenderer cgRenderer = cg.Add<SpriteRenderer>();
            cg.Add<CGCtrl>(c => c.spriteRenderer = cgRenderer);
            story.CGOrigin = cg;
            story.SpeedLine = g.Child("SpeedLine").Add<ParticleSystem>();
            foreach (System.Type action in actions)
                g.AddComponent(action);
            return g;
        }

        static GameObject Portrait(GameObject parent, string name, float activeX, float deActiveX)
        {
            GameObject g = parent.Child(name).At(deActiveX, 0.4f);
            g.Add<SpriteRenderer>();
            g.Add<BaseCharacter>(c =>
            {
                c.ActiveX = activeX;
                c.DeActiveX = deActiveX;
            });
            return g;
        }

        /// <summary> A menu root (a RectTransform with its Canvas) with an empty item list and a title that slides in. </summary>
        static T MenuRoot<T>(string name, string title) where T : BaseMenu
        {
            GameObject root = Make.Prefab(name, true);
            return root.Add<T>(m =>
            {
                m.MenuCanvas = root.Add<Canvas>();
                m.MenuItemObjList = new List<GameObject>();
                if (title != null)
                {
                    m.MenuTitle = root.Child("Title", true).At(0, 1.5f);
                    m.MenuTitle.Picture(title);
                    m.MenuTitle.Add<MoveToPoint2>();
                }
            });
        }

        /// <summary>
        /// The pause, game-over and game-set menu: item 0 resumes (Continue, or TryAgain after a
        /// game over), item 1 saves the replay (the menus drop or disable index 1 for that), then
        /// Retry and ReturnToMainMenu.
        /// </summary>
        static GameObject PauseMenu<T>(System.Enum mode, string title) where T : BaseMenu
        {
            T menu = MenuRoot<T>("Menu" + title, title);
            GameObject g = menu.gameObject;
            MenuPause_Touhou touhou = menu as MenuPause_Touhou;
            MenuPause plain = menu as MenuPause;
            // Both kinds hold the same items: the first by mode, Save Replay, Retry (not after the
            // game is set) and Return to Title.
            void Items(int first, UnityAction cont, UnityAction tryAgain, UnityAction retry, UnityAction save, UnityAction back)
            {
                if (first == 0)
                    menu.MenuItemObjList.Add(g.Item("Continue", "Continue", cont));
                else if (first == 1)
                    menu.MenuItemObjList.Add(g.Item("TryAgain", "Try Again", tryAgain));
                else
                    menu.MenuItemObjList.Add(g.Item("Retry", "Retry", retry));
                menu.MenuItemObjList.Add(g.Item("SaveReplay", "Save Replay", save));
                if (first != 2)
                    menu.MenuItemObjList.Add(g.Item("Retry", "Retry", retry));
                menu.MenuItemObjList.Add(g.Item("ReturnToMainMenu", "Return to Title", back));
            }
            if (touhou != null)
            {
                touhou.Mode = (MenuPause_Touhou.MenuMode)mode;
                touhou.ReplayMenu = ReplaySaveMenu;
                Items(touhou.Mode == MenuPause_Touhou.MenuMode.GamePause ? 0 : touhou.Mode == MenuPause_Touhou.MenuMode.GameOver ? 1 : 2,
                    touhou.Continue, touhou.TryAgain, touhou.Retry, touhou.SaveReplay, touhou.ReturnToMainMenu);
            }
            else
            {
                plain.Mode = (MenuPause.MenuMode)mode;
                plain.ReplayMenu = ReplaySaverMelretorMenu;
                Items(plain.Mode == MenuPause.MenuMode.GamePause ? 0 : plain.Mode == MenuPause.MenuMode.GameOver ? 1 : 2,
                    plain.Continue, plain.TryAgain, plain.Retry, plain.SaveReplay, plain.ReturnToMainMenu);
            }
            return g;
        }

        /// <summary> The 25 replay slots: a container that scrolls, a slot template the menu copies. </summary>
        static GameObject ReplaySave()
        {
            MenuReplaySave menu = MenuRoot<MenuReplaySave>("MenuReplaySave", "SaveReplay");
            menu.MenuContainer = menu.gameObject.Child("MenuContainer", true);
            menu.MenuContainer.Add<MoveToPoint>();
            menu.BaseButton = SlotButton("ReplaySlot");
            menu.ReplayNameMenu = ReplayNameMenu;
            return menu.gameObject;
        }

        /// <summary>
        /// The 25 replay slots of the plain pause menu: the menu lays the rows out itself, under its
        /// canvas, without scrolling.
        /// </summary>
        static GameObject ReplaySaverMelretor()
        {
            MenuReplaySaverMelretor menu = MenuRoot<MenuReplaySaverMelretor>("MenuReplaySaverMelretor", "SaveReplay");
            GameObject slot = Make.Prefab("ReplayRow", true);
            BaseMenuItemTMP item = slot.Add<BaseMenuItemTMP>(i => i.ButtonText = slot.Label(""));
            slot.Add<Button>().onClick.AddListener(item.WaitToDoTask);
            slot.Add<MenuSoundPlay>();
            slot.Add<MoveToPoint>();
            menu.BaseButton = slot;
            menu.ReplayNameMenu = ReplayNameMenu;
            return menu.gameObject;
        }

        /// <summary> A list slot: Submit runs the Task the menu gives it; selecting it scrolls the list. </summary>
        public static GameObject SlotButton(string name)
        {
            GameObject slot = Make.Prefab(name, true);
            BaseMenuItemTMP item = slot.Add<BaseMenuItemTMP>(i => i.ButtonText = slot.Label(""));
            slot.Add<Button>().onClick.AddListener(item.WaitToDoTask);
            slot.Add<MenuSoundPlay>();
            slot.Add<MoveToPoint>();
            ScrollCtrl scroll = slot.Add<ScrollCtrl>();
            slot.OnSelect(scroll.Scroll);
            return slot;
        }

        /// <summary> The name entry of a save (MenuReplayName, MenuScoreSaver): the name text it edits. </summary>
        static GameObject NameEntry<T>(string name) where T : MenuReplayName
        {
            T menu = MenuRoot<T>(name, null);
            menu.TextString = menu.gameObject.Label("");
            return menu.gameObject;
        }

        /// <summary>
        /// A player plane: the plane script with its name (FullName is read before Init sets it),
        /// the shot and bomb templates, four options as children, the sprite animation and the
        /// focus marker.
        /// </summary>
        static BaseMyPlane Plane<TPlane, TSub>(string name, string weapon, string bullet, string option)
            where TPlane : BaseMyPlane where TSub : BaseSubPlane
        {
            GameObject g = Make.Prefab(name + weapon).At(0, -1.9f);
            g.Add<SpriteRenderer>();
            TPlane plane = g.Add<TPlane>(p =>
            {
                p.Name = name;
                p.WeaponType = weapon;
            });
            GameObject shot = Make.Prefab(bullet);
            shot.Picture(bullet);
            shot.Add<BaseMyBullet>();
            plane.MyBul = shot;
            GameObject seal = Make.Prefab("FantasySeal");
            seal.Picture("FantasySeal");
            GameObject ball = Make.Prefab("FantasyBall");
            ball.Picture("FantasyBall");
            ball.Add<FantasyBall>();
            seal.Add<FantasySeal>(s => s.OriginalFantasyBall = ball);
            plane.MySpell = seal;
            for (int i = 0; i < 4; i++)
            {
                GameObject sub = g.Child(option + i);
                sub.Picture(option);
                plane.SubPlaneList.Add(sub.Add<TSub>());
            }
            g.Add<MyPlaneTexCtrl>(t =>
            {
                t.Name = name;
                t.MyPlane = plane;
            });
            // The focus marker moves with the plane (MotionLinked: its game position follows its transform).
            // Hidden (alpha 0) until focus mode shows it.
            SpriteRenderer center = g.Child("Center").Picture("MyPlaneCenter");
            center.color = new Color(1, 1, 1, 0);
            center.gameObject.Add<MyPlaneCenter>(c => c.MotionLinked = true);
            return plane;
        }

        /// <summary>
        /// A boss: its script on a sprite, the colour controller the Neko bosses read, the magic
        /// circle (MagicCircle, with the transform field it turns), the aura (BackFire, hidden until a
        /// phase shows it) and the spell background its cards put behind the field.
        /// </summary>
        static BaseBoss Boss<T>(string name, string sprite) where T : BaseBoss
        {
            GameObject g = Make.Prefab(name);
            g.Picture(sprite);
            T boss = g.Add<T>();
            if (boss is BossNeko)
                g.Add<ColorManagerAnima2d>();
            GameObject circle = g.Child("MagicCircle");
            SpriteRenderer circleRenderer = circle.Picture("MagicCircle");
            circle.Add<Shooting.MagicCircle>(c =>
            {
                c.transform = circle.transform;
                c.spriteRenderer = circleRenderer;
            });
            boss.MagicCircle = circle;
            GameObject fire = g.Child("BackFire");
            fire.Picture("BackFire");
            fire.SetActive(false);
            boss.BackFire = fire;
            boss.SpellBackground = SpellBackground("SpellBackground" + name);
            return boss;
        }
    }
}
