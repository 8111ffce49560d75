/*
 * Holds one music room entry. SetTexture shows its sprite at native size, FileName names its BGM,
 * and Task holds the action that MenuMusicRoom assigns to play it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{

  public class MenuMusicRoomItem : MonoBehaviour
  {
    public Image ItemImg;
    public string FileName;
    public delegate void DelayTask();
    public DelayTask Task;

    public void SetTexture(string TextrueName)
    {
      ItemImg.sprite = SpriteManager.Instance.GetSprite(TextrueName);
      ItemImg.SetNativeSize();
    }

    /// <summary>
    /// Yields one frame per count of Delay, then calls Task.
    /// </summary>
    IEnumerator WaitFrame(int Delay)
    {
      while (Delay > 0)
      {
        Delay--;
        yield return null;
      }
      Task();
      yield return null;
    }
    public void WaitToDoTask()
    {
      WaitFrame(18);
      if(Task != null)
      Task();
    }
  }
}
