/*
 * Each physics step, the blur value on a shared material rises while an object tagged
 * PropertyWindow exists and is not closing, and falls otherwise. The closing state comes from that
 * window's OnDestroy flag.
 */
using Shooting.Menu;
using UnityEngine;

public class PropertyWindowBlurCtrl : MonoBehaviour
{
    /// <summary>
    /// 模糊材质
    /// </summary>
    public Material BlurMaterial;
    /// <summary>
    /// 模糊等级
    /// </summary>
    float BlurLevel = 0;
    /// <summary>
    /// 模糊等级变化速度
    /// </summary>
    public float ChangeVelocity = 0.001f;
    private void Awake()
    {
        // The material starts at zero blur before the first FixedUpdate runs.
        BlurMaterial.SetFloat("BlurLevel", BlurLevel);
    }

    private void FixedUpdate()
    {
        var tmp = GameObject.FindGameObjectWithTag("PropertyWindow");
        if (tmp != null)
        {
            if(!tmp.GetComponent<PropertyWindow>().OnDestroy)
              BlurLevel += ChangeVelocity;
            else
              BlurLevel += -ChangeVelocity;
        }
        else
        {
            BlurLevel += -ChangeVelocity;
        }
        
        // With the default speed of 0.001, the value climbs from 0 to the 0.003 cap in three fixed
        // steps and returns to 0 in three.
        BlurLevel = Mathf.Clamp(BlurLevel, 0, 0.003f);
        BlurMaterial.SetFloat("BlurLevel", BlurLevel); 
    }
}
