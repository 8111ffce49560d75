/*
 * Shows the player's record screen for Extra runs with Reimu: a paged list of score entries, then
 * spell card capture counts, plus totals for starts, play time and clears. Awake hides the game
 * title, blurs the background, loads the saved player data, filters its three histories and builds
 * ten reusable row pairs that every page rewrites. Update moves one page counter through the score
 * pages and then the spell card pages before wrapping. On cancel it slides everything out and
 * hands control back to the parent menu. OnMainMenu, the title alpha and the blur are switched on
 * entry and switched back on exit.
 */
using Shooting.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class MenuPlayerData : BaseMenu
    {
        public TMP_FontAsset TMPFontAsset1, TMPFontAsset2;
        public GameObject BG;
        public GameObject Title;
        public GameObject Item1;
        public GameObject Item2;
        public GameObject DescriptionGroup;
        public TextMeshPro StartTimesText;
        public TextMeshPro PlayTimeText;
        public TextMeshPro ClearTimesText;
        public TextMeshPro NoContitueClearTimesText;
        private string PreStrSpell;
        private ColorLerp GameTitle;
        private TitleBlurCtrl Background;
        /// <summary>
        /// Ten rows each, created once in Awake and rewritten by every page. item1Arr holds the
        /// main text line; item2Arr holds the spell card name line, which only spell pages show.
        /// </summary>
        private GameObject[] item1Arr;
        private GameObject[] item2Arr;
        private List<ScoreHistory> Slist;
        private List<SpellCardHistory> SClist;
        private List<ClearHistory> Clist;
        /// <summary>
        /// CurPage counts across both lists. Pages 0 to Pages_S - 1 show scores and the next
        /// Pages_SC pages show spell cards.
        /// </summary>
        private int CurPage;
        private int Pages_S;
        private int Pages_SC;

        private void Awake()
        {
            MenuMainTouhou.OnMainMenu = false;
            GameTitle = GameObject.FindWithTag("GameTitle").GetComponent<ColorLerp>();
            GameTitle.DestAlpha = 0;
            Background = GameObject.FindWithTag("BlurablePlane").GetComponent<TitleBlurCtrl>();
            Background.OnBlur = true;
            SetParentInterface();
            PlayerData_Touhou PD = PlayerData_Touhou.LoadORCreate();
            // All three lists keep only Extra-rank entries whose plane full name is "Reimu", using
            // the predicates at the end of the class.
            Slist = PD.S_History.FindAll(FindScore);
            SClist = PD.SC_History.FindAll(FindSC);
            Clist = PD.C_History.FindAll(FindClear);
            // Ten rows per page, rounded up. For example, 23 score entries give 2.3, so 3 pages,
            // and the last page shows 3 rows.
            Pages_S = Mathf.CeilToInt(Slist.Count / 10f);
            Pages_SC = Mathf.CeilToInt(SClist.Count / 10f);
            PreStrSpell = "                                           ";
            item1Arr = new GameObject[10];
            item2Arr = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {

                // Each row is parented to MenuCanvas. The pair is appended together, so
                // MenuItemObjList alternates main line and name line, and index 0 is the first
                // main row.
                GameObject Item = Instantiate(Item1, MenuCanvas.transform);
                item1Arr[i] = Item;
                GameObject ItemSecond = Instantiate(Item2, MenuCanvas.transform);
                item2Arr[i] = ItemSecond;

                MenuItemObjList.Add(Item);
                MenuItemObjList.Add(ItemSecond);
            }
            CurPage = 0;
            ShowScoreInfo();
            // PlayingTime is divided by 60 three times for hours, so it counts sixtieths of a
            // second. For example, 216000 gives 216000/216000 = 1 hour, (3600/60)%60 = 0 minutes
            // and 3600%60 = 0 seconds, so the text is "01:00:00".
            var x = Clist[0].PlayingTime;
            int h = (int)(x / 60L / 60 / 60);
            int m = (int)((x / 60L / 60) % 60);
            int s = (int)((x / 60L) % 60);
            string PlayTime = h.ToString("d2") + ":" + m.ToString("d2") + ":" + s.ToString("d2");

            // The four totals come from the first filtered clear record only.
            StartTimesText.text = Clist[0].StartTimes.ToString();
            PlayTimeText.text = PlayTime;
            ClearTimesText.text = Clist[0].ClearTimes.ToString();
            NoContitueClearTimesText.text = Clist[0].NoContinueClearTimes.ToString();

            MenuItemObjList[0].GetComponent<Button>().Select();
            // The description group is placed 4 units below its scene position when the screen
            // opens.
            DescriptionGroup.transform.localPosition = new Vector3(0, DescriptionGroup.transform.localPosition.y - 4, 0);
        }
        private void Update()
        {
            if (Input.GetButtonDown("Submit"))
            {
                GetComponent<MenuSoundPlay>().SoundPlay();
                // The counter wraps after the last spell card page. With 3 score pages and 2 spell
                // pages, Submit steps 0,1,2 (scores), then 3,4 (spells), then back to 0.
                CurPage = CurPage == Pages_S + Pages_SC - 1 ? 0 : CurPage + 1;
                if (CurPage < Pages_S)
                    ShowScoreInfo();
                else
                    ShowSpellInfo();
            }
            else if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
            {
                SoundManager.Instance.SoundPlay("se_cancel00.wav");
                // On exit the title slides to y 6, the description group drops a further 4 units,
                // every row slides to y 700 and the backdrop fades out.
                Title.GetComponent<MoveToPoint2>().DestPoint.y = 6;
                DescriptionGroup.GetComponent<MoveToPoint2>().DestPoint.y = DescriptionGroup.transform.localPosition.y - 4;
                for (int i = 0; i < MenuItemObjList.Count; i++)
                    MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.y = 700;
                BG.GetComponent<ImageFade>().StartFadeOut();
                // The return is stored in Task instead of run at once, and WaitToStart(18) is
                // called after it. The teardown undoes each change Awake made, reactivates the
                // parent menu, reselects its button, re-enables its items and destroys this menu.
                Task = () =>
                {
                    MenuMainTouhou.OnMainMenu = true;
                    GameTitle.DestAlpha = 1;
                    Background.OnBlur = false;
                    ParentMenu.SetActive(true);
                    ParentButton.GetComponent<Button>().Select();
                    ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                    Destroy(this.gameObject);
                };
                WaitToStart(18);
            }
        }
        private void ShowScoreInfo()
        {
            float StartPosY = 290f;
            float StartPosDiv = 60f;
            // The slice starts at CurPage * 10 and is capped at ten rows. With 23 entries on page
            // 2, StartIndex is 20 and limit is 3, so rows 0 to 2 show entries 21 to 23 and rows 3
            // to 9 are hidden.
            int StartIndex = CurPage * 10;
            int limit = Slist.Count - CurPage * 10;
            limit = limit > 10 ? 10 : limit;
            for (int i = 0; i < 10; i++)
            {
                if (i < limit)
                {
                    item1Arr[i].SetActive(true);
                    TextMeshProUGUI Item = item1Arr[i].GetComponent<TextMeshProUGUI>();
                    // The shown rank is the 1-based position in the whole filtered list, padded to
                    // 3 characters.
                    string text = (i + 1 + StartIndex).ToString().PadRight(3);
                    Item.text = text + Slist[i + StartIndex].Data2DrawString();
                    RectTransform rect = item1Arr[i].GetComponent<RectTransform>();
                    // Each row is reset to y 700 and slides to 290 - 60i, so row 0 lands at 290
                    // and row 9 at -250.
                    rect.localPosition = new Vector3(0, 700, 0);
                    MoveToPoint m1 = item1Arr[i].GetComponent<MoveToPoint>();
                    m1.DestPoint = new Vector2(0, StartPosY - StartPosDiv * i);
                    Item.color = Color.white;
                }
                else
                {
                    item1Arr[i].SetActive(false);
                }
                // Score pages never use the name line.
                item2Arr[i].SetActive(false);
            }
        }
        private void ShowSpellInfo()
        {
            float StartPosY = 290f;
            float StartPosX = -14;
            float StartPosDiv = 60f;
            // Spell pages are numbered after the score pages, so Pages_S is subtracted before
            // indexing. With Pages_S = 3, page 4 starts at SClist[10].
            int StartIndex = (CurPage - Pages_S) * 10;
            int limit = SClist.Count - (CurPage - Pages_S) * 10;
            limit = limit > 10 ? 10 : limit;
            for (int i = 0; i < 10; i++)
            {
                if (i < limit)
                {
                    item1Arr[i].SetActive(true);
                    SpellCardHistory SCH = SClist[i + StartIndex];
                    TextMeshProUGUI Item = item1Arr[i].GetComponent<TextMeshProUGUI>();
                    string text = SCH.Index.ToString().PadRight(3);
                    // Captures and attempts are zero-padded to 3 digits and right-aligned in 51
                    // characters. For example, Recorded 2 and History 15 give "002/015" at the
                    // right end of the line.
                    string captures = (SCH.Recorded.ToString().PadLeft(3,'0') + "/" + SCH.History.ToString().PadLeft(3, '0')).PadLeft(51);
                    Item.text = text + captures;
                    RectTransform rect = item1Arr[i].GetComponent<RectTransform>();
                    // Unlike score rows, these start at the first row's height and spread
                    // downward.
                    rect.localPosition = new Vector3(0, StartPosY, 0);
                    MoveToPoint m1 = item1Arr[i].GetComponent<MoveToPoint>();
                    m1.DestPoint = new Vector2(0, StartPosY - StartPosDiv * i);

                    item2Arr[i].SetActive(true);
                    TextMeshProUGUI Item2 = item2Arr[i].GetComponent<TextMeshProUGUI>();
                    // The name line sits 60 units left of and 14 units below its main line, and
                    // follows it down by the same 60-unit spacing.
                    Item2.text = PlayerData_Touhou.SCNameMapCN[SCH.Name];
                    RectTransform rect2 = item2Arr[i].GetComponent<RectTransform>();
                    rect2.localPosition = new Vector3(-60, StartPosY + StartPosX, 0);
                    MoveToPoint m2 = item2Arr[i].GetComponent<MoveToPoint>();
                    m2.DestPoint = new Vector2(-60, StartPosY + StartPosX - StartPosDiv * i);


                    // Cards captured at least once are tinted light blue on both lines; uncaptured
                    // ones stay white.
                    Item.color = SCH.Recorded == 0 ? Color.white : new Color(0.6f, 0.9f, 1);
                    Item2.color = Item.color;
                }
                else
                    item1Arr[i].SetActive(false);
                // Name lines past the last entry are hidden along with their main lines.
                if(i>=limit)
                    item2Arr[i].SetActive(false);
            }
        }

        /// <summary>
        /// Used with List.FindAll in Awake. All three predicates keep the same rank and plane, so
        /// the three lists describe the same kind of run.
        /// </summary>
        public bool FindScore(ScoreHistory SH)
        {
            return SH.Rank == DifficultLevel.Extra && SH.MyPlaneFullName == "Reimu";
        }
        public bool FindClear(ClearHistory CH)
        {
            return CH.Rank == DifficultLevel.Extra && CH.MyPlaneFullName == "Reimu";
        }
        public bool FindSC(SpellCardHistory SCH)
        {
            return SCH.Rank == DifficultLevel.Extra && SCH.MyPlaneFullName == "Reimu";
        }
    }
}
