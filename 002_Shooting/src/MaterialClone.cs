/*
 * On wake, gives this mesh renderer its own material copy, so later property changes stay with
 * this object alone.
 */
using UnityEngine;
/// <summary>
/// 复制材质球，挂在需要复制材质球以使材质相对独立的物体上
/// </summary>
public class MaterialClone : MonoBehaviour
{
    private Material mat;
    private void Awake()
    {
        mat = Instantiate(GetComponent<MeshRenderer>().material);
        GetComponent<MeshRenderer>().material = mat;
    }
}
