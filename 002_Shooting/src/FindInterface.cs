/*
 * On Awake, moves this object under the scene object named Interface while keeping the same
 * localPosition values, so it sits at that offset from its new parent.
 */
using UnityEngine;

/// <summary>
/// 查找名为Interface的GameObject并设置为父类
/// </summary>
public class FindInterface : MonoBehaviour
{
    void Awake()
    {
        SetParentInterface();
    }

    ///根据名称搜索Interface对象并设置为父类
    protected void SetParentInterface()
    {
        GameObject GO;
        GO = GameObject.Find("Interface");
        // If no object has that name, the object keeps its current parent and position.
        if (GO != null)
        {
            //保存坐标
            Vector3 tempSS = transform.localPosition;
            //设置父类
            transform.SetParent(GO.transform);
            //重置坐标
            transform.localPosition = tempSS;
        }
    }


}
