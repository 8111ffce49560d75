/*
 * Keeps one persistent BlendManager whose static ShaderDic maps each blend mode to a material
 * loaded from Resources; only the first instance fills it, and later copies destroy their own
 * object.
 */
using BarrageData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting
{
    public class BlendManager : MonoBehaviour
    {
        public static BlendManager Instance = null;
        public static Dictionary<BlendMode, Material> ShaderDic;
        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(this.gameObject);
                // Built only once, so a second instance cannot reset the map or repeat its keys.
                ShaderDic = new Dictionary<BlendMode, Material>();
                ShaderDic.Add(BlendMode.AlphaBlend, Resources.Load<Material>(@"Materials/AlphaBlend"));
                ShaderDic.Add(BlendMode.Additive, Resources.Load<Material>(@"Materials/Additive"));
            }
            else if (Instance != this)
            {
                Destroy(this.gameObject);
            }
        }

    }
}
