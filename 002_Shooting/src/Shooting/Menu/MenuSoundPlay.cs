/*
 * Plays menu sounds through SoundManager and counts Update frames. A call is ignored when
 * MenuDisabled is set, or when no Update has run since creation or since Refresh reset the
 * counter.
 */
using UnityEngine;

namespace Shooting.Menu
{
    public class MenuSoundPlay : MonoBehaviour
    {
        public string SoundName;
        int Time;
        public bool MenuDisabled = false;
        void Update()
        {
            Time++;
        }

        public void Refresh()
        {
            Time = 0;
        }
		public void SoundPlay(string Name)
        {
            if (MenuDisabled)
            {
                return;
            }
            // Time stays 0 until the next Update after Refresh, so any call made in that window
            // plays nothing.
            if (Time == 0)
            {
                return;
            }
            SoundManager.Instance.SoundPlay(Name);
        }

        public void SoundPlay()
        {
            if (MenuDisabled)
            {
                return;
            }
            if (Time == 0)
            {
                return;
            }
            SoundManager.Instance.SoundPlay(SoundName);
        }
    }
}
