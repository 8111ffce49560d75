/*
 * Keeps a single persistent instance that tracks a fixed set of Steam achievements, named after
 * the first AchiCount values of THF_Achi. Awake builds the table and, if Steam is up, registers
 * stat callbacks and requests the current stats. OnUserStatsReceived then loads each achievement's
 * state and text and sets m_bInitialized. Until that flag is set, direct set calls return false.
 * SetAchievementAsync only marks a flag, which Update pushes to Steam each frame once stats have
 * arrived.
 */
using UnityEngine;
using Steamworks;

public class SteamStatsAndAchievements : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later duplicates destroy their own object.
    /// </summary>
    public static SteamStatsAndAchievements Instance = null;
    private class Achievement_t
    {
        public string ID;
        public string Name;
        public string Description;
        public bool bAchieved;
        public uint CurrentProgress;
        public uint MaxProgress;
    }

    private System.Collections.Generic.Dictionary<string, Achievement_t> AchiDictionary;

    /// <summary>
    /// Table keys are the names of THF_Achi values 0 through AchiCount - 1.
    /// </summary>
    private int AchiCount = 5;
    private CGameID m_GameID;

    /// <summary>
    /// Becomes true only after stats for this game arrive with an OK result; set calls return false
    /// before that.
    /// </summary>
    private bool m_bInitialized = false;

    protected Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected Callback<UserStatsStored_t> m_UserStatsStored;
    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // DontDestroyOnLoad keeps the tracker and its registered callbacks across scene loads.
            DontDestroyOnLoad(gameObject);

            AchiDictionary = new System.Collections.Generic.Dictionary<string, Achievement_t>();
            for (int i = 0; i < AchiCount; i++)
            {
                AchiDictionary.Add(((THF_Achi)i).ToString(), new Achievement_t());
            }

            // Without Steam the table still exists, so SetAchievementAsync keeps working. However,
            // no callbacks are registered and m_bInitialized stays false.
            if (!SteamManager.Initialized)
            {
                return;
            }
            m_GameID = new CGameID(SteamUtils.GetAppID());
            m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
            m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
            m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

            bool bSuccess = RequestStats();
        }
        else if (Instance != this)
        {
            Destroy(this.transform.gameObject);
        }
    }

    public bool RequestStats()
    {
        // Is Steam loaded? If not we can't get stats.
        if (!SteamManager.Initialized)
        {
            return false;
        }
        // Is the user logged on? If not we can't get stats.
        if (!SteamUser.BLoggedOn())
        {
            return false;
        }
        // Request user stats.
        return (SteamUserStats.RequestCurrentStats());
    }

    private void Update()
    {
        // Flags marked before stats arrived are sent here once SetAchievement can proceed; every
        // achieved key is set and stored again on each frame.
        foreach (string key in AchiDictionary.Keys)
        {
            if (AchiDictionary[key].bAchieved)
            {
                SetAchievement(key);
            }
        }
    }

    #region Set Achievement Functions
    public void SetAchievementAsync(THF_Achi Achi)
    {
        // Only marks the table, so it works before stats are loaded; Update makes the Steam call.
        AchiDictionary[Achi.ToString()].bAchieved = true;
    }

    public bool SetAchievement(THF_Achi Achi)
    {
        return SetAchievement(Achi.ToString());
    }

    public bool SetAchievement(string ID)
    {
        // Once initialized, ID must be a key built in Awake or the dictionary indexer throws; each
        // call also asks Steam to store stats.
        if (m_bInitialized)
        {
            AchiDictionary[ID].bAchieved = true;
            SteamUserStats.SetAchievement(ID);
            return (SteamUserStats.StoreStats());
        }
        return false;
    }

    public bool SetAchievementProgress(THF_Achi Achi, uint nCurProgress, uint nMaxProgress)
    {
        return SetAchievementProgress(Achi.ToString(), nCurProgress, nMaxProgress);
    }

    public bool SetAchievementProgress(string ID, uint nCurProgress, uint nMaxProgress)
    {
        if (m_bInitialized)
        {
            // Progress is recorded in the table, passed to Steam as a progress indication, then
            // stored.
            AchiDictionary[ID].CurrentProgress = nCurProgress;
            AchiDictionary[ID].MaxProgress = nMaxProgress;
            SteamUserStats.IndicateAchievementProgress(ID, nCurProgress, nMaxProgress);
            return (SteamUserStats.StoreStats());
        }
        return false;
    }
    #endregion

    #region Callbacks
    private void OnUserStatsReceived(UserStatsReceived_t pCallback)
    {
        if (!SteamManager.Initialized)
            return;

        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
                m_bInitialized = true;
                foreach (string key in AchiDictionary.Keys)
                {
                    // Reads the achieved flag straight into the table entry; the ID, name and
                    // description are filled only when the read succeeds.
                    bool ret = SteamUserStats.GetAchievement(key, out AchiDictionary[key].bAchieved);
                    if (ret)
                    {
                        AchiDictionary[key].ID = key;
                        AchiDictionary[key].Name = SteamUserStats.GetAchievementDisplayAttribute(AchiDictionary[key].ID, "name");
                        AchiDictionary[key].Description = SteamUserStats.GetAchievementDisplayAttribute(AchiDictionary[key].ID, "desc");
                    }
                }
            }
        }
    }

    //
    // Notification that the async StoreStats call has completed
    //
    private void OnUserStatsStored(UserStatsStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
            {
                // One or more stats we set broke a constraint. They've been reverted,
                // and we should re-iterate the values now to keep in sync.
                // Fake up a callback here so that we re-load the values.
                UserStatsReceived_t callback = new UserStatsReceived_t();
                callback.m_eResult = EResult.k_EResultOK;
                callback.m_nGameID = (ulong)m_GameID;
                OnUserStatsReceived(callback);
            }
        }
    }

    //
    // Callback indicating that the server has acknowledged
    // and stored the increment on the backend
    //
    private void OnAchievementStored(UserAchievementStored_t pCallback)
    {
    }
    #endregion
}
