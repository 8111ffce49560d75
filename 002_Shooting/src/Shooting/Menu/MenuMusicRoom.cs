/*
 * Builds the music room menu. Awake hides the game title, blurs the background and creates one
 * item per row of musicRoomData. Each item stops the current BGM, loads its own track and shows
 * its description. The items are linked for wrap-around keyboard navigation, and the first one is
 * selected. Pressing Pause or Cancel slides everything away, fades the backdrop and stores a Task
 * that brings back the title, background and parent menu before this menu is destroyed, then calls
 * WaitToStart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Shooting.Menu
{
  public class MenuMusicRoom : BaseMenu
  {
    public GameObject BG;
    public GameObject Title;
    public GameObject Items;
    public GameObject MenuMusicRoomItem;
    public AudioVisualizer AudioVisualizer;

    public TMPro.TextMeshProUGUI TMP;
    public GameObject Description;
    private ColorLerp GameTitle;
    private TitleBlurCtrl Background;

    /// <summary>
    /// Each row is one track. Column 0 is the item's sprite name, column 1 is the BGM prefab name
    /// given to BGMPlayer, and column 2 is the rich-text description shown in TMP.
    /// </summary>
    string[,] musicRoomData = new string[3, 3]{
      { "BGM_Name_0", "Op00",  "标题菜单曲                          作曲：青木 \n喜闻乐见的456，我真是太摸了。 \n<font=\"DFMrg5_1 SDF\">いつものF→G→Am。地味すぎるのでは？<font=\"DFMrg5_1 SDF\">"},
      { "BGM_Name_1", "Stage00",  "道中曲                              作曲：青木 \n十分东方，十分ex道中。 \n<font=\"DFMrg5_1 SDF\">非常に東方っぽくて、非常にex道中っぽい。<font=\"DFMrg5_1 SDF\">"},
      { "BGM_Name_2", "Boss00",  "Boss曲                              作曲：青木 \n已经完全放飞自我了，东方风不存在了。\n<font=\"DFMrg5_1 SDF\">東方風はどこ…？ここ…？<font=\"DFMrg5_1 SDF\">"},
    };



    private void Awake()
    {
      // These title, background and main-menu changes are what the Task built in Update reverses,
      // so the two places must stay paired.
      MenuMainTouhou.OnMainMenu = false;
      GameTitle = GameObject.FindWithTag("GameTitle").GetComponent<ColorLerp>();
      GameTitle.DestAlpha = 0;
      Background = GameObject.FindWithTag("BlurablePlane").GetComponent<TitleBlurCtrl>();
      Background.OnBlur = true;


      SetParentInterface();
      int OptionsCount = musicRoomData.GetLength(0);
      for (int i = 0; i < OptionsCount; i++)
      {
        GameObject NewOption = Instantiate(MenuMusicRoomItem, Items.transform);
        // These are copied into locals inside the loop so each lambda captures its own row.
        // Capturing i would see the value left after the loop, 3, which is past the last row.
        string fileName = musicRoomData[i, 1];
        string text = musicRoomData[i, 2];
        NewOption.GetComponent<MenuMusicRoomItem>().SetTexture(musicRoomData[i, 0]);
        NewOption.GetComponent<MenuMusicRoomItem>().FileName = fileName;
        // Items stack 70 units apart, starting from y 205, so the three rows land at 205, 135 and
        // 65.
        NewOption.GetComponent<MoveToPoint>().DestPoint = new Vector2(-580, 205 - 70 * (i));
        NewOption.GetComponent<MenuMusicRoomItem>().Task = () => { BGMPlayer.Instance.Stop(); BGMPlayer.Instance.ChangeBGMPrefabs(fileName); SetTMPText(text); };
        MenuItemObjList.Add(NewOption);

      }
      for (int i = 0; i < OptionsCount; i++)
      {
        var nn = new Navigation();
        nn.mode = Navigation.Mode.Explicit;
        // The neighbours wrap around. With 3 items, item 0 goes up to item 2, and item 2 goes down
        // to item 0.
        int a = i - 1 < 0 ? i - 1 + OptionsCount : i - 1;
        int b = i + 1 >= OptionsCount ? i + 1 - OptionsCount : i + 1;
        nn.selectOnUp = MenuItemObjList[a].GetComponent<Button>();
        nn.selectOnDown = MenuItemObjList[b].GetComponent<Button>();
        MenuItemObjList[i].GetComponent<Button>().navigation = nn;
      }
      MenuItemObjList[0].GetComponent<Button>().Select();

      // Moving TMP to the last sibling makes it draw over the items created above.
      TMP.transform.SetAsLastSibling();
      // This shows the first row's text, to match the item just selected.
      TMP.GetComponent<TMPro.TextMeshProUGUI>().text = musicRoomData[0, 2];
      Description.transform.localPosition = new Vector3(0, Description.transform.localPosition.y - 400, 0);
    }
    private void SetTMPText(string Text)
    {
      TMP.GetComponent<TMPro.TextMeshProUGUI>().text = Text;
    }

    private void Update()
    {
      if (Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel"))
      {
        // Everything is sent off screen. All items converge on (-950, 205), and the description
        // moves a further 400 down.
        Title.GetComponent<MoveToPoint2>().DestPoint.y = 7;
        Description.GetComponent<MoveToPoint2>().DestPoint.y = Description.transform.localPosition.y - 400;
        SoundManager.Instance.SoundPlay("se_cancel00.wav");
        for (int i = 0; i < MenuItemObjList.Count; i++)
        {
          MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.y = 205;
          MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint.x = -950;
        }
        BG.GetComponent<ImageFade>().StartFadeOut();
        this.AudioVisualizer.DestAlpha = 0;
        Task = () =>
        {
          GameTitle.DestAlpha = 1;
          MenuMainTouhou.OnMainMenu = true;
          Background.OnBlur = false;
          ParentMenu.SetActive(true);
          ParentButton.GetComponent<Button>().Select();
          ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
          Destroy(gameObject);
        };
        WaitToStart();


      }
    }
  }

}
