/*
 * Each frame, shows the static Emit.BulletCount in this object's Text after a label.
 */
using Shooting;
using UnityEngine;
using UnityEngine.UI;
public class TextScript : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
        Text text = GetComponent<Text>();
        text.text = "弹量：" + Emit.BulletCount;
    }
}
