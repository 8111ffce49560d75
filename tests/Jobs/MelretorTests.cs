/*
 * Plays the Melretor side of the game end to end under Game.Play. It covers the demo from the
 * title through a first stage to the stage-select skill screen, saving a replay from the pause
 * menu, and taking manual control from the AI. Each test keeps one Run and moves it with key
 * presses. It waits on scene names, selected menu items or fields of
 * GlobalDataPackage.PresentStageData, and appends strings as it goes; the asserts run afterwards
 * on the collected list. The first test also records every scene change, so scene names and state
 * strings sit interleaved in its list.
 */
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
        public void TheDemoRunsFromTheTitleThroughTheStageBackToTheStageSelectWhereItsPointBuysASkill()
        {
            List<string> seen = Game.Play(() =>
            {
                List<string> s = new List<string>();
                Run run = new Run("MemuTitle");
                // Each scene load appends its name at the moment it happens, so the expected
                // arrays in both asserts mix scene names such as Story03 with the state strings,
                // in the order they occurred.
                run.SceneChanged += name => s.Add(name);
                // Skip pressed every other frame: each press ends a line's typing or moves on.
                void SkipUntil(System.Func<bool> done, int n)
                {
                    // done() is checked before each press, so the loop stops as soon as the goal
                    // holds or after n presses, whichever comes first.
                    for (int i = 0; i < n && !done(); i++)
                        run.Press(KeyCode.LeftControl, 1);
                }
                // The plane counts as drawn when any on-screen text starts with Melretor, then
                // digits, a space and an opening parenthesis.
                bool PlaneDrawn() => Play.Screen().Split('|').Any(t => System.Text.RegularExpressions.Regex.IsMatch(t, @"^Melretor\d+ \("));
                run.Frames(5);
                run.Press(KeyCode.Z, 20);
                run.Until(() => Play.Selected() == "Start", 200);
                run.Press(KeyCode.Z);
                SkipUntil(() => Play.Has<StoryMenu01>(), 1000);
                run.Press(KeyCode.Z, 30);
                SkipUntil(() => SceneManager.GetActiveScene().name == "MelretorStageSelectA", 1500);
                run.Until(() => Play.Selected() == "Stage1-1", 100);
                run.Press(KeyCode.Z);
                // This waits for the stage's main timer to reach exactly 200, giving up after 600
                // frames.
                run.Until(() => GlobalDataPackage.PresentStageData.TimeMain == 200, 600);
                StageDataPackage stage = GlobalDataPackage.PresentStageData;
                MyPlane_Melretor plane = (MyPlane_Melretor)stage.MyPlane;
                // The stage's dialogue under the AI: the player's Z taps move it on.
                run.Until(() => stage.Story != null, 300);
                // The cap of 100 one-frame taps keeps a dialogue that never closes from stalling
                // the test.
                for (int i = 0; i < 100 && stage.Story != null; i++)
                    run.Press(KeyCode.Z, 1);
                // The untrained AI is hit: a spare life goes, not the game.
                run.Until(() => plane.MissCount > 0, 1500);
                // The expected result is "True 1 False": the dialogue has finished, one life is
                // left after the first miss, and no pause menu is open.
                s.Add((stage.Story == null) + " " + plane.Life + " " + Play.Has<MenuPause>());
                // It may still lose them all; the player continues each game over (Try Again).
                for (int i = 0; i < 5 && run.Until(() => Play.Has<ClearBonus_Melretor>() || Play.Selected() == "TryAgain", 2500) && !Play.Has<ClearBonus_Melretor>(); i++)
                    run.Press(KeyCode.Z, 30);
                // The expected result is "True True": the clear bonus is shown and the score has
                // reached at least 100000.
                s.Add(Play.Has<ClearBonus_Melretor>() + " " + (plane.Score >= 100000));
                // The full screen text at the clear is kept for the asserts on the plane label,
                // ENLine and ExpLine.
                s.Add(Play.Screen());
                run.Until(() => SceneManager.GetActiveScene().name == "Story03", 400);
                run.Frames(2);
                // The Exp items picked up leveled the plane: one skill point a level.
                MelretorData data = MelretorData.Instance;
                // The expected result is "True True False": the level has risen, the points equal
                // the level, and Story03 does not draw the plane.
                s.Add((data.Level > 0) + " " + (data.SkillPoint == data.Level) + " " + PlaneDrawn());
                SkipUntil(() => SceneManager.GetActiveScene().name == "MelretorStageSelectA", 1500);
                run.Until(() => Play.Selected() == "Stage1-1", 100);
                // The expected result is "False": the stage select does not draw the plane either.
                s.Add(PlaneDrawn().ToString());
                // The points are recorded before buying, so each cost below is read as the
                // difference from this value.
                int points = data.SkillPoint;
                // C opens the skill window, a PropertyWindow. Up to 12 Down presses then look for
                // Prognosis.
                run.Press(KeyCode.C, 20);
                for (int i = 0; i < 12 && Play.Selected() != "Prognosis"; i++)
                    run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 10);
                // The first Z opens the CheckSkillPointMenu confirmation. The second Z confirms
                // it, giving "On 1 1": the skill is on, 1 point is spent, and one Skill_On entry
                // is shown.
                s.Add(Play.Has<CheckSkillPointMenu>().ToString());
                run.Press(KeyCode.Z, 10);
                s.Add(data.Prognosis + " " + (points - data.SkillPoint) + " " + Play.Screen().Split('|').Count(t => t.StartsWith("Skill_On ")));
                // A skill dearer than the points left stays locked and costs nothing.
                for (int i = 0; i < 12 && Play.Selected() != "BulletWallRecognition"; i++)
                    run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 10);
                run.Press(KeyCode.Z, 10);
                // The expected result is "Locked 1": the total spent is still the 1 point from
                // Prognosis.
                s.Add(data.BulletWallRecognition + " " + (points - data.SkillPoint));
                // X closes the skill window, leaving Stage1-1 selected at the stage select.
                run.Press(KeyCode.X, 30);
                s.Add(Play.Has<PropertyWindow>() + " " + Play.Selected());
                // The bought skill flies in the next stage.
                run.Press(KeyCode.Z);
                run.Until(() => SceneManager.GetActiveScene().name == "MelretorStage01" && GlobalDataPackage.PresentStageData.TimeMain > 10, 300);
                // The expected result is "True": the stage's AI carries the Prognosis skill that
                // was bought.
                s.Add(GlobalDataPackage.PresentStageData.AI.Prognosis.ToString());
                // At the last level (29) the Exp items picked up add to its exp, with no level more.
                MyPlane_Melretor last = (MyPlane_Melretor)GlobalDataPackage.PresentStageData.MyPlane;
                // Level 29 with exp 29999 puts the plane at the top level. Until returns true once
                // any Exp pickup raises exp, and the level must still read 29.
                last.Level = 29;
                last.Exp = 29999;
                s.Add(run.Until(() => last.Exp > 29999, 1500) + " " + last.Level);
                // The exception type names the engine recorded are joined here; the assert expects
                // an empty string.
                s.Add(string.Join(" ", Engine.Exceptions.Select(e => e.GetType().Name)));
                return s;
            });
            Assert.Equal(new[] { "MemuTitle", "MelretorMenuMain", "Story01", "Story02", "MelretorStageSelectA", "MelretorStage01", "True 1 False", "True True" }, seen.Take(8));
            string[] stage = seen[8].Split('|');
            Assert.Contains(stage, t => System.Text.RegularExpressions.Regex.IsMatch(t, @"^Melretor\d+ \("));
            Assert.Contains(stage, t => t.StartsWith("ENLine"));
            Assert.Contains(stage, t => t.StartsWith("ExpLine"));
            Assert.Equal(new[] { "Story03", "True True False", "MelretorStageSelectA", "False", "True", "On 1 1", "Locked 1", "False Stage1-1", "MelretorStage01", "True", "True 29", "" }, seen.Skip(9));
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
                // Escape opens the pause menu. Down and Z then pick the save entry, which opens
                // MenuReplaySaverMelretor with 01 selected.
                run.Press(KeyCode.Escape, 10);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                s.Add(Play.Has<MenuReplaySaverMelretor>() + " " + Play.Selected());
                // Z takes slot 01; Up then Z in the name entry gives the name A, which the regex
                // on seen[1] checks.
                run.Press(KeyCode.Z, 30);
                run.Press(KeyCode.UpArrow);
                run.Press(KeyCode.Z, 40);
                ReplayInfo info = Replay.ReadTitle("Replay/ProB_01.rpy");
                // The replay must be written as ProB_01.rpy under the Melretor plane and stage
                // 1-1, with no thf_01.rpy beside it.
                s.Add(info.PlayerName + " " + info.MyPlaneName + " " + info.LastStage + " " + Play.Screen().Split('|').First(t => t.StartsWith("A ")) + " " + File.Exists("Replay/thf_01.rpy"));
                // One save a visit: another slot opens no name entry.
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                // The expected result is "False False": no name entry opens and no second file is
                // written.
                s.Add(Play.Has<MenuReplayName>() + " " + File.Exists("Replay/ProB_02.rpy"));
                run.Press(KeyCode.Escape, 40);
                // Escape leaves the saver and returns to the pause menu with SaveReplay selected.
                s.Add(Play.Has<MenuReplaySaverMelretor>() + " " + Play.Has<MenuPause>() + " " + Play.Selected());
                // Return to Title: the stage's plane goes with the stage.
                run.Press(KeyCode.DownArrow);
                // Two Down presses from SaveReplay reach Return to Title. The result must be
                // MelretorMenuMain with zero BaseMyPlane objects left.
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 40);
                s.Add(SceneManager.GetActiveScene().name + " " + Object.FindObjectsOfType<BaseMyPlane>().Length);
                return s;
            });
            Assert.Equal("True 01", seen[0]);
            Assert.Matches(@"^A Melretor 1-1 A +\d\d/\d\d/\d\d +Melretor.* False$", seen[1]);
            Assert.Equal("False False", seen[2]);
            Assert.Equal("False True SaveReplay", seen[3]);
            Assert.Equal("MelretorMenuMain 0", seen[4]);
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
                // C with Left is held for frames 1 to 20 ahead. The plane must move 100 to the
                // left, and AITimeCount must not advance while C is held.
                run.Keys.Hold(run.Frame + 1, run.Frame + 20, KeyCode.C, KeyCode.LeftArrow);
                run.Frames(20);
                s.Add((x - plane.GamePosition.x) + " " + (plane.AITimeCount - ai));
                ai = plane.AITimeCount;
                run.Frames(20);
                // Once the keys are released, AITimeCount advances by 20 over 20 frames, one per
                // frame.
                s.Add((plane.AITimeCount - ai).ToString());
                return s;
            });
            Assert.Equal(new[] { "100 0", "20" }, seen);
        }
    }
}
