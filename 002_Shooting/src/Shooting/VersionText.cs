/*
 * Every physics step sets the sibling TMPColorLerp's DestAlpha to 1 while
 * MenuMainTouhou.OnMainMenu is true, and to 0 otherwise.
 */
using Shooting.Menu;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Shooting
{
    public class VersionText : MonoBehaviour
    {
        public TMPColorLerp ColorCtrl;
        void Awake()
        {
            ColorCtrl = GetComponent<TMPColorLerp>();
        }
        void FixedUpdate()
        {
            ColorCtrl.DestAlpha = MenuMainTouhou.OnMainMenu ? 1 : 0;
        }
    }
  
}
