/*
 * Plays the game end to end in a fresh application domain through Game.Play, driving it with key
 * presses through Run and reading its objects, texts and stage clock. Each scenario gathers what
 * it sees into a list of strings and returns it, so the asserts run in the test's own domain after
 * the game domain is unloaded. The first two tests edit a scratch copy of the game folder before
 * playing. The last builds CS_Data directly from a broken temporary file and never starts the
 * game.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using Shooting;
using Shooting.Menu;
using Shooting.Planes.BossStory;
using Shooting.Planes.CS;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Jobs
{
    public class BarrageViewerTests
    {
        /// <summary> The patterns running now, by file. </summary>
        static string Patterns()
        {
            // Takes the file key of every running CSEmitterController, without repeats and sorted,
            // joined by spaces. It gives an empty string when no pattern runs, which is why
            // seen[1] of the Frenio test ends in a space.
            return string.Join(" ", Object.FindObjectsOfType<CSEmitterController>().Select(c => c.CSData.Key).Distinct().OrderBy(k => k));
        }

        static int Tick()
        {
            // The stage's main tick counter, used as the clock for every wait in these scenarios.
            return GlobalDataPackage.PresentStageData.TimeMain;
        }

        /// <summary>
        /// The stage road plays St05/A's patterns, one of them damaged here: the message, and the
        /// others play.
        /// </summary>
        [Fact]
        public void ThePauseListsTheUserBarrageFilesTheChosenOnePlaysInPlaceOfTheStageRoadAndRetryKeepsIt()
        {
            string dir = Game.NewDir();
            // The damaged file is written only into the scratch copy. Its key still shows in
            // Patterns afterwards (seen[0] lists 02.mbg), because a failed load leaves the
            // controller with an empty pattern, as the last test shows.
            File.WriteAllText(Path.Combine(dir, "UserBarrage/St05/A/02.mbg"), "Beat:one");
            List<string> seen = Game.Play(dir, () =>
            {
                Run run = new Run("MenuMain");
                run.Until(() => Play.Selected() == "Start", 400);
                run.Press(KeyCode.Z);
                // The watch covers the start of the stage, because that is when the St05/A files
                // are loaded and the failure message appears.
                List<string> shown = MessageBoxes.Watch(() => run.Until(() => Play.Has<Stage>() && Tick() > 10, 600));
                List<string> s = new List<string> { string.Join("|", shown) + " " + Patterns() };
                run.Press(KeyCode.Escape, 5);
                // Only the pause menu's UserBarrage entries are kept. The assert checks the set of
                // three files, with the .xml file listed last.
                s.Add(string.Join("|", View.Texts().Where(t => t.StartsWith("UserBarrage/"))));
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.DownArrow);
                // Two presses of Down put the selection on a SelectBarrage button, and its label
                // is the file that Z then plays.
                s.Add(EventSystem.current.currentSelectedGameObject.GetComponent<SelectBarrage>().ButtonText.text);
                run.Press(KeyCode.Z);
                // After the choice, the scenario waits until the game is unpaused and 60 ticks
                // have passed, so that the chosen pattern is running. seen[3] equal to seen[2]
                // means it plays alone, in place of the St05/A patterns.
                run.Until(() => !GlobalDataPackage.OnPause && Tick() > 60, 600);
                s.Add(Patterns());
                s.Add(Play.Screen());
                // R in the pause menu retries: the same stage with the same pattern.
                run.Press(KeyCode.Escape, 5);
                run.Press(KeyCode.R);
                run.Until(() => !GlobalDataPackage.OnPause && Tick() > 60, 600);
                s.Add(SceneManager.GetActiveScene().name + " " + Patterns());
                // Must stay 0, so that exceptions the game logged, and did not throw, also fail
                // the test.
                s.Add(Engine.Exceptions.Count.ToString());
                return s;
            });
            Assert.Equal("弹幕文件加载失败 UserBarrage/St05/A/01.mbg UserBarrage/St05/A/02.mbg UserBarrage/St05/A/03.mbg", seen[0]);
            Assert.Equal(new[] { "UserBarrage/Fairies.xml", "UserBarrage/Flower.brg", "UserBarrage/LaserGate.brg" }, seen[1].Split('|').OrderBy(f => f));
            Assert.EndsWith(".xml", seen[1]);
            Assert.Equal("UserBarrage/Fairies.xml", seen[2]);
            Assert.Equal(seen[2], seen[3]);
            string[] screen = seen[4].Split('|');
            Assert.Contains(screen, e => e.StartsWith("bullet"));
            Assert.Contains(screen, e => e.StartsWith("Aya"));
            Assert.Equal("STG UserBarrage/Fairies.xml", seen[5]);
            Assert.Equal("0", seen[6]);
        }

        [Fact]
        public void TheStageBringsFrenioWithItsDialogueAndThenItsFirstSpellCard()
        {
            // A line with a '<' that opens no tag is typed out whole.
            string dir = Game.NewDir();
            string story = Path.Combine(dir, "FrenioTest.sry");
            // The story file is edited only in the scratch copy made by NewDir.
            File.WriteAllText(story, File.ReadAllText(story).Replace("Text=I always do.", "Text=<3 I always do."));
            List<string> seen = Game.Play(dir, () =>
            {
                Run run = new Run("MenuMain");
                run.Until(() => Play.Selected() == "Start", 400);
                run.Press(KeyCode.Z, 0);
                run.Until(() => Play.Has<Stage>(), 600);
                // The tick right after the stage appears; the assert requires it to be below 2.
                List<string> s = new List<string> { Tick().ToString() };
                // The scene's start tick (its inspector value): the boss's entrance.
                typeof(Stage).GetField("testStartTime", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(Object.FindObjectsOfType<Stage>()[0], 5043);
                run.Until(() => GlobalDataPackage.PresentStageData.Story != null, 400);
                BaseBoss boss = GlobalDataPackage.PresentStageData.Boss;
                // The expected "5193 BossFrenio01 False " means the story starts 150 ticks after
                // start tick 5043, with the boss disabled and no pattern running.
                s.Add(Tick() + " " + boss.GetType().Name + " " + boss.Enabled + " " + Patterns());
                HashSet<string> dialogue = new HashSet<string>();
                // The frame limit of 3000 ends the loop even if the story never closes.
                while (GlobalDataPackage.PresentStageData.Story != null && run.Frame < 3000)
                {
                    run.Press(KeyCode.Z, 10);
                    // Dialogue lines stay on screen across several presses, so a set collects each
                    // one once; the order is lost, and the asserts check membership only.
                    dialogue.UnionWith(View.Texts());
                }
                s.Add(string.Join("|", dialogue));
                s.Add(boss.Enabled.ToString());
                // The plane's computer control (C held) keeps it alive until the card.
                run.Keys.Hold(run.Frame + 1, run.Frame + 3000, KeyCode.C);
                // The expected "True True 5" is the result of the wait, the boss being on its
                // spell, and its life of 5.
                s.Add(run.Until(() => Play.Has<SpellCard05_01>(), 3000) + " " + boss.OnSpell + " " + boss.Life);
                s.Add(Play.Screen());
                s.Add(Engine.Exceptions.Count.ToString());
                return s;
            });
            Assert.True(int.Parse(seen[0]) < 2, seen[0]);
            Assert.Equal("5193 BossFrenio01 False ", seen[1]);
            string[] dialogue = seen[2].Split('|');
            foreach (string line in new[] { "Frenio", "So you found this place.", "Melretor", "<3 I always do.", "Now!", "Here it comes!" })
                Assert.Contains(line, dialogue);
            Assert.Equal("True", seen[3]);
            Assert.Equal("True True 5", seen[4]);
            Assert.Contains(seen[5].Split('|'), e => e.StartsWith("BossFrenio"));
            Assert.Equal("0", seen[6]);
        }

        /// <summary> A damaged file in UserBarrage, chosen in the list: the message, then nothing plays. </summary>
        [Fact]
        public void ADamagedPatternFileGivesTheMessageAndAnEmptyPattern()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".brg");
            File.WriteAllText(file, "<Barrage><Offset>");
            CS_Data data = null;
            // The constructor shows the message and does not throw, which leaves an object with no
            // roots.
            Assert.Equal(new[] { "弹幕文件加载失败" }, MessageBoxes.Watch(() => data = new CS_Data(file)));
            Assert.Empty(data.Roots);
        }
    }
}
