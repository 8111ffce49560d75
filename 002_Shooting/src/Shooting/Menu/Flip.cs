/*
 * Spins the object one full turn about its X axis over flipTime frames after StartFlip, and snaps
 * it back to zero rotation otherwise. StartFlip is ignored until Update has run once.
 */
using UnityEngine;

namespace Shooting.Menu
{
    public class Flip : MonoBehaviour
    {
        private int Time;
        private int fl;
        public int flipTime = 10;
        // Update is called once per frame
        void Update()
        {
            Time++;

            if (fl > 0)
            {
                fl--;
                transform.Rotate(new Vector3(360f / flipTime, 0, 0));
            }
            else
                transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }

        public void StartFlip()
        {
            if (Time == 0)
                return;
            fl = flipTime;
        }
    }
}
