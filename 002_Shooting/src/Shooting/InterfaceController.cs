/*
 * Each frame adds 10 to Transparent, takes MaxTransparent from the stage's InterfaceTrans, then
 * calls SetUnityProperty and then ClearFlags.
 */
using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// 界面透明度控制
    /// </summary>
    public class InterfaceController : BaseObject
    {
        void Update()
        {
            Transparent = Transparent + 10;

            MaxTransparent = GlobalDataPackage.PresentStageData.InterfaceTrans;

            SetUnityProperty();

            ClearFlags();
        }
    }
}
