// The play scenes: "TouhouStage", "STG" and "MelretorStage01", each with what its scripts find, in
// the order their Awakes need: ObjectManager first (its Awake sets Instance), InputCapture before
// the stage (both poll in FixedUpdate, keys first), the cameras, an EventSystem for the pause
// menus, the backgrounds, the player plane tagged "MyPlane" where the stage looks for it, the stage
// script with its fields (its Awake makes the stage data), then the object named "Interface" with
// the HUD, whose scripts read that data from their Awake on.
using System.Reflection;
using Shooting;
using Shooting.Interface;
using Shooting.Menu;
using Shooting.Planes.MyPlane;
using Shooting.Planes.Story;
using TMPro;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void TouhouStage()
        {
            Make.Root("ObjectManager").Add<ObjectManager>(m =>
                Prefabs.Fill(m, Prefabs.ClearBonusTouhou, Prefabs.PauseTouhou, Prefabs.GameOverTouhou, Prefabs.GameSetTouhou));
            PlayCommon();
            Background3D();
            // A copy is active at once, so the stage's Awake finds it by its tag.
            GameObject plane = UnityEngine.Object.Instantiate(Prefabs.MyPlane(MyPlaneFullName.Reimu).gameObject);
            plane.name = "MyPlane";
            plane.tag = "MyPlane";
            GameObject stage = Make.Root("TouhouStage");
            GameObject title = stage.Child("StageTitle").At(0, 0.5f);
            title.Add<SpriteRenderer>(r =>
            {
                r.sprite = Make.Sprite("StageTitle");
                r.sharedMaterial = new Material(Shader.Find("StageTitle"));
            });
            title.Add<StageTitle>();
            title.SetActive(false);
            GameObject destroyer = stage.Child("BackgroundDestroyer");
            destroyer.SetActive(false);
            stage.Add<TouhouStage>(s =>
            {
                s.Anim = stage.Add<Animator>();
                s.StageTitle = title;
                s.BackgroundDestroyer = destroyer;
                s.Story1 = Prefabs.StoryTouhou00_01;
                SetStage(s, "MidBoss", Prefabs.BossNeko01);
                SetStage(s, "FinalBoss", Prefabs.BossNeko02);
            });
            Hud(false);
        }

        /// <summary> The barrage test stage (Stage itself): stage 05's road and BossFrenio01. </summary>
        static void STG()
        {
            Make.Root("ObjectManager").Add<ObjectManager>(m =>
                Prefabs.Fill(m, Prefabs.ClearBonusPlain, Prefabs.PauseSTG, Prefabs.GameOver, Prefabs.GameSet));
            PlayCommon();
            Background3D();
            Make.Root("STG").Add<Stage>(s => SetStage(s, "FinalBoss", Prefabs.BossFrenio01));
            Hud(false);
        }

        /// <summary> Melretor's first stage: the plane is the one the stage select put in PresentStageData. </summary>
        static void MelretorStage01()
        {
            Make.Root("ObjectManager").Add<ObjectManager>(m =>
                Prefabs.Fill(m, Prefabs.ClearBonusMelretor, Prefabs.Pause, Prefabs.GameOver, Prefabs.GameSet));
            PlayCommon();
            Make.Root("MelretorStage01").Add<Shooting.MelretorStage01>();
            Hud(true);
        }

        /// <summary> Keys, cameras and the EventSystem every play scene holds. </summary>
        static void PlayCommon()
        {
            Make.Root("InputCapture").Add<InputCapture>();
            Make.Root("CameraGame").Add<Camera>().gameObject.Add<GameCam>();
            Make.Root("CameraInterface").Add<Camera>();
            Events();
        }

        static void SetStage(Stage stage, string field, object value)
        {
            typeof(Stage).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(stage, value);
        }

        /// <summary>
        /// The object named "Interface" (stories, wipes and menus put themselves under it) with the
        /// side panel: score, hi-score, power, graze, point value, lives and bombs, the boss's HP bar,
        /// phases, marker and clock, and the replay speed; the Melretor panel has its gauges and face.
        /// The panel's rows start at x 2.0, so that ten digits (0.12 apart) end inside the 640-pixel window.
        /// </summary>
        static void Hud(bool melretor)
        {
            GameObject ui = Make.Root("Interface");
            GameObject panel = ui.Child("Panel").At(3.2f, 0);
            panel.Picture("InterfacePanel");
            panel.Add<InterfaceController>();

            GameObject hi = ui.Child("HiScore").At(2.0f, 2.1f);
            hi.Child("Label").At(-0.5f, 0).Picture("HiScoreLabel");
            hi.Add<HiScoreText>(t => t.TextGroup = Prefabs.Digits(hi, 10));
            GameObject score = ui.Child("Score").At(2.0f, 1.8f);
            score.Child("Label").At(-0.5f, 0).Picture("ScoreLabel");
            score.Add<ScoreText>(t => t.TextGroup = Prefabs.Digits(score, 10));
            ui.Add<MyPlaneLifeLine>(l => Icons(ui.Child("Lives").At(2.0f, 1.4f), "LifeIcon", l.LifeIconList));
            ui.Add<MyPlaneSpellLine>(l => Icons(ui.Child("Bombs").At(2.0f, 1.15f), "SpellIcon", l.SpellIconList));
            GameObject power = ui.Child("Power").At(2.0f, 0.8f);
            power.Child("Label").At(-0.5f, 0).Picture("PowerLabel");
            Prefabs.Digits(power, 3);
            power.Add<PowerNum>();
            GameObject graze = ui.Child("Graze").At(2.0f, 0.55f);
            graze.Add<TextMeshPro>();
            graze.Add<GrazeNum>();
            GameObject value = ui.Child("Value").At(2.0f, 0.3f);
            value.Add<TextMeshPro>();
            value.Add<ValueNum>();
            GameObject speed = ui.Child("ReplaySpeed").At(2.4f, -2.2f);
            speed.Add<TextMeshPro>();
            speed.Add<ReplaySpeedText>();

            GameObject hp = ui.Child("BossHP").At(-1.8f, 2.35f);
            hp.Add<HPBar_VisibleCtrl>();
            hp.Child("Line").Picture("BossHPLine").gameObject.Add<BossHPLine_H>();
            GameObject phases = ui.Child("BossLife").At(-1.85f, 2.2f);
            phases.Add<MoveToPointGame>(m => m.DestPoint = new Vector2(-1.85f, 2.2f));
            phases.Add<BossLifeLine>(l => Icons(phases, "BossLifeIcon", l.LifeIconList));
            ui.Child("BossMark").At(0, -2.45f).Picture("BossMark").gameObject.Add<BossMark>();
            GameObject clock = ui.Child("SpellClock", true).At(1.6f, 2.2f);
            clock.Add<TextMeshPro>();
            clock.Add<MoveToPoint>(m => m.DestPoint = new Vector2(1.6f, 2.2f));
            clock.Add<SpellClockTMP>();

            if (melretor)
            {
                GameObject level = ui.Child("Level").At(2.4f, 0.05f);
                level.Add<LevelText>(t => t.TextGroup = Prefabs.Digits(level, 2, true));
                ui.Child("EN").At(2.4f, -0.2f).Picture("ENLine").gameObject.Add<BaseLine>().gameObject.Add<ENLine>();
                ui.Child("Exp").At(2.4f, -0.35f).Picture("ExpLine").gameObject.Add<BaseLine>().gameObject.Add<ExpLine>();
                GameObject face = ui.Child("QMelretorFace").At(2.8f, -1.2f);
                SpriteRenderer faceRenderer = face.Picture("QMelretor_Normal");
                face.Add<QMelretorFace>(f =>
                {
                    f.FaceNormal = Make.Sprite("QMelretor_Normal");
                    f.FaceHappy = Make.Sprite("QMelretor_Happy");
                    f.FaceMoreHappy = Make.Sprite("QMelretor_MoreHappy");
                    f.FaceAngry = Make.Sprite("QMelretor_Angry");
                    f.FaceLoss = Make.Sprite("QMelretor_Loss");
                    f.spriteRenderer = faceRenderer;
                    f.transform = face.transform;
                });
            }
        }

        /// <summary> Eight icons in a row, which the life, bomb and boss-phase lines switch on and off. </summary>
        static void Icons(GameObject row, string sprite, System.Collections.Generic.List<SpriteRenderer> list)
        {
            for (int i = 0; i < 8; i++)
                list.Add(row.Child(sprite + i).At(i * 0.15f, 0).Picture(sprite));
        }

        /// <summary>
        /// The background holder the spell cards switch (Enabled3D) and the shatter effect reads
        /// (RenderTargetPlane2D's texture, a render target), with the "Background2D" layer.
        /// </summary>
        static void Background3D()
        {
            GameObject g = Make.Root("Background3D_Manager");
            g.Add<Background3D_Manager>(b =>
            {
                b.Background3D = g.Child("Background3D");
                b.RenderTargetPlane3D = g.Child("RenderTargetPlane3D");
                b.RenderTargetPlane3D.Add<MeshRenderer>(r => r.sharedMaterial = new Material(Shader.Find("Background3D")) { mainTexture = new RenderTexture(384, 480, 24) });
                b.RenderTargetPlane2D = g.Child("RenderTargetPlane2D");
                b.RenderTargetPlane2D.Add<MeshRenderer>(r => r.sharedMaterial = new Material(Shader.Find("Background2D")) { mainTexture = new RenderTexture(384, 480, 24) });
            });
            Make.Root("Background2D");
        }
    }
}
