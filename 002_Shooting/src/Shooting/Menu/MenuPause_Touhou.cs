/*
 * Runs a pause, game-over and game-set menu. Awake slides the items and title into place, removes
 * options that do not apply to a replay or a continued game, and links the rest for wrap-around
 * navigation. Start then selects the first remaining item. Handlers disable the items, put their
 * action in Task and call WaitToStart. TryAgain, Retry and ReturnToMainMenu also save PData.
 * Retry, also bound to holding R, builds a fresh StageDataPackage from the current replay info and
 * starts an asynchronous load of the stage scene.
 */
using UnityEngine;
using Shooting.Planes.MyPlane;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Shooting.Menu
{
  public class MenuPause_Touhou : BaseMenu
  {
    public enum MenuMode
    {
      GameOver, GamePause, GameSet
    }
    public GameObject ReplayMenu;
    public GameObject GirlsPraying;
    private AsyncOperation async;
    public MenuMode Mode = MenuMode.GamePause;

    private void Awake()
    {
      SetParentInterface();
      int OptionsCount = MenuItemObjList.Count;
      RectTransform nr;

      // Items start at y 300 and are sent to y 80, 30, -20 and so on, 50 units apart. The title
      // starts 5 units above its place and returns to it.
      float pos_y = 80;
      for (int i = 0; i < OptionsCount; i++)
      {
        nr = MenuItemObjList[i].GetComponent<RectTransform>();
        nr.localPosition = new Vector3(nr.localPosition.x, 300, 0);
        MenuItemObjList[i].GetComponent<MoveToPoint>().DestPoint = new Vector2(nr.localPosition.x, pos_y);
        pos_y -= 50;
      }

      if (MenuTitle != null)
      {
        Vector3 p = MenuTitle.transform.localPosition;
        MenuTitle.GetComponent<MoveToPoint2>().DestPoint = p;
        MenuTitle.transform.localPosition = p + new Vector3(0, 5, 0);
        // On game over, the title is hidden while Life is still 0 or more.
        if ((Mode == MenuMode.GameOver && GlobalDataPackage.PresentStageData.MyPlane.Life >= 0))
        {
          MenuTitle.SetActive(false);
        }
      }

      if (Mode == MenuMode.GamePause || Mode == MenuMode.GameOver)
      {
        // Index 1 is dropped from the list and from input on a replay, or once ContinueTimes is
        // above 0, which TryAgain raises.
        if (GlobalDataPackage.PresentStageData.OnReplay || GlobalDataPackage.PresentStageData.ContinueTimes > 0)
        {
          MenuItemObjList[1].GetComponent<Button>().interactable = false;
          MenuItemObjList.RemoveAt(1);
        }
      }
      // This is checked after the first removal, so it takes out the first remaining item.
      if (Mode == MenuMode.GameOver && GlobalDataPackage.PresentStageData.OnReplay)
      {
        MenuItemObjList[0].GetComponent<Button>().interactable = false;
        MenuItemObjList.RemoveAt(0);
      }
      OptionsCount = MenuItemObjList.Count;
      for (int i = 0; i < OptionsCount; i++)
      {
        var nn = new Navigation();
        nn.mode = Navigation.Mode.Explicit;
        // The neighbours wrap around. With 4 items, item 0 goes up to item 3, and item 3 goes down
        // to item 0.
        int a = i - 1 < 0 ? i - 1 + OptionsCount : i - 1;
        int b = i + 1 >= OptionsCount ? i + 1 - OptionsCount : i + 1;
        nn.selectOnUp = MenuItemObjList[a].GetComponent<Button>();
        nn.selectOnDown = MenuItemObjList[b].GetComponent<Button>();
        MenuItemObjList[i].GetComponent<Button>().navigation = nn;
      }
    }

    private void Start()
    {
      // Selection happens in Start, after Awake has removed items. The guard covers an empty list.
      if (MenuItemObjList.Count > 0)
      {
        MenuItemObjList[0].GetComponent<Button>().Select();
      }
    }

    private void Update()
    {

      if (OnMenuSelect)
        return;
      // OnMenuSelect stops Retry from being queued on every frame that R stays held.
      if (Input.GetKey(KeyCode.R))
      {
        SoundManager.Instance.SoundPlay("se_ok00");
        Retry();
        OnMenuSelect = true;
      }

    }

    public void TryAgain()
    {
      DisableMenuItems();

      Task = () =>
      {
        // Progress data is saved before the continue count rises and the replay recording is
        // restarted.
        GlobalDataPackage.PData.Save();
        GlobalDataPackage.PresentStageData.ContinueTimes++;
        GlobalDataPackage.PresentStageData.MyPlane.RetryClear();
        if (GlobalDataPackage.Rep != null)
        {
          GlobalDataPackage.Rep.CloseRpy();
          GlobalDataPackage.Rep.CreatRpy();
        }
        GlobalDataPackage.PresentStageData.GameUnPause();
        Destroy(gameObject);
      };
      WaitToStart();
    }

    public void Continue()
    {
      DisableMenuItems();
      Task = () =>
      {

        // The game unpauses before this menu is destroyed. Destroy itself takes effect after the
        // current frame.
        GlobalDataPackage.PresentStageData.GameUnPause();
        Destroy(gameObject);
      };
      WaitToStart();
    }


    public void Retry()
    {
      DisableMenuItems();
      Task = () =>
      {
        // Saves progress, then restarts at the stage the replay info records as its start.
        GlobalDataPackage.PData.Save();
        StartStage(GlobalDataPackage.PresentStageData.RepInfo.StartStage);
      };
      WaitToStart();
    }

    public void ReturnToMainMenu()
    {
      DisableMenuItems();
      // Progress is saved at once, not inside Task.
      GlobalDataPackage.PData.Save();
      if (GlobalDataPackage.PresentStageData.OnPractice | GlobalDataPackage.PresentStageData.OnReplay)
      {
      }
      Task = () => { SceneManager.LoadScene("MenuMainTouhou"); };
      WaitToStart();
    }



    public void SaveReplay()
    {
      DisableMenuItems();
      Task = () =>
      {

        // This menu is hidden, not destroyed, so it stays alive as the saver's ParentMenu. Item 1
        // is the button to select again.
        GameObject menuReplaySave = Instantiate(ReplayMenu);
        menuReplaySave.GetComponent<MenuReplaySave>().ParentMenu = gameObject;
        menuReplaySave.GetComponent<MenuReplaySave>().ParentButton = MenuItemObjList[1];
        gameObject.SetActive(false);
      };
      WaitToStart();
    }
    public override void EnableMenuItems()
    {
      base.EnableMenuItems();
      // Keeps save replay disabled during a replay after the base class re-enables everything.
      // Only the game-set menu still holds it at index 1: the others removed it in Awake.
      if (GlobalDataPackage.PresentStageData.OnReplay && Mode == MenuMode.GameSet)
      {
        MenuItemObjList[1].GetComponent<Button>().interactable = false;
      }
    }
    private void StartStage(string NextStage)
    {
      // These are read into locals first, because PresentStageData is replaced by the new stage
      // below.
      bool OnReplay = GlobalDataPackage.PresentStageData.OnReplay;
      bool OnPractice = GlobalDataPackage.PresentStageData.OnPractice;
      ReplayInfo repinfo = GlobalDataPackage.PresentStageData.RepInfo;

      StageDataPackage stage = new StageDataPackage();
      stage.Init();
      stage.OnReplay = OnReplay;
      stage.Difficulty = repinfo.Rank;
      stage.OnPractice = OnPractice;
      // Only the first MyPlaneData entry supplies the plane's stats and position.
      int m = 0;
      Vector2 MyPlanePosition = new Vector2(0, 190);
      if (m >= 0)
      {
        MyPlanePosition = new Vector2(repinfo.MyPlaneData[m].PosX, repinfo.MyPlaneData[m].PosY);
      }

      BaseMyPlane myPlane;
      // Misty with any weapon type, and any name not listed, become MistyZ.
      switch (repinfo.MyPlaneName)
      {
        case "Misty":
          switch (repinfo.WeaponType)
          {
            case "Z":
              myPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.MistyZ);
              break;
            default:
              myPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.MistyZ);
              break;
          }
          break;
        case "Aya":
          myPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.AyaA);
          break;
        case "Melretor":
          myPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.Melretor);
          break;
        case "Reimu":
          myPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.Reimu);
          break;
        default:
          myPlane = MyPlaneManager.Instance.GenerateMyPlane(MyPlaneFullName.MistyZ);
          break;
      }
      myPlane.RepAITime = repinfo.MyPlaneData[m].RepAITime;
      myPlane.Life = repinfo.MyPlaneData[m].Life;
      myPlane.Spell = repinfo.MyPlaneData[m].Spell;
      myPlane.Power = repinfo.MyPlaneData[m].Power;
      myPlane.Score = repinfo.MyPlaneData[m].Score;
      myPlane.GamePosition = new Vector2(repinfo.MyPlaneData[m].PosX, repinfo.MyPlaneData[m].PosY);
      stage.MyPlane = myPlane;
      // The stage takes its scene's own plane, so this one goes with the old scene. The old plane
      // is disposed before PresentStageData is swapped.
      GlobalDataPackage.PresentStageData.MyPlane.Dispose(-1);
      GlobalDataPackage.PresentStageData = stage;
      // On a replay this is set back to 0 below. Otherwise the recording is discarded and a new
      // one is opened.
      GlobalDataPackage.Rep.DataPosition = repinfo.MyPlaneData[m].DataPosition;
      if (!OnReplay)
      {
        GlobalDataPackage.Rep.Dispose();
        GlobalDataPackage.Rep.CreatRpy();
        // Only outside a replay does the new stage take NextStage as its name. A replay keeps the
        // old replay info instead.
        stage.CurrentStageName = NextStage;
      }
      else
      {
        GlobalDataPackage.Rep.DataPosition = 0;
        stage.RepInfo = repinfo;
      }
      BGMPlayer.Instance.Stop();
      // The scene name comes from looking up NextStage in StageNameDic. The load runs
      // asynchronously, and the operation is kept in async.
      async = SceneManager.LoadSceneAsync(GlobalDataPackage.StageNameDic[NextStage]);
    }
  }
}
