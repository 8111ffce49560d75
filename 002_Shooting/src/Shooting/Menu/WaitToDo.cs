using UnityEngine;

namespace Shooting.Menu
{

    public class WaitToDo : MonoBehaviour
    {
        public delegate void Task();

        public Task DelayTask;
        int Time;
        public int Delay = 20;

        void Update()
        {
            if (Time <= 0)
            {
                return;
            }

            Time--;
            // DelayTask runs once, on the frame the countdown reaches 1. A null DelayTask just
            // lets the count run out.
            if (Time == 1 && DelayTask != null)
            {
                DelayTask();
            }
        }
    }
}
