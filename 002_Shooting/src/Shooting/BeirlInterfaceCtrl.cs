/*
 * Shows SpellBar only when MelretorData.Instance.BombEnabled is true, checked once in Awake.
 */
using UnityEngine;
using Shooting.Data;


/// <summary>
/// 贝尔的额外信息框
/// </summary>
namespace Shooting
{
    public class BeirlInterfaceCtrl : MonoBehaviour
    {
        public GameObject SpellBar;//记录Bar

        private void Awake()
        {
            SpellBar.SetActive(MelretorData.Instance.BombEnabled);
        }
    }
}
