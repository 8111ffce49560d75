/*
 * Sets the current stage name to "All" and copies it into the replay info as the last stage. It
 * then makes the replay-save menu and its first item the score menu's parent, and hides the
 * replay-save menu.
 */
using UnityEngine;

/// <summary>
/// 通关记录保存
/// </summary>
    public class FinalSaveReplay : MonoBehaviour
{
    public GameObject ScoreSaverMenu;
    public GameObject ReplaySaverMenu;

    private void Awake()
    {
        Shooting.GlobalDataPackage.PresentStageData.CurrentStageName = "All";
        Shooting.GlobalDataPackage.PresentStageData.RepInfo.LastStage = Shooting.GlobalDataPackage.PresentStageData.CurrentStageName;
        ScoreSaverMenu.GetComponent<Shooting.Menu.BaseMenu>().ParentMenu = ReplaySaverMenu;
        ScoreSaverMenu.GetComponent<Shooting.Menu.BaseMenu>().ParentButton = ReplaySaverMenu.GetComponent<Shooting.Menu.BaseMenu>().MenuItemObjList[0];
        ReplaySaverMenu.SetActive(false);
    }
}
