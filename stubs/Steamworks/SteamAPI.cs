// Stand-in for Steamworks.NET (SteamAPI, SteamUser, SteamFriends, SteamUtils), which can't be had here.
// A local, in-memory Steam: one logged-on user, no network.
using System;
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
        /// The local user's name; others are not known to this client.
        /// </summary>
        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            SteamAPI.TestIfAvailable();
            if (steamIDFriend == SteamStore.LocalUser)
            {
                return SteamStore.LocalPersonaName;
            }
            return "[unknown]";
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

        public static void Reset()
        {
            AppId = ReadAppId();
            SteamUserStats.ResetStore();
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
