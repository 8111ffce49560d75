/*
 * Each test drives the game through Game.Play with scripted key presses (Run.Press, Run.Until) and
 * reads stage state from GlobalDataPackage.PresentStageData. Observations are collected as strings
 * inside the play and asserted only after it returns. The first test plays and saves a replay,
 * then plays it back fast to the same tick and checks Player Data. The second plants a three-byte
 * file as slot 01 in a fresh directory. The third calls PlayerData_Touhou.LoadORCreate directly,
 * with the working directory switched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Shooting;
using Shooting.Data;
using Shooting.Menu;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Jobs
{
    public class ReplayTests
    {
        static StageDataPackage Stage()
        {
            return GlobalDataPackage.PresentStageData;
        }

        /// <summary> From a pause menu: Return to Title, down items below, until the main menu selects Start. </summary>
        static void ReturnToTitle(Run run, int down)
        {
            for (int i = 0; i < down; i++)
                run.Press(KeyCode.DownArrow);
            run.Press(KeyCode.Z);
            // Waits until the title screen has settled with Start selected, passing 600 as the
            // limit to Until.
            run.Until(() => Play.Selected() == "Start", 600);
        }

        [Fact]
        public void APlaySavedAsAReplayPlaysBackToTheSameScoreAndPlayerDataCountsThePlayOnly()
        {
            List<string> seen = Game.Play(() =>
            {
                Run run = new Run("TouhouStage", null, new KeyPlan().Hold(1, 360, KeyCode.Z));
                run.Frames(360);
                // The tick reached after 360 held frames; seen[0] must begin with "360 ", and the
                // playback is later stopped at this same tick.
                int tick = Stage().TimeMain;
                List<string> s = new List<string> { tick + " " + Stage().MyPlane.Score };
                // The replay saved as "A" in slot 01; back, Return to Title.
                run.SaveReplay();
                run.Press(KeyCode.X, 30);
                ReturnToTitle(run, 2);
                // Replay, slot 01; Equals plays it six times as fast, then on to the paused tick.
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                // Picks slot 01's row from the on-screen texts; it must show the name A, a date
                // and time, Reimu and St0.
                s.Add(Play.Screen().Split('|').First(t => t.StartsWith("01")));
                run.Press(KeyCode.Z, 10);
                int start = Stage().TimeMain;
                // Equals is held for 40 frames. At six ticks a frame that is at most 240 ticks,
                // and the check allows 200 to 240 for the frames before the fast play starts.
                run.Keys.Hold(run.Frame + 1, run.Frame + 40, KeyCode.Equals);
                run.Frames(40);
                s.Add((Stage().TimeMain - start) + " " + Stage().OnReplay);
                // Stopping on the recorded tick lets seen[3] be compared with seen[0] as an exact
                // string of tick and score.
                run.Until(() => Stage().TimeMain == tick, 600);
                s.Add(Stage().TimeMain + " " + Stage().MyPlane.Score);
                // Pause (Continue, Retry, Return to Title), then Player Data.
                run.Press(KeyCode.Escape, 10);
                ReturnToTitle(run, 2);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                s.Add(Play.Screen());
                return s;
            });
            Assert.StartsWith("360 ", seen[0]);
            Assert.NotEqual("360 0", seen[0]);
            Assert.Matches(@"^01 A +\d\d/\d\d/\d\d \d\d:\d\d Reimu +St0 ", seen[1]);
            Assert.InRange(int.Parse(seen[2].Split(' ')[0]), 200, 240);
            Assert.EndsWith(" True", seen[2]);
            Assert.Equal(seen[0], seen[3]);
            // Started once, 360 ticks at 60 a second, no clear: the playback adds to neither.
            Assert.Contains("|1|00:00:06|0|0|", seen[4]);
        }

        [Fact]
        public void ADamagedReplayIsListedEmptyAndDoesNotPlay()
        {
            string dir = Game.NewDir();
            Directory.CreateDirectory(Path.Combine(dir, "Replay"));
            // Slot 01 of the fresh save directory holds three bytes, which the menu must list as
            // dashes and refuse to load.
            File.WriteAllBytes(Path.Combine(dir, "Replay", "thf_01.rpy"), new byte[] { 5, 1, 2 });
            List<string> seen = Game.Play(dir, () =>
            {
                Run run = new Run("MenuMainTouhou");
                run.Until(() => Play.Selected() == "Start", 400);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 30);
                List<string> s = new List<string> { Play.Screen().Split('|').First(t => t.StartsWith("01")) };
                run.Press(KeyCode.Z, 30);
                // After Z on the slot, the game must stay on the main menu with the replay list
                // still open and no replay set.
                s.Add(SceneManager.GetActiveScene().name + " " + Play.Has<MenuReplayLoad>() + " " + (GlobalDataPackage.Rep == null));
                return s;
            });
            Assert.Equal(new[] { "01 -------- -------- ----- ------- --- ----", "MenuMainTouhou True True" }, seen);
        }

        [Fact]
        public void AMissingOrDamagedScoreFileGivesTheDefaults()
        {
            string dir = Game.NewDir();
            string before = Environment.CurrentDirectory;
            // LoadORCreate works on the relative path Score.dat, so the test runs in the fresh
            // directory; the finally block restores the old one for later tests.
            Environment.CurrentDirectory = dir;
            try
            {
                // Missing: the defaults, written; damaged: the message, then the defaults, written again.
                Assert.Empty(MessageBoxes.Watch(() => PlayerData_Touhou.LoadORCreate()));
                Assert.True(File.Exists("Score.dat"));
                File.WriteAllBytes("Score.dat", new byte[] { 1, 2, 3 });
                PlayerData_Touhou damaged = null, next = null;
                // Only the damaged load shows the message, and it still returns data.
                Assert.Equal(new[] { "fail to load Score.dat" }, MessageBoxes.Watch(() => damaged = PlayerData_Touhou.LoadORCreate()));
                // The defaults written by the damaged load are read back with no message.
                Assert.Empty(MessageBoxes.Watch(() => next = PlayerData_Touhou.LoadORCreate()));
                foreach (PlayerData_Touhou data in new[] { damaged, next })
                {
                    ClearHistory clear = data.C_History.Find(h => h.MyPlaneFullName == "Reimu" && h.Rank == DifficultLevel.Extra);
                    // Both loads must give Reimu's Extra history with no starts and no play time,
                    // and a first score entry of 1000000.
                    Assert.Equal(new long[] { 0, 0, 1000000 }, new long[] { clear.StartTimes, clear.PlayingTime, data.S_History[0].Score });
                }
            }
            finally
            {
                Environment.CurrentDirectory = before;
            }
        }
    }
}
