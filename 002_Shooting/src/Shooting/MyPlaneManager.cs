using Shooting.Planes.MyPlane;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting
{
    /// <summary>
    /// 自機管理システム
    /// 所持自機データパッケージの管理
    /// </summary>
    public class MyPlaneManager : MonoBehaviour
    {
        public static MyPlaneManager Instance = null;
        #region 変数
        /// <summary>
        /// 自機リスト
        /// </summary>
        public List<BaseMyPlane> MyPlaneList = new List<BaseMyPlane>();
        #endregion
        #region 関数
        /// <summary>
        /// The first instance keeps its plane list across scenes, and later copies are destroyed.
        /// </summary>
        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(this.gameObject);
            }
            else if (Instance != this)
            {
                Destroy(this.gameObject);
            }
        }
        /// <summary>
        /// 自機リストから自機を取得
        /// </summary>
        /// <param name="FullName">自機のフルネーム</param>
        /// <returns>該当する自機</returns>
        public BaseMyPlane GenerateMyPlane(MyPlaneFullName FullName)
        {
            // The plane's FullName is compared to the enum name as text, so the two must match
            // exactly. Returns a new copy of that plane, or null when nothing matches.
            BaseMyPlane plane = MyPlaneList.Find(x => x.FullName == FullName.ToString());
            return plane == null ? null : Instantiate(plane);
        }

        #endregion
    }
}
