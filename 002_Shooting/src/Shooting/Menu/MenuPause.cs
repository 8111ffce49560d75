/*
 * Runs the in-stage pause, game-over and game-set menu. Awake slides the items and title into
 * place, drops options that do not apply to a replay or a continued game, and links the rest for
 * wrap-around navigation. Each button handler disables the items and stores its action in Task
 * before calling WaitToStart. Retry, also bound to holding R, builds a new StageDataPackage from
 * the current replay info and loads the stage scene. SaveReplay opens a replay-saving menu and
 * hides this one rather than destroying it.
 */
using UnityEngine;
using Shooting.Planes.MyPlane;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Shooting.Menu
{
  public class MenuPause : BaseMenu
  {
    /// <summary>
    /// The mode decides which options Awake strips. Pause and game over lose index 1 on a replay or
    /// after a continue. Game over during a replay also loses index 0.
    /// </summary>
    public enum MenuMode
    {
      GameOver, GamePause, GameSet
    }
    public GameObject ReplayMenu;
    public MenuMode Mode = MenuMode.GamePause;

    private void Awake()
    {
      SetParentInterface();
      int OptionsCount = MenuItemObjList.Count;
      RectTransform nr;

      // Items start at y 300 and are sent to y 80, 30, -20 and so on, 50 units apart.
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
      }

      if (Mode == MenuMode.GamePause || Mode == MenuMode.GameOver)
      {
        if (GlobalDataPackage.PresentStageData.OnReplay || GlobalDataPackage.PresentStageData.ContinueTimes > 0)
        {
          // Removed items are also made non-interactable, and the navigation built below skips
          // them. TryAgain raises ContinueTimes, so this branch applies to every later pause.
          MenuItemObjList[1].GetComponent<Button>().interactable = false;
          MenuItemObjList.RemoveAt(1);
        }
      }
      // This runs after the first removal, so index 0 is the first of the remaining items.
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
        int a = i - 1 < 0 ? i - 1 + OptionsCount : i - 1;
        int b = i + 1 >= OptionsCount ? i + 1 - OptionsCount : i + 1;
        nn.selectOnUp = MenuItemObjList[a].GetComponent<Button>();
        nn.selectOnDown = MenuItemObjList[b].GetComponent<Button>();
        MenuItemObjList[i].GetComponent<Button>().navigation = nn;
      }
      if (OptionsCount > 0)
      {
        MenuItemObjList[0].GetComponent<Button>().Select();
      }
    }

    private void Update()
    {
      if (OnMenuSelect)
        return;
      // GetKey is true on every frame the key is held. Setting OnMenuSelect stops Retry from being
      // queued again on later frames.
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

        // The raised count makes later menus drop index 1 in Awake. If a replay recording exists,
        // it is closed and a new one is opened.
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

        GlobalDataPackage.PresentStageData.GameUnPause();
        // Destroy takes effect after the current frame, so TimeSycn on the next line still runs.
        Destroy(gameObject);
        GlobalDataPackage.PresentStageData.TimeSycn();
      };
      WaitToStart();
    }

    public void Retry()
    {
      DisableMenuItems();
      Task = () =>
      {
        // Restarts from the stage that the replay info records as the start.
        StartStage(GlobalDataPackage.PresentStageData.RepInfo.StartStage);
      };
      WaitToStart();
    }

    public void ReturnToMainMenu()
    {
      DisableMenuItems();
      if (GlobalDataPackage.PresentStageData.OnPractice | GlobalDataPackage.PresentStageData.OnReplay)
      {

      }
      // The plane kept from the stage select ends with the stage.
      Task = () => { GlobalDataPackage.PresentStageData.MyPlane.Dispose(); SceneManager.LoadScene("MelretorMenuMain"); };
      WaitToStart();
    }
    public void SaveReplay()
    {
      DisableMenuItems();
      Task = () =>
      {

        // This menu is hidden rather than destroyed, so it stays alive as the saver's ParentMenu.
        // Item 1 is passed as the button to select again.
        GameObject menuReplaySave = Instantiate(ReplayMenu);
        menuReplaySave.GetComponent<MenuReplaySaverMelretor>().ParentMenu = gameObject;
        menuReplaySave.GetComponent<MenuReplaySaverMelretor>().ParentButton = MenuItemObjList[1];
        gameObject.SetActive(false);
      };
      WaitToStart();
    }
    public override void EnableMenuItems()
    {
      base.EnableMenuItems();
      // Re-enabling the items during a replay would turn save replay back on, so it is switched
      // off again. Only the game-set menu still holds it at index 1: the others removed it in Awake.
      if (GlobalDataPackage.PresentStageData.OnReplay && Mode == MenuMode.GameSet)
      {
        MenuItemObjList[1].GetComponent<Button>().interactable = false;
      }
    }
    private void StartStage(string NextStage)
    {
      // The flags and replay info are read into locals first, because PresentStageData is replaced
      // by the new stage further down.
      bool OnReplay = GlobalDataPackage.PresentStageData.OnReplay;
      bool OnPractice = GlobalDataPackage.PresentStageData.OnPractice;
      ReplayInfo repinfo = GlobalDataPackage.PresentStageData.RepInfo;

      StageDataPackage stage = new StageDataPackage();
      stage.Init();
      stage.OnReplay = OnReplay;
      stage.Difficulty = repinfo.Rank;
      stage.OnPractice = OnPractice;
      // Only the first MyPlaneData entry is used, so the plane restarts with the stats and
      // position recorded there.
      int m = 0;
      Vector2 MyPlanePosition = new Vector2(0, 190);
      if (m >= 0)
      {
        MyPlanePosition = new Vector2(repinfo.MyPlaneData[m].PosX, repinfo.MyPlaneData[m].PosY);
      }

      BaseMyPlane myPlane;
      // Misty with any weapon type, and any name not listed, both fall back to MistyZ.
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
      // Keeps the new plane alive through the scene load below.
      DontDestroyOnLoad(myPlane.gameObject);
      GlobalDataPackage.PresentStageData.MyPlane.Dispose(-1);
      GlobalDataPackage.PresentStageData = stage;
      // On a replay this position is reset to 0 below. Otherwise the recording is discarded and a
      // new one is started for NextStage.
      GlobalDataPackage.Rep.DataPosition = repinfo.MyPlaneData[m].DataPosition;
      if (!OnReplay)
      {
        GlobalDataPackage.Rep.Dispose();
        GlobalDataPackage.Rep.CreatRpy();
        stage.SetReplayInfo(NextStage);
      }
      else
      {
        GlobalDataPackage.Rep.DataPosition = 0;
        stage.RepInfo = repinfo;
      }
      BGMPlayer.Instance.Stop();
      // NextStage is a key into StageNameDic, which gives the name of the scene to load.
      SceneManager.LoadScene(GlobalDataPackage.StageNameDic[NextStage]);

    }
  }
}
