using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Host;
using Shooting;
using Shooting.Menu;
using Shooting.Planes.Effect;
using Shooting.Planes.MyPlane;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Jobs
{
    /// <summary> The Touhou stage (J3) and its pause, game-over and continue menus (J4). </summary>
    public class TouhouStageTests
    {
        /// <summary> The digits of the side panel's row at screen height y. </summary>
        static string Row(int y)
        {
            return string.Concat(View.Sprites().Where(s => s.StartsWith("ScoreFont_") && s.EndsWith(", " + y + ")"))
                .Select(s => s.Substring(10, 1)));
        }

        static int Count(string sprite)
        {
            return View.Sprites().Count(s => s.StartsWith(sprite + " "));
        }

        static StageDataPackage Data
        {
            get { return GlobalDataPackage.PresentStageData; }
        }

        static bool TouchedCat()
        {
            bool touched;
            Steamworks.SteamUserStats.GetAchievement(THF_Achi.THF_TouchCat.ToString(), out touched);
            return touched;
        }

        [Fact]
        public void ThePlaneMovesShootsAndBombsAndTheWavesEnemiesAndItemsShowOnThePanel()
        {
            List<string> seen = Game.Play(() =>
            {
                Run run = new Run("TouhouStage");
                run.Keys.Hold(1, 900, KeyCode.Z).Hold(200, 230, KeyCode.LeftArrow).Hold(300, 301, KeyCode.X);
                run.Frames(290);
                List<string> s = new List<string> { Data.MyPlane.Spell + " " + Count("SpellIcon") + " " + Data.MyPlane.Life + " " + Count("LifeIcon") };
                run.Frames(20);
                s.Add(Data.MyPlane.Spell + " " + Count("SpellIcon") + " " + Data.SpellList.Count);
                run.Frames(590);
                s.Add(Data.MyPlane.GamePosition.x.ToString());
                s.Add(Data.MyPlane.Score + " " + Row(-180));
                s.Add(Data.MyPlane.Power + " " + Row(-80));
                s.Add(string.Join(",", Object.FindObjectsOfType<MyBulletGuide>().Select(b => b.Damage).Distinct()));
                return s;
            });
            string[] panel = seen[0].Split(' ');
            Assert.Equal("3 3", panel[0] + " " + panel[1]);
            Assert.Equal(panel[2], panel[3]);
            Assert.Equal("2 2 9", seen[1]);
            Assert.True(float.Parse(seen[2]) < -60, seen[2]);
            string[] score = seen[3].Split(' ');
            Assert.True(long.Parse(score[0]) > 1000, seen[3]);
            Assert.Equal(score[0].PadLeft(10, '0'), score[1]);
            string[] power = seen[4].Split(' ');
            Assert.True(int.Parse(power[0]) > 100, seen[4]);
            Assert.Equal(power[0].PadLeft(3, '0'), power[1]);
            // The options' guided shots hit for 4.
            Assert.Equal("4", seen[5]);
        }

        /// <summary>
        /// The mid-boss at tick 5300 flies into the plane, held on its way: the cat's achievement.
        /// Once it is beaten and gone, route B's waves come. The play saved as a replay and played
        /// back on a fresh start (the same start tick) touches the cat again, with no achievement.
        /// </summary>
        [Fact]
        public void TheMidBossGoneTheStageTakesRouteB()
        {
            string dir = Game.NewDir();
            List<string> seen = Game.Play(dir, () =>
            {
                GlobalDataPackage.TestStartTime = 5250;
                Run run = new Run("TouhouStage", null, new KeyPlan().Hold(1, 69, KeyCode.UpArrow));
                run.Until(() => Data.Boss != null, 400);
                List<string> s = new List<string> { Data.TimeMain + " " + Data.Boss.GetType().Name };
                run.Frames(100);
                s.Add(TouchedCat().ToString());
                Data.Boss.OnSpell = true;
                Data.Boss.HealthPoint = 0;
                run.Frames(3);
                s.Add(Data.Boss.Life + " " + Data.EnemyPlaneList.Count);
                run.Until(() => Data.Boss == null, 400);
                run.Frames(150);
                s.Add(string.Join(",", View.Sprites().Where(x => x.StartsWith("EnemyGhost")).Take(1).Select(x => x.Split(' ')[0])));
                run.SaveReplay();
                return s;
            });
            string replay = Game.Play(dir, () =>
            {
                GlobalDataPackage.TestStartTime = 5250;
                Run run = new Run("MenuMainTouhou");
                run.Until(() => Play.Selected() == "Start", 400);
                // Replay, slot 01.
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                run.Press(KeyCode.Z, 10);
                run.Until(() => Data.TimeMain == 5340, 400);
                return Data.OnReplay + " " + Data.Boss.HitCheck(Data.MyPlane) + " " + TouchedCat();
            });
            Assert.Equal("5300 BossNeko01", seen[0]);
            Assert.Equal("True", seen[1]);
            Assert.Equal("-1 0", seen[2]);
            Assert.StartsWith("EnemyGhost", seen[3]);
            Assert.Equal("True True False", replay);
        }

        /// <summary>
        /// From just before the final boss (TestStartTime): its dialogue, which Skip runs; the first
        /// non-spell part, which the shots wear down; the spell card with its title, clock and HP bar,
        /// captured for its bonus; the next card, failed by a bomb, gives none. Each card's background
        /// shatters into pieces that its blast pushes.
        /// </summary>
        [Fact]
        public void TheFinalBossTalksThenItsSpellCardsGiveTheCaptureBonusOnlyWithoutMissOrBomb()
        {
            List<string> seen = Game.Play(() =>
            {
                GlobalDataPackage.TestStartTime = 12000;
                // The fight begins under a culture whose decimal separator is a comma.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Run run = new Run("TouhouStage");
                run.Until(() => Data.Story != null, 400);
                run.Frames(30);
                List<string> s = new List<string> { Play.Screen() };
                run.Keys.Hold(run.Frame + 1, run.Frame + 100, KeyCode.LeftControl);
                run.Until(() => Data.Story == null, 400);
                BaseBoss boss = Data.Boss;
                s.Add(boss.Life + " " + boss.OnSpell + " " + boss.Enabled + " " + GameObject.Find("SpellClock").GetComponent<TMPro.TextMeshPro>().text);
                Thread.CurrentThread.CurrentCulture = culture;
                run.Keys.Hold(run.Frame + 1, run.Frame + 3000, KeyCode.Z);
                run.Frames(200);
                Transform bar = GameObject.Find("Line").transform;
                s.Add(boss.HealthPoint + " " + bar.localScale.x + " " + bar.parent.localEulerAngles.x);
                // The shots take it under SpellcardHP: the card starts 80 ticks later, its title and
                // numbers show 120 ticks after that.
                boss.HealthPoint = boss.SpellcardHP - 1;
                run.Frames(230);
                s.Add(boss.OnSpell + " " + string.Join(",", View.Texts().Take(1)) + " " + Count("SC02") + Count("SpellBonus") + Count("SpellFailed"));
                long score = Data.MyPlane.Score;
                boss.HealthPoint = 0;
                run.Frames(3);
                s.Add(boss.Life + " " + boss.OnSpell + " " + Count("SpellCardBonus") + " " + (Data.MyPlane.Score - score > 10000000));
                s.Add(Object.FindObjectsOfType<Force>().Length + " " + Object.FindObjectsOfType<Force>().Count(f => f.piece.velocity == Vector3.zero));
                boss.HealthPoint = boss.SpellcardHP - 1;
                run.Frames(230);
                run.Press(KeyCode.X, 130);
                s.Add(Count("SpellFailed").ToString());
                score = Data.MyPlane.Score;
                boss.HealthPoint = 0;
                run.Frames(3);
                s.Add(boss.Life + " " + Count("SpellCardBonus") + " " + (Data.MyPlane.Score - score < 10000000) + " " + Object.FindObjectsOfType<Force>().Count(f => f.piece.velocity == Vector3.zero));
                return s;
            });
            Assert.Contains("This wind smells of cats.", seen[0].Split('|'));
            Assert.Contains("Reimu", seen[0].Split('|'));
            Assert.Matches(@"^9 False True \d+<size=-1.5>\.\d\d$", seen[1]);
            string[] hp = seen[2].Split(' ');
            Assert.True(float.Parse(hp[0]) < 10000, seen[2]);
            Assert.Equal(float.Parse(hp[0]) / 10000, float.Parse(hp[1]), 3);
            Assert.True(float.Parse(hp[2]) < 0.1f, seen[2]);
            Assert.Matches(@"^True \d+<size=-1.5>.\d\d 110$", seen[3]);
            Assert.Equal("8 False 1 True", seen[4]);
            Assert.Equal("4 0", seen[5]);
            Assert.Equal("1", seen[6]);
            Assert.Equal("7 0 True 0", seen[7]);
        }

        /// <summary> Pause: the play stops; Continue goes on, Retry starts the stage anew with one plane, Return to Title leaves it and its plane. </summary>
        [Fact]
        public void PauseStopsThePlayAndItsMenuContinuesRetriesOrReturnsToTheMainMenu()
        {
            List<string> seen = Game.Play(() =>
            {
                Run run = new Run("TouhouStage");
                run.Keys.Hold(1, 300, KeyCode.Z);
                run.Frames(300);
                run.Press(KeyCode.Escape, 30);
                List<string> s = new List<string> { Data.TimeMain + " " + string.Join(",", View.Texts()) + " " + Play.Selected() };
                run.Frames(30);
                s.Add(Data.TimeMain.ToString());
                run.Press(KeyCode.Z, 30);
                s.Add(Data.TimeMain + " " + Play.Has<MenuPause_Touhou>());
                run.Press(KeyCode.Escape, 30);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 60);
                s.Add(SceneManager.GetActiveScene().name + " " + Data.TimeMain + " " + Data.MyPlane.Score + " " + Play.Has<MenuPause_Touhou>() + " " + Object.FindObjectsOfType<BaseMyPlane>().Length);
                run.Press(KeyCode.Escape, 30);
                run.Press(KeyCode.UpArrow);
                run.Press(KeyCode.Z, 60);
                s.Add(SceneManager.GetActiveScene().name + " " + Object.FindObjectsOfType<BaseMyPlane>().Length);
                return s;
            });
            Assert.Equal("300 Continue,Save Replay,Retry,0,10,000,Return to Title Continue", seen[0]);
            Assert.Equal("300", seen[1]);
            Assert.Equal("312 False", seen[2]);
            Assert.Equal("TouhouStage 41 0 False 1", seen[3]);
            Assert.Equal("MenuMainTouhou 0", seen[4]);
        }

        /// <summary>
        /// The last life lost opens the continue menu; Try Again gives the lives back and counts a
        /// continue, after which the replay can no longer be saved and the clear leads to CantSaveRep.
        /// </summary>
        [Fact]
        public void LosingTheLastLifeOpensTheContinueMenuAndAContinuedClearEndsInCantSaveRep()
        {
            List<string> seen = Game.Play(() =>
            {
                // The start-time slider, one row below Exit, moved ten steps to tick 12000; then Start.
                Run run = new Run("MenuMainTouhou");
                run.Until(() => Play.Selected() == "Start", 400);
                foreach (KeyCode key in Enumerable.Repeat(KeyCode.DownArrow, 7).Concat(Enumerable.Repeat(KeyCode.RightArrow, 10)).Concat(Enumerable.Repeat(KeyCode.UpArrow, 7)))
                    run.Press(key);
                run.Press(KeyCode.Z);
                run.Until(() => SceneManager.GetActiveScene().name == "TouhouStage", 400);
                run.Until(() => Data.Story != null, 400);
                // Skip runs a dialogue once it is held after the dialogue has begun.
                run.Keys.Hold(run.Frame + 5, run.Frame + 100, KeyCode.LeftControl);
                run.Until(() => Data.Story == null && Data.MyPlane.Time > Data.MyPlane.UnmatchedTime, 600);
                // The last life, and the plane runs into the boss.
                Data.MyPlane.Life = 0;
                Data.MyPlane.GamePosition = Data.Boss.GamePosition;
                run.Until(() => Play.Has<MenuPause_Touhou>(), 100);
                run.Frames(30);
                List<string> s = new List<string> { Data.MyPlane.Life + " " + Play.Selected() + " " + string.Join(",", View.Texts().Take(2)) + " " + TouchedCat() };
                run.Press(KeyCode.Z, 40);
                s.Add(Data.MyPlane.Life + " " + Data.MyPlane.Score + " " + Data.ContinueTimes + " " + Play.Has<MenuPause_Touhou>());
                run.Press(KeyCode.Escape, 30);
                run.Press(KeyCode.DownArrow);
                s.Add(Play.Selected());
                run.Press(KeyCode.UpArrow);
                run.Press(KeyCode.Z, 40);
                // The boss's last spell is broken; Skip runs its closing dialogue.
                BaseBoss boss = Data.Boss;
                boss.Life = 1;
                boss.OnSpell = true;
                boss.HealthPoint = 0;
                run.Until(() => Data.Story != null, 400);
                long bonus = 25000000 + Data.MyPlane.Life * 20000000L + Data.MyPlane.Spell * 5000000L + Data.MyPlane.HighItemScore * 100L;
                run.Keys.Hold(run.Frame + 2, run.Frame + 400, KeyCode.LeftControl);
                run.Until(() => Play.Has<ClearBonus_Touhou>(), 400);
                s.Add((Object.FindObjectsOfType<ClearBonus_Touhou>()[0].Bonus == bonus) + " " + Count("StageClear"));
                run.Until(() => SceneManager.GetActiveScene().name != "TouhouStage", 400);
                s.Add(SceneManager.GetActiveScene().name);
                return s;
            });
            Assert.Equal("-1 TryAgain Try Again,Save Replay True", seen[0]);
            Assert.Equal("2 0 1 False", seen[1]);
            Assert.Equal("Retry", seen[2]);
            Assert.Equal("True 1", seen[3]);
            Assert.Equal("CantSaveRep", seen[4]);
        }
    }
}
