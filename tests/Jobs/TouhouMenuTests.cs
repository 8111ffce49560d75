/*
 * Plays from the Splash scene to the main menu and walks its items with the keys, recording each
 * result for the assertions that follow. Down twice selects Player Data and X returns from it. Up
 * and Z open the replay list, and Escape jumps to Exit, whose Z must request a quit.
 */
using System.Collections.Generic;
using Host;
using Shooting.Menu;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Jobs
{
    public class TouhouMenuTests
    {
        [Fact]
        public void StartUpReachesTheMainMenuWhoseItemsOpenWhatTheyName()
        {
            List<string> seen = Game.Play(() =>
            {
                List<string> s = new List<string>();
                Run run = new Run("Splash");
                run.Until(() => Play.Selected() == "PressStart", 400);
                run.Press(KeyCode.Z);
                // The main menu may take long to load, so the wait allows up to 6000 and also
                // needs a selection.
                run.Until(() => Play.Has<MenuMainTouhou>() && Play.Selected() != null, 6000);
                s.Add(SceneManager.GetActiveScene().name);
                s.Add(Play.Screen());
                s.Add(Play.Selected());
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.DownArrow);
                s.Add(Play.Selected());
                run.Press(KeyCode.Z, 30);
                s.Add(Play.Has<MenuPlayerData>() + " " + Play.Has<MenuMainTouhou>());
                run.Press(KeyCode.X, 30);
                s.Add(Play.Selected() + " " + Play.Has<MenuPlayerData>());
                run.Press(KeyCode.UpArrow);
                run.Press(KeyCode.Z, 30);
                s.Add(Play.Has<MenuReplayLoad>().ToString());
                run.Press(KeyCode.X, 30);
                // Escape moves the selection to Exit, which seen[7] checks.
                run.Press(KeyCode.Escape, 2);
                s.Add(Play.Selected());
                run.Press(KeyCode.Z, 30);
                s.Add(Engine.QuitRequested.ToString());
                return s;
            });
            Assert.Equal("MenuMainTouhou", seen[0]);
            foreach (string item in new[] { "Start", "Replay", "Player Data", "Leaderboard", "Music Room", "Option", "Exit", "ver 1.00" })
                Assert.Contains(item, seen[1].Split('|'));
            Assert.Equal("Start", seen[2]);
            // Compares the object's name, PlayerData, and not its shown text, Player Data.
            Assert.Equal("PlayerData", seen[3]);
            Assert.Equal("True False", seen[4]);
            Assert.Equal("PlayerData False", seen[5]);
            Assert.Equal("True", seen[6]);
            Assert.Equal("Exit", seen[7]);
            Assert.Equal("True", seen[8]);
        }
    }
}
