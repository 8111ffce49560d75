/*
 * Reads and writes two Steam leaderboards, "ClearScore" and "ClearTime", as asynchronous chains of
 * find, download and upload calls whose results come back through three CallResult handlers.
 * CurLBEntries and CurLBOperate record which board and which operation the chain is on, and each
 * handler branches on them to pick the next call, so only one chain can run at a time.
 * GetLeaderBoardData downloads a score range and then the clear times of the same users, merging
 * both into RankData before calling back with the list. CheckAndUploadScore reads the player's
 * best score, uploads the new score only if it is higher, then uploads the clear time and reports
 * a numeric code.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using Steamworks;

public class SteamLeaderBoard : MonoBehaviour
{
    /// <summary>
    /// Range kind used by the score download; each GetLeaderBoardData call sets it.
    /// </summary>
    public ELeaderboardDataRequest EDR;

    /// <summary>
    /// Rank rows keyed by Steam user. They are cleared on each download request, filled first from
    /// the score board and then given times.
    /// </summary>
    public Dictionary<CSteamID, RankInfo> RankData = new Dictionary<CSteamID, RankInfo>();

    private int MaxClearScore;
    private int CurClearScore;
    private int CurClearTime;
    /// <summary>
    /// Board handles are cached after the first successful find. A zero m_SteamLeaderboard means
    /// the board is not found yet, which makes the next request call FindLeaderboard first.
    /// </summary>
    private SteamLeaderboard_t ClearScoreLB;
    private SteamLeaderboard_t ClearTimeLB;
    private LBOperate CurLBOperate;
    private LBEntries CurLBEntries;
    private int StartNum;
    private int EndNum;

    private _ResponseRankData ResponseRankData;
    private _ResponseUploadScore ResponseUploadScore;
    /// <summary>
    /// Upload result: 0 when nothing was uploaded and 22 when the score upload failed. Otherwise it
    /// is 1 followed by the clear-time digit: 11 uploaded, 12 failed, 13 time board not found.
    /// </summary>
    private int ResponseUploadCode;

    /// <summary>
    /// Users from the last score download, reused to fetch those same users' clear times.
    /// </summary>
    private CSteamID[] Users;
    /* call_results */
    CallResult<LeaderboardFindResult_t> OnLeaderboardFindResultCallResult;
    CallResult<LeaderboardScoresDownloaded_t> OnLeaderboardDownloadedCallResult;
    CallResult<LeaderboardScoreUploaded_t> OnLeaderboardUploadedCallResult;

    private void ResetData() { }

    #region init

    public void OnEnable()
    {
        // The handlers are created here, before any request, because every request hands its API
        // call to one of them.
        OnLeaderboardFindResultCallResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
        OnLeaderboardDownloadedCallResult = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardDownloaded);
        OnLeaderboardUploadedCallResult = CallResult<LeaderboardScoreUploaded_t>.Create(OnLeaderboardUploaded);
    }

    #endregion

    #region Callback

    void OnLeaderboardFindResult(LeaderboardFindResult_t pCallback, bool bIOFailure)
    {
        // Clear-time lookups happen only as the second step of a chain, after the score step has
        // finished.
        if (CurLBEntries == LBEntries.ClearTime)
        {
            if (pCallback.m_bLeaderboardFound == 0)
            {
                if (CurLBOperate == LBOperate.Download)
                {
                    OnResponseRankData();
                }
                else if (CurLBOperate == LBOperate.Upload)
                {
                    // If the clear-time board is missing after a successful score upload, code 1
                    // becomes 13.
                    ResponseUploadCode = ResponseUploadCode * 10 + 3;
                    OnResponseUploadScore();
                }
            }
            else
            {
                ClearTimeLB = pCallback.m_hSteamLeaderboard;
                if (CurLBOperate == LBOperate.Download)
                {
                    DownloadLBClearTimeEntries();
                }
                else if (CurLBOperate == LBOperate.Upload)
                {
                    // upload cleartime
                    SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(ClearTimeLB, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, CurClearTime, null, 0);
                    OnLeaderboardUploadedCallResult.Set(hSteamAPICall);
                }
            }
        }
        else
        {
            if (pCallback.m_bLeaderboardFound != 0) //0表示未找到
            {
                // When the score board is found, its handle is cached and the chain continues:
                // uploads read the personal best, and downloads fetch the requested range.
                if (CurLBEntries == LBEntries.ClearScore)
                {
                    ClearScoreLB = pCallback.m_hSteamLeaderboard;
                }
                if (CurLBOperate == LBOperate.Upload)
                {
                    GetPersonalMaxScore();
                }
                else if (CurLBOperate == LBOperate.Download)
                {
                    DownloadLBClearScoreEntries();
                }
            }
        }
    }

    void OnLeaderboardDownloaded(LeaderboardScoresDownloaded_t pCallback, bool bIOFailure)
    {
        int Entrycount = pCallback.m_cEntryCount;
        if (Entrycount > 0)
        {
            // Each pass rebuilds Users at the entry count; slots whose entry cannot be read keep a
            // default ID.
            Users = new CSteamID[Entrycount];
            for (int i = 0; i < Entrycount; i++)
            {
                LeaderboardEntry_t MyLBEntry;
                int[] MydetailsInt = new int[Entrycount];
                bool ret = SteamUserStats.GetDownloadedLeaderboardEntry(pCallback.m_hSteamLeaderboardEntries,
                    i, out MyLBEntry, MydetailsInt, Entrycount);
                if (ret)
                {
                    if (CurLBEntries == LBEntries.ClearScore)
                    {
                        if (CurLBOperate == LBOperate.Upload)
                        {
                            // During uploads only the player's own entry is requested, so this
                            // records their stored best.
                            if (MyLBEntry.m_steamIDUser == SteamUser.GetSteamID())
                            {
                                MaxClearScore = MyLBEntry.m_nScore;
                            }
                        }
                        else if (CurLBOperate == LBOperate.Download)
                        {
                            RankInfo tmpInfo = new RankInfo();
                            // The row is added before its fields are set; RankInfo is a class, so
                            // the stored row receives them.
                            RankData.Add(MyLBEntry.m_steamIDUser, tmpInfo);
                            tmpInfo.Rank = MyLBEntry.m_nGlobalRank;
                            tmpInfo.Name = SteamFriends.GetFriendPersonaName(MyLBEntry.m_steamIDUser);
                            tmpInfo.Score = MyLBEntry.m_nScore;
                            Users[i] = MyLBEntry.m_steamIDUser;
                        }
                    }
                    else if (CurLBEntries == LBEntries.ClearTime)
                    {
                        // Times only fill rows created by the score pass; a time for a user
                        // missing from RankData is dropped.
                        if (RankData.ContainsKey(MyLBEntry.m_steamIDUser))
                        {
                            RankInfo tmpInfo = RankData[MyLBEntry.m_steamIDUser];
                            tmpInfo.Time = MyLBEntry.m_nScore;
                            // steamID is set only here, so rows with no time entry keep a default
                            // ID.
                            tmpInfo.steamID = MyLBEntry.m_steamIDUser;
                        }
                    }
                }
            }
            if (CurLBEntries == LBEntries.ClearScore)
            {
                if (CurLBOperate == LBOperate.Download)
                {
                    // With the score rows in place, the chain moves on to the clear-time board for
                    // the same users.
                    DownloadClearTimeLB();
                }
                else if (CurLBOperate == LBOperate.Upload)
                {
                    // Uploads only when the new score beats the stored personal best (the clear
                    // time kept beside it stays that best's); otherwise reports code 0, nothing
                    // uploaded, at once.
                    if (CurClearScore > MaxClearScore)
                    {
                        UploadLB();
                    }
                    else
                    {
                        OnResponseUploadScore();
                    }
                }
            }
            else if (CurLBEntries == LBEntries.ClearTime)
            {
                if (CurLBOperate == LBOperate.Download)
                {
                    OnResponseRankData();
                }
            }
        }
        else
        {
            // With no entries, a player with no stored score uploads directly, an empty score
            // range returns an empty list, and an empty time download returns the score-only rows.
            if (CurLBEntries == LBEntries.ClearScore)
            {
                if (CurLBOperate == LBOperate.Upload)
                {
                    UploadLB();
                }
                else if (CurLBOperate == LBOperate.Download && ResponseRankData != null)
                {
                    ResponseRankData(new List<RankInfo>());
                }
            }
            else if (CurLBEntries == LBEntries.ClearTime)
            {
                if (CurLBOperate == LBOperate.Download)
                {
                    OnResponseRankData();
                }
            }
        }
    }

    void OnLeaderboardUploaded(LeaderboardScoreUploaded_t pCallback, bool bIOFailure)
    {
        if (CurLBEntries == LBEntries.ClearScore)
        {
            if (pCallback.m_bSuccess == 1)
            {
                ResponseUploadCode = 1;
                CurLBEntries = LBEntries.ClearTime;
                // After the score upload succeeds, the chain switches to the time board, finding
                // it first if its handle is not cached.
                if (ClearTimeLB.m_SteamLeaderboard == 0)
                {
                    SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard("ClearTime");
                    OnLeaderboardFindResultCallResult.Set(hSteamAPICall);
                }
                else
                {
                    SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(ClearTimeLB, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, CurClearTime, null, 0);
                    OnLeaderboardUploadedCallResult.Set(hSteamAPICall);
                }
            }
            else
            {
                // Code 22 marks a failed score upload, and the time is not uploaded.
                ResponseUploadCode = 22;
                OnResponseUploadScore();
            }
        }
        else if (CurLBEntries == LBEntries.ClearTime)
        {
            // Appends the time result digit to the leading 1, giving 11 or 12.
            int tmpSucCode = (pCallback.m_bSuccess == 1) ? 1 : 2;
            ResponseUploadCode = ResponseUploadCode * 10 + tmpSucCode;
            OnResponseUploadScore();
        }
    }
    #endregion

    #region functions

    public delegate void _ResponseRankData(List<RankInfo> rankInfos);

    /// <summary>
    /// Starts the download chain. _startNum, _endNum and _EDR go to DownloadLeaderboardEntries, and
    /// _ResponseRankData receives the merged rows.
    /// </summary>
    public void GetLeaderBoardData(int _startNum, int _endNum, ELeaderboardDataRequest _EDR, _ResponseRankData _ResponseRankData)
    {
        StartNum = _startNum;
        EndNum = _endNum;
        EDR = _EDR;
        CurLBEntries = LBEntries.ClearScore;
        CurLBOperate = LBOperate.Download;
        ResponseRankData = _ResponseRankData;
        RankData.Clear();

        if (ClearScoreLB.m_SteamLeaderboard == 0)
        {
            SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard("ClearScore");
            OnLeaderboardFindResultCallResult.Set(hSteamAPICall);
        }
        else
        {
            DownloadLBClearScoreEntries();
        }
    }

    private void DownloadLBClearScoreEntries()
    {
        if (ClearScoreLB.m_SteamLeaderboard != 0)
        {
            SteamAPICall_t hSteamAPICall = SteamUserStats.DownloadLeaderboardEntries(ClearScoreLB, EDR, StartNum, EndNum);
            OnLeaderboardDownloadedCallResult.Set(hSteamAPICall);
        }
    }

    private void DownloadClearTimeLB()
    {
        CurLBEntries = LBEntries.ClearTime;
        CurLBOperate = LBOperate.Download;

        if (ClearTimeLB.m_SteamLeaderboard == 0)
        {
            SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard("ClearTime");
            OnLeaderboardFindResultCallResult.Set(hSteamAPICall);
        }
        else
        {
            DownloadLBClearTimeEntries();
        }
    }

    private void DownloadLBClearTimeEntries()
    {
        if (ClearTimeLB.m_SteamLeaderboard != 0)
        {
            // Fetches times only for the users from the score download, so both boards describe
            // the same players.
            SteamAPICall_t hSteamAPICall = SteamUserStats.DownloadLeaderboardEntriesForUsers(ClearTimeLB, Users, Users.Length);
            OnLeaderboardDownloadedCallResult.Set(hSteamAPICall);
        }
    }

    private void UploadLB()
    {
        // ForceUpdate replaces the stored score even if it is lower; the MaxClearScore comparison
        // before this call is what limits uploads to new bests.
        if (ClearScoreLB.m_SteamLeaderboard != 0)
        {
            // upload score 
            SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(ClearScoreLB, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, CurClearScore, null, 0);
            OnLeaderboardUploadedCallResult.Set(hSteamAPICall);
        }
    }

    /// <summary>
    /// Looks up the player's best score, uploads only if the new score beats it, then uploads the
    /// clear time; the result code goes to the callback.
    /// </summary>
    public void CheckAndUploadScore(int clearScore, int clearTime, _ResponseUploadScore _ResponseUploadScore = null)
    {
        // ResponseUploadCode starts at 0, so 0 is the code reported when the new score is not
        // higher.
        ResponseUploadScore = _ResponseUploadScore;
        ResponseUploadCode = 0;
        CurClearScore = clearScore;
        CurClearTime = clearTime;
        CurLBEntries = LBEntries.ClearScore;
        CurLBOperate = LBOperate.Upload;
        if (ClearScoreLB.m_SteamLeaderboard == 0)
        {
            SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard("ClearScore");
            OnLeaderboardFindResultCallResult.Set(hSteamAPICall);
        }
        else
        {
            GetPersonalMaxScore();
        }
    }

    private void GetPersonalMaxScore()
    {
        if (ClearScoreLB.m_SteamLeaderboard != 0)
        {
            // Asks only for the player's own entry; an empty result means no score is stored yet.
            CSteamID[] tmpUsers = { SteamUser.GetSteamID() };
            SteamAPICall_t hSteamAPICall = SteamUserStats.DownloadLeaderboardEntriesForUsers(ClearScoreLB, tmpUsers, tmpUsers.Length);
            OnLeaderboardDownloadedCallResult.Set(hSteamAPICall);
        }
    }

    private void OnResponseRankData()
    {
        if (RankData != null)
        {
            // The list is not sorted here; each row carries its own Rank.
            List<RankInfo> tmpRI = new List<RankInfo>(RankData.Values);
            if (ResponseRankData != null)
            {
                ResponseRankData(tmpRI);
            }
        }
    }

    public delegate void _ResponseUploadScore(int responseUploadCode);

    private void OnResponseUploadScore()
    {
        if (ResponseUploadScore != null)
        {
            ResponseUploadScore(ResponseUploadCode);
        }

        ShowUploadResult(ResponseUploadCode);
    }

    void ShowUploadResult(int responseUploadCode)
    {
        // Splits the code into digits. For example, 12 gives score digit 1 and time digit 2, which
        // logs a score success and a time failure.
        int sucCode = responseUploadCode / 10;
        int timeCode = responseUploadCode % 10;

        if (sucCode == 1)
        {
            Debug.LogError("upload clearScore success");
        }
        else
        {
            Debug.LogError("upload clearScore fail");
        }
        if (timeCode == 1)
        {
            Debug.LogError("upload clearTime success");
        }
        else
        {
            Debug.LogError("upload clearTime fail");
        }
    }
    #endregion
}

#region RankInfo
/// <summary>
/// A leaderboard row: rank and score come from the score board, the display name from Steam
/// friends, and the time and steamID from the time board.
/// </summary>
public class RankInfo
{
    public int Rank;
    public string Name;
    public int Score;
    public int Time;
    public CSteamID steamID;
}
#endregion
