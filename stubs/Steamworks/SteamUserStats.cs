// Stand-in for Steamworks.NET's SteamUserStats (stats, achievements, leaderboards), which can't be had here.
// An in-memory store for this session: what is uploaded is what is downloaded, ranked.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    /// <summary>
    /// An in-memory SteamUserStats for one session. Achievements, the two fixed leaderboards and
    /// every download live in static collections, which SteamAPI.Init clears through
    /// SteamStore.Reset and ResetStore. So nothing carries over between sessions, as it would on
    /// Steam's servers. Results go through CallbackDispatcher: RequestCurrentStats sets
    /// s_StatsReceived only through the action it hands to PostCallback, not at once. Leaderboard
    /// handles are list positions plus one, and each download keeps its rows under a new handle for
    /// the rest of the session.
    /// </summary>
    public static class SteamUserStats
    {
        private class Achievement
        {
            public bool Achieved;
            public bool Stored;
            public uint CurProgress;
            public uint MaxProgress;
        }

        private class Row
        {
            public CSteamID User;
            public int Score;
            public int[] Details;
            public long UploadOrder;
        }

        private class Leaderboard
        {
            public string Name;
            public ELeaderboardSortMethod SortMethod;
            public readonly List<Row> Rows = new List<Row>();

            /// <summary>
            /// Best first; equal scores keep the order they were uploaded in.
            /// </summary>
            public List<Row> Ranked()
            {
                List<Row> ranked = new List<Row>(Rows);
                ranked.Sort((a, b) =>
                {
                    int c = SortMethod == ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending
                        ? a.Score.CompareTo(b.Score)
                        : b.Score.CompareTo(a.Score);
                    return c != 0 ? c : a.UploadOrder.CompareTo(b.UploadOrder);
                });
                return ranked;
            }

            public int RankOf(CSteamID user)
            {
                List<Row> ranked = Ranked();
                for (int i = 0; i < ranked.Count; i++)
                {
                    if (ranked[i].User == user)
                    {
                        return i + 1;
                    }
                }
                return 0;
            }
        }

        // The leaderboards set up for the app, both highest first: the clear score, and the time of the
        // clear (minutes since 1970, read back only per user).
        private static readonly string[] BoardNames = { "ClearScore", "ClearTime" };
        private static readonly ELeaderboardSortMethod[] BoardSortMethods =
        {
            ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending,
            ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending,
        };

        private static bool s_StatsReceived;
        private static readonly Dictionary<string, Achievement> s_Achievements = new Dictionary<string, Achievement>();
        private static readonly List<Leaderboard> s_Leaderboards = new List<Leaderboard>();
        private static readonly Dictionary<ulong, LeaderboardEntry_t[]> s_Downloads = new Dictionary<ulong, LeaderboardEntry_t[]>();
        private static readonly Dictionary<ulong, int[][]> s_DownloadDetails = new Dictionary<ulong, int[][]>();
        private static ulong s_NextDownload = 1;
        private static long s_NextUploadOrder = 1;

        internal static void ResetStore()
        {
            s_StatsReceived = false;
            s_Achievements.Clear();
            s_Leaderboards.Clear();
            for (int i = 0; i < BoardNames.Length; i++)
            {
                s_Leaderboards.Add(new Leaderboard { Name = BoardNames[i], SortMethod = BoardSortMethods[i] });
            }
            s_Downloads.Clear();
            s_DownloadDetails.Clear();
            s_NextDownload = 1;
            s_NextUploadOrder = 1;
        }

        /// <summary> A row another player uploaded earlier. </summary>
        internal static void AddRow(string board, CSteamID user, int score)
        {
            s_Leaderboards.Find(b => b.Name == board).Rows.Add(new Row { User = user, Score = score, Details = new int[0], UploadOrder = s_NextUploadOrder++ });
        }

        private static ulong GameID
        {
            get { return (ulong)new CGameID(SteamStore.AppId); }
        }

        #region stats and achievements

        /// <summary>
        /// Asks for the local user's stats; UserStatsReceived_t follows on a later RunCallbacks.
        /// </summary>
        public static bool RequestCurrentStats()
        {
            SteamAPI.TestIfAvailable();
            UserStatsReceived_t received = new UserStatsReceived_t();
            received.m_nGameID = GameID;
            received.m_eResult = EResult.k_EResultOK;
            received.m_steamIDUser = SteamStore.LocalUser;
            CallbackDispatcher.PostCallback(received, () => s_StatsReceived = true);
            return true;
        }

        /// <summary>
        /// Any name becomes an achievement on first use. So GetAchievement, SetAchievement and
        /// IndicateAchievementProgress accept API names that are not set up for the app, where
        /// Steam returns false.
        /// </summary>
        private static Achievement GetOrAdd(string pchName)
        {
            Achievement achievement;
            if (!s_Achievements.TryGetValue(pchName, out achievement))
            {
                achievement = new Achievement();
                s_Achievements.Add(pchName, achievement);
            }
            return achievement;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            SteamAPI.TestIfAvailable();
            pbAchieved = false;
            if (!s_StatsReceived || pchName == null)
            {
                return false;
            }
            pbAchieved = GetOrAdd(pchName).Achieved;
            return true;
        }

        /// <summary>
        /// "name" and "desc" as set up for the app; here only the API name is known, so "name" is it
        /// and "desc" is empty. "hidden" is "0". Other keys give "".
        /// </summary>
        public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
        {
            SteamAPI.TestIfAvailable();
            switch (pchKey)
            {
                case "name":
                    return pchName;
                case "hidden":
                    return "0";
                default:
                    return string.Empty;
            }
        }

        public static bool SetAchievement(string pchName)
        {
            SteamAPI.TestIfAvailable();
            if (!s_StatsReceived || pchName == null)
            {
                return false;
            }
            GetOrAdd(pchName).Achieved = true;
            return true;
        }

        /// <summary>
        /// Records the progress shown to the user; UserAchievementStored_t follows. False once the
        /// achievement is achieved.
        /// </summary>
        public static bool IndicateAchievementProgress(string pchName, uint nCurProgress, uint nMaxProgress)
        {
            SteamAPI.TestIfAvailable();
            if (!s_StatsReceived || pchName == null)
            {
                return false;
            }
            Achievement achievement = GetOrAdd(pchName);
            if (achievement.Achieved)
            {
                return false;
            }
            achievement.CurProgress = nCurProgress;
            achievement.MaxProgress = nMaxProgress;
            UserAchievementStored_t stored = new UserAchievementStored_t();
            stored.m_nGameID = GameID;
            stored.m_rgchAchievementName = pchName;
            stored.m_nCurProgress = nCurProgress;
            stored.m_nMaxProgress = nMaxProgress;
            CallbackDispatcher.PostCallback(stored);
            return true;
        }

        /// <summary>
        /// Stores the changes; UserStatsStored_t follows, and UserAchievementStored_t for each
        /// achievement newly unlocked since the last store.
        /// </summary>
        public static bool StoreStats()
        {
            SteamAPI.TestIfAvailable();
            if (!s_StatsReceived)
            {
                return false;
            }
            UserStatsStored_t statsStored = new UserStatsStored_t();
            statsStored.m_nGameID = GameID;
            statsStored.m_eResult = EResult.k_EResultOK;
            CallbackDispatcher.PostCallback(statsStored);
            foreach (KeyValuePair<string, Achievement> pair in s_Achievements)
            {
                if (pair.Value.Achieved && !pair.Value.Stored)
                {
                    pair.Value.Stored = true;
                    UserAchievementStored_t stored = new UserAchievementStored_t();
                    stored.m_nGameID = GameID;
                    stored.m_rgchAchievementName = pair.Key;
                    CallbackDispatcher.PostCallback(stored);
                }
            }
            return true;
        }

        #endregion

        #region leaderboards

        private static Leaderboard GetBoard(SteamLeaderboard_t hSteamLeaderboard)
        {
            ulong index = hSteamLeaderboard.m_SteamLeaderboard;
            if (index == 0 || index > (ulong)s_Leaderboards.Count)
            {
                return null;
            }
            return s_Leaderboards[(int)(index - 1)];
        }

        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            SteamAPI.TestIfAvailable();
            LeaderboardFindResult_t result = new LeaderboardFindResult_t();
            int index = s_Leaderboards.FindIndex(b => b.Name == pchLeaderboardName);
            if (index >= 0)
            {
                result.m_hSteamLeaderboard = new SteamLeaderboard_t((ulong)(index + 1));
                result.m_bLeaderboardFound = 1;
            }
            return CallbackDispatcher.PostCallResult(result);
        }

        /// <summary>
        /// KeepBest keeps the user's better score; ForceUpdate always replaces it.
        /// </summary>
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            SteamAPI.TestIfAvailable();
            LeaderboardScoreUploaded_t result = new LeaderboardScoreUploaded_t();
            result.m_hSteamLeaderboard = hSteamLeaderboard;
            result.m_nScore = nScore;
            Leaderboard board = GetBoard(hSteamLeaderboard);
            if (board == null)
            {
                return CallbackDispatcher.PostCallResult(result);
            }
            CSteamID user = SteamStore.LocalUser;
            result.m_nGlobalRankPrevious = board.RankOf(user);
            Row row = board.Rows.Find(r => r.User == user);
            bool replace;
            if (row == null)
            {
                row = new Row { User = user };
                board.Rows.Add(row);
                replace = true;
            }
            else if (eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate)
            {
                replace = true;
            }
            else
            {
                replace = board.SortMethod == ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending
                    ? nScore < row.Score
                    : nScore > row.Score;
            }
            bool changed = false;
            if (replace)
            {
                changed = row.Details == null || row.Score != nScore;
                row.Score = nScore;
                int count = pScoreDetails == null ? 0 : Math.Min(cScoreDetailsCount, pScoreDetails.Length);
                row.Details = new int[count];
                if (count > 0)
                {
                    Array.Copy(pScoreDetails, row.Details, count);
                }
                row.UploadOrder = s_NextUploadOrder++;
            }
            result.m_bSuccess = 1;
            result.m_bScoreChanged = (byte)(changed ? 1 : 0);
            result.m_nGlobalRankNew = board.RankOf(user);
            return CallbackDispatcher.PostCallResult(result);
        }

        /// <summary>
        /// Global: ranks nRangeStart..nRangeEnd (1-based). GlobalAroundUser: offsets from the user's
        /// rank, shifted at the ends of the board to keep the size; none if the user has no entry.
        /// Friends: the user and friends, whatever the range. Rows in rank order.
        /// </summary>
        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            SteamAPI.TestIfAvailable();
            Leaderboard board = GetBoard(hSteamLeaderboard);
            List<int> ranks = new List<int>();
            if (board != null)
            {
                List<Row> ranked = board.Ranked();
                int count = ranked.Count;
                switch (eLeaderboardDataRequest)
                {
                    case ELeaderboardDataRequest.Global:
                        for (int rank = Math.Max(1, nRangeStart); rank <= Math.Min(nRangeEnd, count); rank++)
                        {
                            ranks.Add(rank);
                        }
                        break;
                    case ELeaderboardDataRequest.GlobalAroundUser:
                        int myRank = board.RankOf(SteamStore.LocalUser);
                        if (myRank > 0 && nRangeEnd >= nRangeStart)
                        {
                            int first = myRank + nRangeStart;
                            int last = myRank + nRangeEnd;
                            if (first < 1)
                            {
                                last += 1 - first;
                                first = 1;
                            }
                            if (last > count)
                            {
                                first -= last - count;
                                last = count;
                            }
                            for (int rank = Math.Max(1, first); rank <= last; rank++)
                            {
                                ranks.Add(rank);
                            }
                        }
                        break;
                    case ELeaderboardDataRequest.Friends:
                        for (int i = 0; i < count; i++)
                        {
                            if (ranked[i].User == SteamStore.LocalUser || SteamStore.Friends.Contains(ranked[i].User))
                            {
                                ranks.Add(i + 1);
                            }
                        }
                        break;
                }
            }
            return PostDownload(hSteamLeaderboard, board, ranks);
        }

        /// <summary>
        /// The entries of the listed users that have one, in rank order.
        /// </summary>
        public static SteamAPICall_t DownloadLeaderboardEntriesForUsers(SteamLeaderboard_t hSteamLeaderboard, CSteamID[] prgUsers, int cUsers)
        {
            SteamAPI.TestIfAvailable();
            Leaderboard board = GetBoard(hSteamLeaderboard);
            List<int> ranks = new List<int>();
            if (board != null && prgUsers != null)
            {
                List<CSteamID> users = new List<CSteamID>(prgUsers);
                // There is no cap on the number of users here, unlike Steam, which takes at most
                // 100 users per download.
                if (cUsers < users.Count)
                {
                    users.RemoveRange(cUsers, users.Count - cUsers);
                }
                List<Row> ranked = board.Ranked();
                for (int i = 0; i < ranked.Count; i++)
                {
                    if (users.Contains(ranked[i].User))
                    {
                        ranks.Add(i + 1);
                    }
                }
            }
            return PostDownload(hSteamLeaderboard, board, ranks);
        }

        private static SteamAPICall_t PostDownload(SteamLeaderboard_t hSteamLeaderboard, Leaderboard board, List<int> ranks)
        {
            LeaderboardEntry_t[] entries = new LeaderboardEntry_t[ranks.Count];
            int[][] details = new int[ranks.Count][];
            if (board != null)
            {
                List<Row> ranked = board.Ranked();
                for (int i = 0; i < ranks.Count; i++)
                {
                    Row row = ranked[ranks[i] - 1];
                    entries[i].m_steamIDUser = row.User;
                    entries[i].m_nGlobalRank = ranks[i];
                    entries[i].m_nScore = row.Score;
                    entries[i].m_cDetails = row.Details.Length;
                    details[i] = (int[])row.Details.Clone();
                }
            }
            ulong handle = s_NextDownload++;
            s_Downloads[handle] = entries;
            s_DownloadDetails[handle] = details;
            LeaderboardScoresDownloaded_t result = new LeaderboardScoresDownloaded_t();
            result.m_hSteamLeaderboard = hSteamLeaderboard;
            result.m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t(handle);
            result.m_cEntryCount = entries.Length;
            return CallbackDispatcher.PostCallResult(result);
        }

        /// <summary>
        /// Row index of a download (0 .. m_cEntryCount-1), with up to cDetailsMax details copied.
        /// </summary>
        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            SteamAPI.TestIfAvailable();
            pLeaderboardEntry = new LeaderboardEntry_t();
            LeaderboardEntry_t[] entries;
            if (!s_Downloads.TryGetValue(hSteamLeaderboardEntries.m_SteamLeaderboardEntries, out entries) || index < 0 || index >= entries.Length)
            {
                return false;
            }
            pLeaderboardEntry = entries[index];
            if (pDetails != null)
            {
                int[] details = s_DownloadDetails[hSteamLeaderboardEntries.m_SteamLeaderboardEntries][index];
                Array.Copy(details, pDetails, Math.Min(details.Length, Math.Min(cDetailsMax, pDetails.Length)));
            }
            return true;
        }

        #endregion
    }
}
