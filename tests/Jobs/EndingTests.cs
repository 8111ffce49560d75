/*
 * Drives the game's ending through whole-game runs under Game.Play and checks what the screen, the
 * menus, the score history and the replay files show at each step. Each test builds a Run on a
 * named scene and steers it with key presses. It waits on scene or menu conditions and collects
 * strings inside the play callback, then asserts on them only after Game.Play returns. The first
 * test forces the stage end with an EndStage component. The second measures how many frames the
 * skipped staff roll takes. The third starts on the scene that refuses a replay save.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using Shooting;
using Shooting.Menu;
using Shooting.Planes.Effect;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Jobs
{
    public class EndingTests
    {
        [Fact]
        public void AClearLeadsThroughTheStaffRollToTheScoreAndReplaySavesAndBackToTheMenu()
        {
            List<string> seen = Game.Play(() =>
            {
                List<string> s = new List<string>();
                Run run = new Run("TouhouStage");
                run.Frames(5);
                // 550000 falls between the history's 600000 and 500000, so the saved entry appears
                // sixth of ten as A550000 in the assert on seen[3].
                GlobalDataPackage.PresentStageData.MyPlane.Score = 550000;
                // The clear without continues, as the last story of the stage ends it.
                EndStage end = Object.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<EndStage>();
                end.NextState = "CG";
                end.NextInit = false;
                end.MyStart();
                run.Until(() => SceneManager.GetActiveScene().name == "CG", 300);
                s.Add(Play.Screen());
                // Control is held from 250 to 400 frames ahead, which skips through the CG. Until
                // returns whether StaffRoll arrived within 1000 frames, and that result becomes
                // the "True|" prefix the asserts check.
                run.Keys.Hold(run.Frame + 250, run.Frame + 400, KeyCode.LeftControl);
                s.Add(run.Until(() => SceneManager.GetActiveScene().name == "StaffRoll", 1000) + "|" + Play.Screen());
                run.Press(KeyCode.Escape, 10);
                s.Add(Play.Has<MenuScoreSaver>() + " " + Play.Has<MenuReplaySave>());
                // Up then Z in the score saver enters the name A. After that, the replay saver
                // opens with slot 01 selected.
                run.Press(KeyCode.UpArrow);
                run.Press(KeyCode.Z, 40);
                s.Add(string.Join(",", GlobalDataPackage.PData.S_History.FindAll(GlobalDataPackage.PresentStageData.FindScore).Select(h => h.Name + h.Score)));
                s.Add(Play.Has<MenuScoreSaver>() + " " + Play.Has<MenuReplaySave>() + " " + Play.Selected());
                // The first Z picks slot 01 and the second confirms the name, writing
                // Replay/thf_01.rpy, whose title is read back next.
                run.Press(KeyCode.Z, 10);
                run.Press(KeyCode.Z, 40);
                ReplayInfo info = Replay.ReadTitle("Replay/thf_01.rpy");
                s.Add(info.PlayerName + " " + info.LastStage + " " + Play.Screen().Split('|').First(t => t.StartsWith("01")));
                // X leaves the replay saver, which returns to MenuMainTouhou.
                run.Press(KeyCode.X, 40);
                s.Add(SceneManager.GetActiveScene().name);
                return s;
            });
            // The caption in the stage's language (the settings' default, SCN).
            Assert.Contains("次日清晨", seen[0].Split('|'));
            Assert.StartsWith("True|", seen[1]);
            Assert.Contains("Thank you for playing", seen[1].Split('|'));
            Assert.Equal("True False", seen[2]);
            Assert.Equal("1000000,900000,800000,700000,600000,A550000,500000,400000,300000,200000", seen[3]);
            Assert.Equal("False True 01", seen[4]);
            Assert.Matches(@"^A All 01 A +\d\d/\d\d/\d\d +Reimu", seen[5]);
            Assert.Equal("MenuMainTouhou", seen[6]);
        }

        [Fact]
        public void SkipRunsTheStaffRollSixTimesFasterToItsEnd()
        {
            int frames = Game.Play(() =>
            {
                Run run = new Run("CG", null, new KeyPlan().Hold(250, 2000, KeyCode.LeftControl));
                run.Until(() => SceneManager.GetActiveScene().name == "StaffRoll", 1000);
                int start = run.Frame;
                // The count runs from the frame StaffRoll becomes active to the frame the score
                // saver appears, with a cap of 700 frames.
                run.Until(() => Play.Has<MenuScoreSaver>(), 700);
                return run.Frame - start;
            });
            // Its 600 ticks at six ticks a frame.
            Assert.InRange(frames, 95, 105);
        }

        [Fact]
        public void AClearWithContinuesSaysTheReplayCantBeSavedAndReturnsToTheMenu()
        {
            List<string> seen = Game.Play(() =>
            {
                Run run = new Run("CantSaveRep");
                run.Frames(5);
                // The note is read 5 frames in, before the scene goes back to the main menu on its
                // own within 400 frames.
                string note = Play.Screen();
                run.Until(() => SceneManager.GetActiveScene().name == "MenuMainTouhou", 400);
                return new List<string> { note, SceneManager.GetActiveScene().name };
            });
            Assert.Equal(new[] { "This run used continues: its replay can't be saved.", "MenuMainTouhou" }, seen);
        }
    }
}
