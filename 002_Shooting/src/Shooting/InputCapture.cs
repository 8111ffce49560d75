/*
 * Polls Unity input on every physics step and writes it into the shared GlobalDataPackage.KClass
 * key state. Axes and named input buttons are turned into one flag per key.
 */
using Shooting;
using UnityEngine;

namespace Shooting
{
    public class InputCapture : MonoBehaviour
    {
        //初始化
        void Start()
        {

        }
        private void FixedUpdate()
        {
            // Passing the field by ref means the writes reach the shared global field itself.
            UpdateKeyboard(ref GlobalDataPackage.KClass);
        }

        //更新Update函数

        public void UpdateKeyboard(ref KeyData KClass)
        {
            //读取Unity的Input捕获，转换为MyKeyboard格式
            KClass.ArrowLeft = Input.GetAxis("Horizontal") < 0;
            // Any nonzero axis value counts as a press, so a zero axis sets both flags of the pair
            // to false.
            KClass.ArrowRight = Input.GetAxis("Horizontal") > 0;
            KClass.ArrowUp = Input.GetAxis("Vertical") > 0;
            KClass.ArrowDown = Input.GetAxis("Vertical") < 0;
            KClass.Key_Shift = Input.GetButton("Slow");
            // Return counts as the shoot key as well.
            KClass.Key_Z = Input.GetButton("Shoot") || Input.GetKey(KeyCode.Return);
            KClass.Key_X = Input.GetButton("Bomb");
            KClass.Key_R = Input.GetKey(KeyCode.R);
            KClass.Key_C = Input.GetButton("Special");
            KClass.Key_Ctrl = Input.GetButton("Skip");
            KClass.Key_ESC = Input.GetButton("Pause");
            KClass.Key_plus = Input.GetKey(KeyCode.Equals);
            KClass.Key_minus = Input.GetKey(KeyCode.Minus);
            // These run after the plain reads, so holding Skip also sets plus and holding Slow
            // also sets minus. The OR keeps a direct Equals or Minus press.
            KClass.Key_plus |= KClass.Key_Ctrl;
            KClass.Key_minus |= KClass.Key_Shift;
        }
    }
}
