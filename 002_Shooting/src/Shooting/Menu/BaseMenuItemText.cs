/*
 * Menu button helper that holds a legacy UI Text label and an optional Task callback. SetText
 * keeps TextString and the shown label in step, and WaitToDoTask calls Task when one is assigned.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class BaseMenuItemText : MonoBehaviour
    {
        public delegate void DelayTask();
        public Text ButtonText;
        public string TextString;
        public DelayTask Task;

        public void SetText(string Text)
        {
            TextString = Text;
            ButtonText.text = Text;
        }


        IEnumerator WaitFrame(int Delay)
        {
            while (Delay > 0)
            {
                Delay--;
                yield return null;
            }

            Task();

            yield return null;
        }

        public void WaitToDoTask()
        {
            WaitFrame(18);
            // A null Task is skipped.
            if (Task != null)
            {
                Task();
            }
        }
    }
}
