/*
 * On wake, moves this object under the scene object named Background2D, keeping its local
 * position, rotation and scale.
 */
using UnityEngine;
/// <summary>
/// 指引脚本，让背景物体成为指定的GameObject下的子物体
/// </summary>
public class Backgound2D_Finder : MonoBehaviour
{
    void Awake()
    {
        transform.SetParent(GameObject.Find("Background2D").transform, false);
    }
}
