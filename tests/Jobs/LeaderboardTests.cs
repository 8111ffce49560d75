using System.Collections.Generic;
using System.Linq;
using Host;
using Shooting;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>
    /// The leaderboard and the achievements (J9, J10), through SteamManager and the Steam stand-in, whose
    /// leaderboards hold the other players of 002_Shooting/steam_leaderboards.txt (24 rows, friends
    /// Kite, Mochi and Vega).
    /// </summary>
    public class LeaderboardTests
    {
        /// <summary>
        /// The Touhou stage from just before the final boss; the boss's last spell is broken the way the
        /// player's shots would (its phase count and HP run out), and Z runs the dialogues to the CG
        /// scene's end.
        /// </summary>
        static Run ClearTheStage(int continues)
        {
            GlobalDataPackage.TestStartTime = 12100;
            Run run = new Run("TouhouStage");
            run.Until(() => GlobalDataPackage.PresentStageData.Boss != null, 400);
            for (int i = 0; i < 200 && GlobalDataPackage.PresentStageData.Story != null; i++)
                run.Press(KeyCode.Z, 1);
            GlobalDataPackage.PresentStageData.ContinueTimes = continues;
            // The host runs frames faster than real time, but a loaded machine must not count as a
            // slowed-down game (slow rate 3% or more is not uploaded): the real time starts here.
            GlobalDataPackage.PresentStageData.RealTimeTotal = 0;
            BaseBoss boss = (BaseBoss)GlobalDataPackage.PresentStageData.Boss;
            boss.Life = 1;
            boss.OnSpell = true;
            boss.HealthPoint = 0;
            for (int i = 0; i < 1500 && !new[] { "StaffRoll", "CantSaveRep" }.Contains(SceneManager.GetActiveScene().name); i++)
                run.Press(KeyCode.Z, 1);
            return run;
        }

        static string Achievements()
        {
            return string.Join(" ", System.Enum.GetNames(typeof(THF_Achi)).Where(a =>
            {
                bool achieved;
                return SteamUserStats.GetAchievement(a, out achieved) && achieved;
            }));
        }

        /// <summary> The leaderboard's rows on screen: "rank score name". </summary>
        static string Rows()
        {
            List<string> texts = View.Texts();
            List<string> rows = new List<string>();
            for (int i = 0; i + 1 < texts.Count; i++)
            {
                string[] row = texts[i].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                // The name line, indented, sits just below its rank line (the description may come between).
                string name = texts.Skip(i + 1).FirstOrDefault(t => t.StartsWith("  "));
                if (row.Length == 3 && row[1].Contains("/") && !row[0].StartsWith("-"))
                    rows.Add(row[0] + " " + row[2] + " " + name.Trim());
            }
            return string.Join(", ", rows);
        }

        [Fact]
        public void ANoContinueClearUploadsItsScoreSetsTheAchievementsAndTheLeaderboardShowsIt()
        {
            List<string> seen = Game.Play(() =>
            {
                Run run = ClearTheStage(0);
                List<string> s = new List<string> { SceneManager.GetActiveScene().name, Achievements() };
                // The staff roll's menus lead back to the main menu; Leaderboard, then Global Score.
                SceneManager.LoadScene("MenuMainTouhou");
                run.Until(() => Play.Selected() == "Start", 400);
                for (int i = 0; i < 3; i++)
                    run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 25);
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z, 40);
                s.Add(Achievements());
                s.Add(Rows());
                run.Press(KeyCode.RightArrow, 20);
                s.Add(Rows());
                run.Press(KeyCode.LeftArrow, 20);
                s.Add(Rows());
                run.Press(KeyCode.Z, 20);
                s.Add(Rows());
                run.Press(KeyCode.Z, 20);
                s.Add(Rows());
                return s;
            });
            Assert.Equal("StaffRoll", seen[0]);
            Assert.Equal("THF_BeatTheBoss THF_NoContinueClear THF_NMNB", seen[1]);
            Assert.Equal("THF_EnterTheGame THF_BeatTheBoss THF_NoContinueClear THF_NMNB", seen[2]);
            Assert.StartsWith("1 150000000 Sakura, 2 144079190 Kite,", seen[3]);
            Assert.EndsWith("10 96712710 Kappa", seen[3]);
            // This user's clear lands on the second page, between Mochi and Vega: ranks 11-20 in score order.
            string me = System.Environment.UserName;
            List<string[]> page = seen[4].Split(new[] { ", " }, System.StringSplitOptions.None).Select(r => r.Split(' ')).ToList();
            Assert.Equal(Enumerable.Range(11, 10).Select(r => r.ToString()), page.Select(r => r[0]));
            Assert.Equal(page.Select(r => long.Parse(r[1])).OrderByDescending(x => x), page.Select(r => long.Parse(r[1])));
            Assert.Equal(new[] { "Mochi", me, "Vega" }, page.Select(r => r[2]).Where(n => new[] { "Mochi", me, "Vega" }.Contains(n)));
            Assert.Equal(seen[3], seen[5]);
            Assert.Equal(seen[4], seen[6]);
            Assert.Equal(new[] { "Kite", "Mochi", me, "Vega" }, seen[7].Split(new[] { ", " }, System.StringSplitOptions.None).Select(r => r.Split(' ')[2]));
        }

        [Fact]
        public void AClearWithContinuesSetsNoClearAchievementAndUploadsNothing()
        {
            List<string> seen = Game.Play(() =>
            {
                Run run = ClearTheStage(1);
                List<string> s = new List<string> { SceneManager.GetActiveScene().name, Achievements() };
                s.Add(MyRow(SteamManager.Instance.SteamLeaderBoard, run));
                return s;
            });
            Assert.Equal(new[] { "CantSaveRep", "THF_BeatTheBoss THF_NMNB", "none" }, seen);
        }

        /// <summary> The local user's row around the user, as the leaderboard client downloads it: "rank score time". </summary>
        static string MyRow(SteamLeaderBoard board, Run run)
        {
            List<RankInfo> rows = null;
            board.GetLeaderBoardData(-10, 10, ELeaderboardDataRequest.GlobalAroundUser, r => rows = r);
            run.Frames(10);
            RankInfo me = rows.Find(r => r.steamID == SteamUser.GetSteamID());
            return me == null ? (rows.Count == 0 ? "none" : "not in " + rows.Count) : me.Rank + " " + me.Score + " " + me.Time;
        }

        [Fact]
        public void AnUploadReplacesTheUsersBestOnlyWhenItBeatsIt()
        {
            List<string> seen = Game.Play(() =>
            {
                Run run = new Run("MenuMainTouhou");
                run.Frames(5);
                SteamLeaderBoard board = SteamManager.Instance.SteamLeaderBoard;
                List<string> s = new List<string> { MyRow(board, run) };
                List<int> codes = new List<int>();
                foreach (int score in new[] { 80000000, 70000000, 99000000 })
                {
                    board.CheckAndUploadScore(score, score / 1000000, codes.Add);
                    run.Frames(10);
                    s.Add(MyRow(board, run));
                }
                s.Add(string.Join(" ", codes));
                return s;
            });
            // A lower score uploads nothing, the best keeps its clear time, and the caller still hears back.
            Assert.Equal(new[] { "none", "13 80000000 80", "13 80000000 80", "10 99000000 99", "11 0 11" }, seen);
        }
    }
}
