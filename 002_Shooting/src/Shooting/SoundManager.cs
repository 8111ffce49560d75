/*
 * Keeps one persistent sound player that loads every AudioClip under the Resources folder "Sound"
 * into its own AudioSource, keyed by clip name. SoundPlay only queues a source; Update applies the
 * volume and plays everything queued, then empties the list once per frame. A name requested
 * several times in one frame is therefore queued once, with its pan averaged. SoundPlay2 skips the
 * queue and plays at once at double volume.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Shooting
{
    public class SoundManager : MonoBehaviour
    {

        public static SoundManager Instance = null;
        /// <summary>
        /// Treated as a percentage: 40 becomes a volume of 0.4 in Update. Awake replaces it with
        /// the saved SEVolume setting.
        /// </summary>
        public int SoundVolumn = 40;
        List<AudioSource> SoundPlayList = new List<AudioSource>();
        Dictionary<string, AudioSource> AudioDic = new Dictionary<string, AudioSource>();

        void Awake()
        {

            // The first instance survives scene loads. Any later copy destroys its own GameObject,
            // so the clips are loaded only once.
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
                SoundVolumn = GlobalDataPackage.SettingData.SEVolume;
                AudioClip[] Clips = Resources.LoadAll<AudioClip>("Sound");
                foreach (AudioClip clip in Clips)
                {
                    AudioSource audioSource = gameObject.AddComponent<AudioSource>();
                    audioSource.clip = clip;
                    audioSource.playOnAwake = false;
                    // Dictionary.Add throws if two clips share a name.
                    AudioDic.Add(clip.name, audioSource);
                }
            }
            else
            if (Instance != this)
            {
                Destroy(gameObject);
            }
        }

        void Update()
        {
            SoundPlayList.ForEach(au =>
            {
                au.volume = SoundVolumn / 100.0f;
                au.Play();
            });
            SoundPlayList.Clear();
        }

        public void SoundPlay(AudioSource Audio)
        {
            SoundPlayList.Add(Audio);
        }

        public void SoundPlay(string SoundName, float SoundPos)
        {
            if (SoundName == null || SoundName == string.Empty) return;
            // Keeps only the text before the first dot. "se_cat00.wav" becomes "se_cat00", and
            // "a.b.wav" becomes "a".
            SoundName = SoundName.Split('.')[0];
            AudioSource au;
            if (AudioDic.TryGetValue(SoundName, out au))
            {
                if (!SoundPlayList.Contains(au))
                {
                    au.panStereo = SoundPos;
                    SoundPlayList.Add(au);
                }
                else
                {
                    // Averages with the earlier pan, so later calls weigh more. Pans 1 then -1
                    // give 0, and a third call at 1 then gives 0.5.
                    au.panStereo = (au.panStereo + SoundPos) / 2;
                }
            }
            else
            {
                print(SoundName + " Missing");
            }
        }

        public void SoundPlay(string SoundName)
        {
            SoundPlay(SoundName, 0);
        }

        /// <summary>
        /// 另開一個Channel播
        /// </summary>
        /// <param name="Audio"></param>
        public void SoundPlay2(AudioSource Audio)
        {
            // Doubles the percentage, so a volume of 40 plays at 0.8. Volume set here is
            // overwritten if the same source is also queued through SoundPlay.
            Audio.volume = SoundVolumn * 2 / 100.0f;
            Audio.Play();
        }

        /// <summary>
        /// 另開一個Channel播
        /// </summary>
        /// <param name="SoundName"></param>
        public void SoundPlay2(string SoundName)
        {
            if (SoundName == null || SoundName == string.Empty) return;
            SoundName = SoundName.Split('.')[0];
            AudioSource au;
            if (AudioDic.TryGetValue(SoundName, out au))
            {
                au.volume = SoundVolumn * 2 / 100.0f;
                au.Play();
            }
            else
            {
                print(SoundName + " Missing");
            }
        }

    }
}
