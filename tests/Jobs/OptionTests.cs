/*
 * Checks the Option screen and the settings file. One test changes options on screen, then starts
 * a second game in the same directory to see the changes loaded back. The other test gives
 * Settings.LoadORCreate a three-byte Settings.dat and expects the error message, the defaults and
 * a rewritten file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using Shooting;
using Shooting.Menu;
using UnityEngine;
using Xunit;

namespace Tests.Jobs
{
    public class OptionTests
    {
        /// <summary> Opens Option from the main menu (the sixth item). </summary>
        static Run OpenOption()
        {
            Run run = new Run("MenuMainTouhou");
            run.Until(() => Play.Selected() == "Start", 400);
            // Five Down presses from Start reach the sixth item, where Menu_Language is selected
            // first.
            for (int i = 0; i < 5; i++)
                run.Press(KeyCode.DownArrow);
            run.Press(KeyCode.Z, 25);
            return run;
        }

        static string Title()
        {
            return GameObject.FindWithTag("GameTitle").GetComponent<SpriteRenderer>().sprite.name;
        }

        [Fact]
        public void OptionsChangeOnScreenAreSavedAndAppliedAtTheNextStart()
        {
            string dir = Game.NewDir();
            List<string> first = Game.Play(dir, () =>
            {
                Run run = OpenOption();
                List<string> s = new List<string> { Play.Selected(), Title() };
                // Right on Language switches the title sprite from Title_SCN to Title_EN.
                run.Press(KeyCode.RightArrow);
                s.Add(Title());
                run.Press(KeyCode.DownArrow);
                // Left lowers the BGM volume from its default of 60 to 50. The next Right raises
                // the sound effects from 30 to 35.
                run.Press(KeyCode.LeftArrow);
                s.Add(BGMPlayer.Instance.Volume.ToString("0"));
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.RightArrow);
                s.Add(SoundManager.Instance.SoundVolumn.ToString());
                // X closes the options and leaves Option selected in the main menu.
                run.Press(KeyCode.X, 5);
                s.Add(Play.Has<MenuOptionMelretor>() + " " + Play.Selected());
                return s;
            });
            Assert.Equal(new[] { "Menu_Language", "Title_SCN", "Title_EN", "50", "35", "False Option" }, first);

            // A fresh game in the same directory reads back the saved settings.
            List<string> next = Game.Play(dir, () =>
            {
                Run run = new Run("MenuMainTouhou");
                run.Frames(5);
                return new List<string> { Title(), GlobalDataPackage.SettingData.BGMVolume.ToString(), SoundManager.Instance.SoundVolumn.ToString() };
            });
            Assert.Equal(new[] { "Title_EN", "50", "35" }, next);
        }

        [Fact]
        public void ADamagedSettingsFileGivesTheMessageAndTheDefaults()
        {
            string dir = Game.NewDir();
            string before = Environment.CurrentDirectory;
            File.WriteAllBytes(Path.Combine(dir, "Settings.dat"), new byte[] { 1, 2, 3 });
            Settings loaded = null;
            // LoadORCreate is run in dir, and the finally block restores the previous directory
            // even if the assert throws.
            Environment.CurrentDirectory = dir;
            try
            {
                Assert.Equal(new[] { "fail to load Settings.dat" }, MessageBoxes.Watch(() => loaded = Settings.LoadORCreate()));
            }
            finally
            {
                Environment.CurrentDirectory = before;
            }
            Assert.Equal(new object[] { Language.SCN, 60, 30 }, new object[] { loaded.Lang, loaded.BGMVolume, loaded.SEVolume });
            // The three bytes written above are replaced by a 17-byte file.
            Assert.Equal(17, new FileInfo(Path.Combine(dir, "Settings.dat")).Length);
        }
    }
}
