using UnityEngine;

namespace Shooting.Menu
{

    public class WaitToDo : MonoBehaviour
    {
        public delegate void Task();

        public Task DelayTask;
        int Time;
        public int Delay = 20;

        // The countdown starts from Delay as set when the component was added.
        void Start()
        {
            Time = Delay;
        }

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
