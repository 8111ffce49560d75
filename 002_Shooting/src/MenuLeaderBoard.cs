/*
 * Shows Steam leaderboard rows ten at a time in three views: global, around the player and
 * friends. Submit cycles through the views and horizontal input turns pages. Awake builds two
 * pools of ten text rows and requests the first global page. RequestLeaderBoard hides the rows,
 * shows the loading marker and bumps RequestID. The Steam callback ResponseLBData bumps
 * ResponseID, stores the page in the current view's cache and has ShowDataUI lay the rows out.
 * Paging and view switches are ignored while the two counters differ, and Cancel slides everything
 * out and hands control back to the parent menu.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Steamworks;
using TMPro;
using Shooting;
using Shooting.Data;
using Shooting.Menu;

public class MenuLeaderBoard : BaseMenu
{
    /// <summary>
    /// Horizontal value from the previous handled frame; a page turn fires only when the raw axis
    /// changes, so holding a direction turns a single page.
    /// </summary>
    float lastAxisX;
    /// <summary>
    /// Row templates: Item1 holds the rank, date and score text and Item2 the name; both need
    /// TextMeshProUGUI and MoveToPoint components.
    /// </summary>
    public GameObject Item1;
    public GameObject Item2;

    /// <summary>
    /// Shown from each request until the reply matching the newest request arrives.
    /// </summary>
    public GameObject Loading;

    public GameObject BG;

    public GameObject Description;

    ColorLerp GameTitle;

    TitleBlurCtrl Background;

    Vector3 MenuTitleOriPos;

    SpriteRenderer MenuTitleSR;

    Vector3 DescriptionOriPos;

    public Sprite Sprite_Global;
    public Sprite Sprite_Friends;
    public Sprite Sprite_My;

    GameObject[] Item1Arr;
    GameObject[] Item2Arr;

    /// <summary>
    /// Rows per page and size of both row pools.
    /// </summary>
    readonly int OnePageCount = 10;

    /// <summary>
    /// Last page received for each view; null means that view has not loaded yet. Submit redraws
    /// the global and friends pages from these caches without a new request.
    /// </summary>
    List<RankInfo> GlobalData;
    List<RankInfo> FriendsData;
    List<RankInfo> AroundData;

    /// <summary>
    /// Current view; it also decides which cache a reply fills.
    /// </summary>
    ELeaderboardDataRequest CurReqState;

    /// <summary>
    /// Rank range for the next request. Paged requests use CurStart..CurStart+10, e.g. 11..21, one
    /// more rank than a page shows, and the right-arrow check treats more than OnePageCount rows as
    /// proof that a next page exists.
    /// </summary>
    int CurStart = 1;
    int CurEnd;

    /// <summary>
    /// Friends paging counts pages here instead of reading ranks from the data; CurStart is rebuilt
    /// from it when the cached friends view is shown again.
    /// </summary>
    int CurPage_friends = 1;

    /// <summary>
    /// True until the first around-player reply has been trimmed; after that, around-player pages
    /// are requested as absolute Global ranges.
    /// </summary>
    bool IsHomePage_my = true;

    /// <summary>
    /// Equal counters mean no request is outstanding; input paging waits for them to match.
    /// </summary>
    int RequestID;
    int ResponseID;

    void Awake()
    {
        // Clears the main-menu flag, hides the game title and blurs the background; the Cancel
        // task restores all three.
        MenuMainTouhou.OnMainMenu = false;

        GameTitle = GameObject.FindWithTag("GameTitle").GetComponent<ColorLerp>();
        GameTitle.DestAlpha = 0.0f;

        Background = GameObject.FindWithTag("BlurablePlane").GetComponent<TitleBlurCtrl>();
        Background.OnBlur = true;

        MenuTitleOriPos = MenuTitle.transform.localPosition;
        MenuTitleSR = MenuTitle.GetComponent<SpriteRenderer>();

        // Pools are built once and reused by every page; HideAllItem and ShowDataUI index them
        // 0..9.
        Item1Arr = new GameObject[OnePageCount];
        Item2Arr = new GameObject[OnePageCount];

        for (int i = 0; i < OnePageCount; i++)
        {
            GameObject ObjItem1 = GameObject.Instantiate(Item1, MenuCanvas.transform);
            Item1Arr[i] = ObjItem1;

            GameObject ObjItem2 = GameObject.Instantiate(Item2, MenuCanvas.transform);
            Item2Arr[i] = ObjItem2;
        }

        Description.GetComponent<UnityEngine.UI.Button>().Select();
        DescriptionOriPos = Description.transform.localPosition;
        // Kept hidden until ShowDataUI first fills the rows, which also shows it 4 units below its
        // original position.
        Description.SetActive(false);

        CurReqState = ELeaderboardDataRequest.Global;

        CurStart = 1;
        // First global page requests ranks 1..11.
        CurEnd = CurStart + OnePageCount;

        RequestLeaderBoard();
    }

    void HideAllItem()
    {
        // Deactivates every pooled row while a request is pending; ShowDataUI reactivates all ten.
        if (Item1Arr.Length != OnePageCount || Item2Arr.Length != OnePageCount)
            return;

        for (int i = 0; i < OnePageCount; i++)
        {
            Item1Arr[i].SetActive(false);
            Item2Arr[i].SetActive(false);
        }
    }

    void Update()
    {

        // Checked before the request guard, so Cancel works while a page is loading. It slides the
        // title, description and rows up, fades the backdrop, and the Task given to
        // WaitToStart(18) restores the title, blur and main-menu flag, reselects the parent's
        // button and destroys this menu.
        if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
        {
            SoundManager.Instance.SoundPlay("se_cancel00.wav");
            MenuTitle.GetComponent<MoveToPoint2>().DestPoint.y = 627f;
            Description.GetComponent<MoveToPoint2>().DestPoint.y = DescriptionOriPos.y - 4.0f;
            for (int i = 0; i < Item1Arr.Length; i++)
            {
                Item1Arr[i].GetComponent<MoveToPoint>().DestPoint.y = 700;
                Item2Arr[i].GetComponent<MoveToPoint>().DestPoint.y = 700;
            }
            BG.GetComponent<ImageFade>().StartFadeOut();

            Task = () =>
            {
                MenuMainTouhou.OnMainMenu = true;
                GameTitle.DestAlpha = 1.0f;
                Background.OnBlur = false;

                ParentMenu.SetActive(true);
                ParentButton.GetComponent<UnityEngine.UI.Button>().Select();
                ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                Destroy(this.gameObject);
            };
            WaitToStart(18);
        }


        // Every reply increments ResponseID, even one for an older request, so input resumes once
        // replies catch up with requests.
        if (RequestID != ResponseID)
            return;

        float AxisX = Input.GetAxisRaw("Horizontal");
        Debug.Log(AxisX);
        // Left turns back a page. Friends pages step back by page number; global and around-player
        // pages step back from the first rank actually shown.
        if (AxisX < 0.0f && lastAxisX != AxisX)
        {
            SoundManager.Instance.SoundPlay("se_ok00");
            // negative
            if (CurReqState == ELeaderboardDataRequest.Friends)
            {
                if (CurPage_friends > 1)
                {
                    CurStart -= OnePageCount;
                    CurEnd = CurStart + OnePageCount;
                    CurPage_friends--;
                    RequestLeaderBoard();
                }
            }
            else
            {
                List<RankInfo> curData = new List<RankInfo>();
                if (CurReqState == ELeaderboardDataRequest.Global)
                {
                    curData = GlobalData;
                }
                else if (CurReqState == ELeaderboardDataRequest.GlobalAroundUser)
                {
                    curData = AroundData;
                }

                if (curData != null)
                {
                    // Steps back only when the shown page starts at rank 11 or later. A page
                    // starting at 21 requests 11..21, a page starting at 1 stays, and an empty
                    // page gives 0 and also stays.
                    CurStart = curData.Count > 0 ? curData[0].Rank : 0;

                    if (CurStart >= 11)
                    {
                        CurStart -= OnePageCount;
                        CurEnd = CurStart + OnePageCount;

                        RequestLeaderBoard();
                    }
                }
            }
        }
        else if (AxisX > 0.0f && lastAxisX != AxisX)
        {
            SoundManager.Instance.SoundPlay("se_ok00");
            // positive
            List<RankInfo> curData = new List<RankInfo>();
            if (CurReqState == ELeaderboardDataRequest.Global)
            {
                curData = GlobalData;
            }
            else if (CurReqState == ELeaderboardDataRequest.GlobalAroundUser)
            {
                curData = AroundData;
            }
            else if (CurReqState == ELeaderboardDataRequest.Friends)
            {
                curData = FriendsData;
            }

            // A page with more than OnePageCount rows means the extra rank belongs to the next
            // page.
            if (curData != null && curData.Count > OnePageCount)
            {
                if (CurReqState == ELeaderboardDataRequest.Friends)
                {
                    CurPage_friends++;
                }
                // The first around-player request used -10..10 instead of ranks, so paging
                // restarts from the first rank shown. For example, a trimmed page starting at 21
                // moves on to 31..41.
                if (CurReqState == ELeaderboardDataRequest.GlobalAroundUser)
                {
                    CurStart = curData[0].Rank;
                }

                CurStart = CurStart + OnePageCount;
                CurEnd = CurStart + OnePageCount;
                RequestLeaderBoard();
            }
        }        
        else if (Input.GetButtonDown("Submit"))
        {
            SoundManager.Instance.SoundPlay("se_ok00");
            if (CurReqState == ELeaderboardDataRequest.Global)
            {
                // Entering the around-player view always requests again with IsHomePage_my reset,
                // so the reply is trimmed to the player's block again.
                IsHomePage_my = true;
                CurReqState = ELeaderboardDataRequest.GlobalAroundUser;
                CurStart = -10;
                CurEnd = 10;
                RequestLeaderBoard();
                MenuTitle.transform.localPosition = MenuTitleOriPos;
                MenuTitleSR.sprite = Sprite_My;
            }
            else if (CurReqState == ELeaderboardDataRequest.GlobalAroundUser)
            {
                MenuTitle.transform.localPosition = MenuTitleOriPos;
                MenuTitleSR.sprite = Sprite_Friends;
                CurReqState = ELeaderboardDataRequest.Friends;
                if (FriendsData == null)
                {
                    CurStart = 1;
                    CurEnd = CurStart + OnePageCount;
                    CurPage_friends = 1;
                    RequestLeaderBoard();
                }
                else
                {
                    ShowDataUI(FriendsData);
                    // Puts CurStart back to the start of the cached friends page, which the
                    // around-player view overwrote, so paging continues from that page.
                    CurStart = 1 + (CurPage_friends - 1) * OnePageCount;
                    CurEnd = CurStart + OnePageCount;
                }
            }
            else if (CurReqState == ELeaderboardDataRequest.Friends)
            {
                MenuTitle.transform.localPosition = MenuTitleOriPos;
                MenuTitleSR.sprite = Sprite_Global;
                CurReqState = ELeaderboardDataRequest.Global;
                if (GlobalData == null)
                {
                    CurStart = 1;
                    CurEnd = CurStart + OnePageCount;
                    RequestLeaderBoard();
                }
                else
                {
                    ShowDataUI(GlobalData);
                    // Resumes from the first cached global rank, or from 1 if the cached page is
                    // empty.
                    CurStart = GlobalData.Count > 0 ? GlobalData[0].Rank : 1;
                    CurEnd = CurStart + OnePageCount;
                }
            }
        }        

        lastAxisX = AxisX;
    }

    /// <summary>
    /// The rows are cleared and the loading marker shown even when Steam is not initialised; then
    /// no request goes out and RequestID stays unchanged, so input is not blocked.
    /// </summary>
    void RequestLeaderBoard()
    {
        HideAllItem();
        Loading.SetActive(true);

        if (SteamManager.Initialized)
        {
            RequestID++;

            // After the first around-player reply, CurStart holds absolute ranks, so those pages
            // go out as Global ranges while the reply still lands in AroundData because
            // CurReqState is unchanged.
            if (CurReqState == ELeaderboardDataRequest.GlobalAroundUser && IsHomePage_my == false)
            {
                SteamManager.Instance.SteamLeaderBoard.GetLeaderBoardData(CurStart, CurEnd, ELeaderboardDataRequest.Global,
                     new SteamLeaderBoard._ResponseRankData(ResponseLBData));
            }
            else
            {
                SteamManager.Instance.SteamLeaderBoard.GetLeaderBoardData(CurStart, CurEnd, CurReqState,
                     new SteamLeaderBoard._ResponseRankData(ResponseLBData));
            }
        }
    }



    void ResponseLBData(List<RankInfo> rankInfos)
    {
        // Unity's overloaded == reports a destroyed component as null, so a reply that arrives
        // after Cancel destroyed this menu is dropped.
        if (this == null)
            return;

        // Only the reply matching the newest request hides the marker; an older reply is still
        // stored and drawn below.
        ResponseID++;
        if (RequestID == ResponseID)
        {
            Loading.SetActive(false);
        }

        switch (CurReqState)
        {
            case ELeaderboardDataRequest.Global:
                GlobalData = rankInfos;
                break;
            case ELeaderboardDataRequest.GlobalAroundUser:
                // Drops the rows before the player's block of ten. The scan stops at the player's
                // own row and moves index past each rank divisible by 10, so ranks 17..37 around a
                // player at rank 27 are cut to start at 21. If the player's row is absent, index
                // ends after the last multiple of ten.
                if (IsHomePage_my)
                {
                    IsHomePage_my = false;
                    CSteamID steamId = SteamUser.GetSteamID();
                    int index = 0;
                    for (int i = 0; i < rankInfos.Count; i++)
                    {
                        if (rankInfos[i].steamID == steamId)
                        {
                            break;
                        }
                        if (rankInfos[i].Rank % 10 == 0)
                        {
                            index = i + 1;
                        }
                    }
                    AroundData = rankInfos.GetRange(index, rankInfos.Count - index);
                    rankInfos = AroundData;
                }
                else
                {
                    AroundData = rankInfos;
                }
                break;
            case ELeaderboardDataRequest.Friends:
                FriendsData = rankInfos;
                break;
        }

        ShowDataUI(rankInfos);
    }

    /// <summary>
    /// Draws all ten pooled rows, with dashes past the data, so only the first OnePageCount entries
    /// appear. Every pair starts at y 250 (name 14 lower), and MoveToPoint targets 60 apart make
    /// the rows slide down; row 2 targets y 130.
    /// </summary>
    void ShowDataUI(List<RankInfo> rankInfos)
    {
        int count = rankInfos.Count;
        float offsetY1 = 250f;
        float offsetY2 = -14f;
        float offsetY3 = 60;
        for (int i = 0; i < OnePageCount; i++)
        {
            GameObject Obj1 = Item1Arr[i];
            GameObject Obj2 = Item2Arr[i];

            TextMeshProUGUI text1 = Obj1.GetComponent<TextMeshProUGUI>();
            TextMeshProUGUI text2 = Obj2.GetComponent<TextMeshProUGUI>();
            Obj1.SetActive(true);
            Obj2.SetActive(true);

            if (i < count)
            {
                RankInfo info = rankInfos[i];

                // Rank is padded to 6 characters and score to 10 so the columns line up; the date
                // comes from GetClearTime.
                text1.SetText(info.Rank.ToString().PadRight(6) + "                          " + GetClearTime(info.Time).ToString("yyyy/MM/dd") + "     " + info.Score.ToString().PadLeft(10));
                RectTransform rectTrans = Obj1.GetComponent<RectTransform>();
                rectTrans.localPosition = new Vector3(0, offsetY1, 0);
                MoveToPoint movingToPoint1 = Item1Arr[i].GetComponent<MoveToPoint>();
                movingToPoint1.DestPoint = new Vector2(0f, offsetY1 - offsetY3 * i);


                text2.SetText("                          " + GetName(info.Name));
                RectTransform rectTrans2 = Obj2.GetComponent<RectTransform>();
                rectTrans2.localPosition = new Vector3(-0, offsetY1 + offsetY2, 0);
                MoveToPoint movingToPoint2 = Obj2.GetComponent<MoveToPoint>();
                movingToPoint2.DestPoint = new Vector2(-0f, offsetY1 + offsetY2 - offsetY3 * i);
            }
            else
            {
                text1.SetText("------                          ----/--/--     ----------");
                RectTransform rectTrans = Obj1.GetComponent<RectTransform>();
                rectTrans.localPosition = new Vector3(0, offsetY1, 0);
                MoveToPoint movingToPoint1 = Item1Arr[i].GetComponent<MoveToPoint>();
                movingToPoint1.DestPoint = new Vector2(0f, offsetY1 - offsetY3 * i);

                text2.SetText("                          ----------");
                RectTransform rectTrans2 = Obj2.GetComponent<RectTransform>();
                rectTrans2.localPosition = new Vector3(-0, offsetY1 + offsetY2, 0);
                MoveToPoint movingToPoint2 = Obj2.GetComponent<MoveToPoint>();
                movingToPoint2.DestPoint = new Vector2(-0f, offsetY1 + offsetY2 - offsetY3 * i);
            }
        }
        // The first filled page shows the description once, 4 units below its original position.
        if (Description.activeSelf == false)
        {
            Description.SetActive(true);
            Description.transform.localPosition = new Vector3(0, DescriptionOriPos.y - 4.0f, 0);
        }
    }

    /// <summary>
    /// Adds the stored value as whole minutes to the fixed DateTime below; only the day is
    /// displayed, so 1440 minutes moves the date one day on.
    /// </summary>
    DateTime GetClearTime(int totalMinutes)
    {
        TimeSpan span = TimeSpan.FromMinutes(totalMinutes);
        DateTime clearTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).Add(span);

        return clearTime;
    }

    /// <summary>
    /// Cuts a name to at most 20 width units, counting CJK and fullwidth characters as 2 and others
    /// as 1, and appends ".." when it cuts. For example, 11 CJK characters reach 22 on the 11th, so
    /// 10 are kept plus ".."; a 20-letter Latin name stays whole.
    /// </summary>
    string GetName(string name)
    {
        char[] chars = name.ToCharArray();
        int strWidth = 0;
        int strLength = chars.Length;
        for (int i = 0; i < chars.Length; i++)
        {
            char c = chars[i];
            if (c >= 0x4E00 && c <= 0x9FBB || // CJK Ideographs
                c >= 0xFF00 && c <= 0xFFEF || // Halfwidth and Fullwidth Forms
                c >= 0x2E80 && c <= 0x2EFF || // CJK Radicals Supplement
                c >= 0x3000 && c <= 0x303F || // CJK Symbols and Punctuation
                c >= 0x31C0 && c <= 0x31EF)   // CJK Strokes
                strWidth += 2;
            else
                strWidth++;

            if (strWidth > 20)
            {
                strLength = i;
                break;
            }
        }

        name = name.Substring(0, strLength);
        if (strLength != chars.Length)
        {
            name += "..";
        }

        return name;
    }
}
