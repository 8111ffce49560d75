// Stand-in for Steamworks.NET (SteamAPI, SteamUser, SteamFriends, SteamUtils), which can't be had here.
// A local, in-memory Steam: one logged-on user, no network; the other players' leaderboard rows are
// read from steam_leaderboards.txt in the working directory.
using System;
using System.Collections.Generic;
using System.IO;

namespace Steamworks
{
    public static class SteamAPI
    {
        private static bool s_Initialized;

        /// <summary>
        /// Starts a fresh local Steam: empty stats, achievements and leaderboards, nothing queued,
        /// no callbacks registered.
        /// </summary>
        public static bool Init()
        {
            CallbackDispatcher.Reset();
            SteamStore.Reset();
            s_Initialized = true;
            return true;
        }

        public static void Shutdown()
        {
            CallbackDispatcher.Reset();
            s_Initialized = false;
        }

        /// <summary>
        /// Delivers the callbacks and call results queued since the last run.
        /// </summary>
        public static void RunCallbacks()
        {
            if (s_Initialized)
            {
                CallbackDispatcher.RunFrame();
            }
        }

        internal static void TestIfAvailable()
        {
            if (!s_Initialized)
            {
                throw new InvalidOperationException("Steamworks is not initialized.");
            }
        }
    }

    public static class SteamUser
    {
        public static bool BLoggedOn()
        {
            SteamAPI.TestIfAvailable();
            return true;
        }

        public static CSteamID GetSteamID()
        {
            SteamAPI.TestIfAvailable();
            return SteamStore.LocalUser;
        }
    }

    public static class SteamFriends
    {
        /// <summary>
        /// The local user's name, or the name of a player on the leaderboards; "[unknown]" for others.
        /// </summary>
        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            SteamAPI.TestIfAvailable();
            if (steamIDFriend == SteamStore.LocalUser)
            {
                return SteamStore.LocalPersonaName;
            }
            string name;
            return SteamStore.Names.TryGetValue(steamIDFriend, out name) ? name : "[unknown]";
        }
    }

    public static class SteamUtils
    {
        /// <summary>
        /// The app id from steam_appid.txt in the working directory, as a client started outside
        /// Steam reads it; 480 (Steam's test app) when there is none.
        /// </summary>
        public static AppId_t GetAppID()
        {
            SteamAPI.TestIfAvailable();
            return SteamStore.AppId;
        }
    }

    /// <summary>
    /// What the local Steam keeps for this session.
    /// </summary>
    internal static class SteamStore
    {
        public static readonly CSteamID LocalUser = new CSteamID(76561197960265729UL);
        public static string LocalPersonaName
        {
            get { return Environment.UserName; }
        }

        public static AppId_t AppId;

        /// <summary> The other players on the leaderboards, by name; the friends of the local user among them. </summary>
        public static readonly Dictionary<CSteamID, string> Names = new Dictionary<CSteamID, string>();
        public static readonly List<CSteamID> Friends = new List<CSteamID>();

        public static void Reset()
        {
            AppId = ReadAppId();
            SteamUserStats.ResetStore();
            ReadPlayers();
        }

        /// <summary>
        /// The rows other players have on the service's leaderboards, from steam_leaderboards.txt in
        /// the working directory, if there is one. Each line (tab-separated): steam id, "yes" for a
        /// friend of the local user, ClearScore, ClearTime, name; '#' starts a comment line.
        /// </summary>
        private static void ReadPlayers()
        {
            Names.Clear();
            Friends.Clear();
            if (!File.Exists("steam_leaderboards.txt"))
            {
                return;
            }
            foreach (string line in File.ReadAllLines("steam_leaderboards.txt"))
            {
                string[] parts = line.Split('\t');
                if (line.StartsWith("#") || parts.Length < 5)
                {
                    continue;
                }
                CSteamID user = new CSteamID(ulong.Parse(parts[0]));
                Names[user] = parts[4];
                if (parts[1] == "yes")
                {
                    Friends.Add(user);
                }
                SteamUserStats.AddRow("ClearScore", user, int.Parse(parts[2]));
                SteamUserStats.AddRow("ClearTime", user, int.Parse(parts[3]));
            }
        }

        private static AppId_t ReadAppId()
        {
            uint appId;
            if (File.Exists("steam_appid.txt") && uint.TryParse(File.ReadAllText("steam_appid.txt").Trim(), out appId))
            {
                return new AppId_t(appId);
            }
            return new AppId_t(480);
        }
    }
}
