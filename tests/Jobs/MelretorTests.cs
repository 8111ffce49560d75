using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Shooting;
using Shooting.Data;
using Shooting.Menu;
using Shooting.Planes.Effect;
using Shooting.Planes.MyPlane;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Jobs
{
    public class MelretorTests
    {
        [Fact]
        public void TheDemoRunsFromTheTitleThroughItsStoriesAndTheStageBackToTheStageSelect()
        {
            List<string> seen = Game.Play(() =>
            {
                List<string> s = new List<string>();
                Run run = new Run("MemuTitle");
                run.SceneChanged += name => s.Add(name);
                // Skip pressed every other frame: each press ends a line's typing or moves on.
                void SkipUntil(System.Func<bool> done, int n)
                {
                    for (int i = 0; i < n && !done(); i++)
                        run.Press(KeyCode.LeftControl, 1);
                }
                run.Frames(5);
                run.Press(KeyCode.Z, 20);
                run.Until(() => Play.Selected() == "Start", 200);
                run.Press(KeyCode.Z);
                SkipUntil(() => Play.Has<StoryMenu01>(), 1000);
                run.Press(KeyCode.Z, 30);
                SkipUntil(() => SceneManager.GetActiveScene().name == "MelretorStageSelectA", 1500);
                run.Until(() => Play.Selected() == "Stage1-1", 100);
                // The most lives the skill menu sells, so that the untrained AI sees the stage out.
                MelretorData.Instance.LifeCount = 8;
                run.Press(KeyCode.Z);
                run.Until(() => GlobalDataPackage.PresentStageData.TimeMain == 200, 600);
                MyPlane_Melretor plane = (MyPlane_Melretor)GlobalDataPackage.PresentStageData.MyPlane;
                // The experience its pickups would give: one level more, and a skill point.
                plane.Exp += 1500;
                run.Frames(2);
                s.Add(Play.Screen());
                // The stage's dialogue: Special takes the plane from the AI, whose Shoot would hold it.
                run.Until(() => GlobalDataPackage.PresentStageData.Story != null, 300);
                for (int i = 0; i < 200 && GlobalDataPackage.PresentStageData.Story != null; i++)
                {
                    run.Keys.Hold(run.Frame + 1, run.Frame + 2, KeyCode.C).Hold(run.Frame + 1, run.Frame + 1, KeyCode.LeftControl);
                    run.Frames(2);
                }
                s.Add(run.Until(() => Play.Has<ClearBonus_Melretor>(), 2500) + " " + (plane.Score >= 100000));
                run.Until(() => SceneManager.GetActiveScene().name == "Story03", 400);
                s.Add(SceneManager.GetActiveScene().name + " " + MelretorData.Instance.Level + " " + MelretorData.Instance.Exp + " " + MelretorData.Instance.SkillPoint);
                SkipUntil(() => SceneManager.GetActiveScene().name == "MelretorStageSelectA", 1500);
                s.Add(string.Join(" ", Engine.Exceptions.Select(e => e.GetType().Name)));
                return s;
            });
            Assert.Equal(new[] { "MemuTitle", "MelretorMenuMain", "Story01", "Story02", "MelretorStageSelectA", "MelretorStage01" }, seen.Take(6));
            string[] stage = seen[6].Split('|');
            Assert.Contains(stage, t => System.Text.RegularExpressions.Regex.IsMatch(t, @"^Melretor\d+ \("));
            Assert.Contains(stage, t => t.StartsWith("ENLine"));
            Assert.Contains(stage, t => t.StartsWith("ExpLine"));
            Assert.Equal("True True", seen[7]);
            Assert.Equal(new[] { "Story03", "Story03 1 500 1", "MelretorStageSelectA" }, seen.Skip(8).Take(3));
            Assert.Equal("", seen.Last());
        }

        [Fact]
        public void PointsBuySkillsInThePropertyWindowAndTheBoughtOptionFliesInTheStage()
        {
            List<string> seen = Game.Play(() =>
            {
                List<string> s = new List<string>();
                Run run = new Run("MelretorStageSelectA");
                run.Until(() => Play.Selected() == "Stage1-1", 100);
                MelretorData data = MelretorData.Instance;
                data.SkillPoint = 1;
                run.Press(KeyCode.C, 20);
                for (int i = 0; i < 12 && Play.Selected() != "SubPower"; i++)
                    run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 10);
                s.Add(Play.Has<CheckSkillPointMenu>().ToString());
                run.Press(KeyCode.Z, 10);
                s.Add(data.SubPower + " " + data.SkillPoint + " " + Play.Has<CheckSkillPointMenu>() + " " + Play.Selected());
                // No points left: the window asks nothing.
                run.Press(KeyCode.Z, 10);
                s.Add(Play.Has<CheckSkillPointMenu>().ToString());
                // A skill dearer than the points held stays locked and costs nothing.
                data.SkillPoint = 1;
                for (int i = 0; i < 12 && Play.Selected() != "BulletWallRecognition"; i++)
                    run.Press(KeyCode.UpArrow);
                run.Press(KeyCode.Z, 10);
                run.Press(KeyCode.Z, 10);
                s.Add(data.BulletWallRecognition + " " + data.SkillPoint);
                run.Press(KeyCode.X, 30);
                s.Add(Play.Has<PropertyWindow>() + " " + Play.Selected());
                run.Press(KeyCode.Z);
                run.Until(() => SceneManager.GetActiveScene().name == "MelretorStage01" && GlobalDataPackage.PresentStageData.TimeMain > 10, 300);
                s.Add(GlobalDataPackage.PresentStageData.MyPlane.Power + " " + Play.Screen().Split('|').Count(t => t.StartsWith("MelretorOption ")));
                return s;
            });
            Assert.Equal(new[] { "True", "1 0 False SubPower", "False", "Locked 1", "False Stage1-1", "100 1" }, seen);
        }

        [Fact]
        public void ThePauseMenuSavesTheReplayInTheMelretorListAndComesBack()
        {
            List<string> seen = Game.Play(() =>
            {
                List<string> s = new List<string>();
                Run run = new Run("MelretorStageSelectA");
                run.Until(() => Play.Selected() == "Stage1-1", 100);
                run.Press(KeyCode.Z);
                run.Until(() => SceneManager.GetActiveScene().name == "MelretorStage01" && GlobalDataPackage.PresentStageData.TimeMain > 30, 300);
                run.Press(KeyCode.Escape, 10);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                s.Add(Play.Has<MenuReplaySaverMelretor>() + " " + Play.Selected());
                run.Press(KeyCode.Z, 30);
                run.Press(KeyCode.UpArrow);
                run.Press(KeyCode.Z, 40);
                ReplayInfo info = Replay.ReadTitle("Replay/thf_01.rpy");
                s.Add(info.PlayerName + " " + info.MyPlaneName + " " + info.LastStage + " " + Play.Screen().Split('|').First(t => t.StartsWith("A ")));
                // One save a visit: another slot opens no name entry.
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                s.Add(Play.Has<MenuReplayName>() + " " + File.Exists("Replay/thf_02.rpy"));
                run.Press(KeyCode.Escape, 40);
                s.Add(Play.Has<MenuReplaySaverMelretor>() + " " + Play.Has<MenuPause>() + " " + Play.Selected());
                return s;
            });
            Assert.Equal("True 01", seen[0]);
            Assert.Matches(@"^A Melretor 1-1 A +\d\d/\d\d/\d\d +Melretor", seen[1]);
            Assert.Equal("False False", seen[2]);
            Assert.Equal("False True SaveReplay", seen[3]);
        }

        [Fact]
        public void SpecialTakesThePlaneFromTheAIAndGivesItBack()
        {
            List<string> seen = Game.Play(() =>
            {
                List<string> s = new List<string>();
                Run run = new Run("MelretorStageSelectA");
                run.Until(() => Play.Selected() == "Stage1-1", 100);
                run.Press(KeyCode.Z);
                run.Until(() => SceneManager.GetActiveScene().name == "MelretorStage01" && GlobalDataPackage.PresentStageData.TimeMain > 30, 300);
                BaseMyPlane plane = GlobalDataPackage.PresentStageData.MyPlane;
                float x = plane.GamePosition.x;
                int ai = plane.AITimeCount;
                run.Keys.Hold(run.Frame + 1, run.Frame + 20, KeyCode.C, KeyCode.LeftArrow);
                run.Frames(20);
                s.Add((x - plane.GamePosition.x) + " " + (plane.AITimeCount - ai));
                ai = plane.AITimeCount;
                run.Frames(20);
                s.Add((plane.AITimeCount - ai).ToString());
                return s;
            });
            Assert.Equal(new[] { "100 0", "20" }, seen);
        }
    }
}
