/*
 * Keeps one persistent music player that starts a clip at a chosen sample and loops a span of
 * samples a set number of times. Awake builds the named loop presets and caches their clips.
 * ChangeBGMPrefabs or ChangeBGM then set the loop fields and clip and call Play. Update jumps back
 * at LoopEnd each frame, and ReLocate moves playback to an outside position folded into the same
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Shooting;

namespace Shooting
{
    /// <summary>
    /// Loop points for one named track, in samples, copied into the player's fields when that track
    /// is chosen.
    /// </summary>
    public class BGM_Preset
    {
        /// <summary>部分再生開始位置(何も指定しない(0)場合はスキップ)</summary>
        public int PlayBegin;
        /// <summary>ループ再生開始位置</summary>
        public int LoopBegin;
        /// <summary>ループ再生終了位置</summary>
        public int LoopEnd;
        /// <summary>ループ回数(0の場合は無限)</summary>
        public int LoopCount;


        public BGM_Preset(int PlayBegin = 0, int LoopBegin = 0, int LoopEnd = 0, int LoopCount = 0)
        {
            this.PlayBegin = PlayBegin;
            this.LoopBegin = LoopBegin;
            this.LoopEnd = LoopEnd;
            this.LoopCount = LoopCount;
        }
    }

    public class BGMPlayer : MonoBehaviour
    {
        public AudioSource ado;
        /// <summary>Shooting専用ミュージックプレイヤー
        /// 純粋なBGMの部分再生とループ再生に特化</summary>
        public static BGMPlayer Instance = null;
        private Thread LoadingThread;
        /// <summary>部分再生開始位置(何も指定しない(0)場合はスキップ)</summary>
        public int PlayBegin;
        /// <summary>ループ再生開始位置</summary>
        public int LoopBegin;
        /// <summary>ループ再生終了位置</summary>
        public int LoopEnd;
        /// <summary>ループ回数(0の場合は無限)</summary>
        public int LoopCount;
        /// <summary>
        /// ReLocate uses this to fold positions into the loop; zero or negative means no loop span
        /// is set.
        /// </summary>
        public int LoopLength
        {
            get
            {
                return LoopEnd - LoopBegin;
            }
        }
        /// <summary>
        /// Exposed on a 0–100 scale while the AudioSource uses 0–1, so 80 stores 0.8.
        /// </summary>
        public float Volume
        {
            get
            {
                return ado.volume * 100;
            }
            set
            {
                ado.volume = value / 100;
            }
        }
        public float Pitch
        {
            get
            {
                return ado.pitch;
            }
            set
            {
                ado.pitch = value;
            }
        }
        private static Dictionary<string, BGM_Preset> BGM_Presets;
        public List<AudioClip> BGM_CatheList = new List<AudioClip>();
        void Awake()
        {
            // The first player persists across scene loads and builds the static presets; any
            // later copy destroys its own object.
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(this.gameObject);
                BGM_Presets = new Dictionary<string, BGM_Preset>()
                {
                    {"Stage00",new BGM_Preset(0,243310,9002483,0) },
                    {"Boss00",new BGM_Preset(0,999600,14288400,0) },
                    {"Op00",new BGM_Preset(0,66987,3282380,0) }
                };
                foreach (string a in BGM_Presets.Keys)
                {
                    PreloadBGM(a);
                }
            }
            else if (Instance != this)
            {
                Destroy(this.gameObject.transform.gameObject);
            }
        }
        /// <summary>ループ再生部分の実装
        /// 音楽使用者に意識させないよう，Updateで毎フレームPlayTimeと
        /// ループ終了位置を比較して，
        /// 合致すればループ開始位置へ戻す 
        /// この際，端数があれば調整して
        /// きっかりループ終了位置で戻すように調整する</summary>
        private void Update()
        {
            // LoopCount 0 decrements to negative values and never reaches 1, so it loops forever;
            // LoopCount 3 jumps back twice, then plays on. With both loop ends 0 no jump happens.
            if (LoopCount != 1 && ado.timeSamples > LoopEnd && LoopEnd > LoopBegin)
            {
                LoopCount--;
                // Keeps the overshoot past LoopEnd: with LoopBegin 100, LoopEnd 500 and
                // timeSamples 520, playback resumes at 120.
                ado.timeSamples = LoopBegin - LoopEnd + ado.timeSamples;
            }
        }
        /// <summary>BGM再生関数
        /// 再生時に部分再生開始位置へ飛ばす</summary>
        public void Play()
        {
            ado.Play();
            ado.timeSamples = PlayBegin;
            this.Volume = GlobalDataPackage.SettingData.BGMVolume;
        }
        public void Pause()
        {
            ado.Pause();
        }
        public void UnPause()
        {
            ado.UnPause();
        }
        /// <summary>BGM停止関数</summary>
        public void Stop()
        {
            ado.Stop();
        }
        /// <summary>再び※秒にテンポを合わせる</summary>
        public void ReLocate(int SyncPos)
        {
            if (!GlobalDataPackage.SettingData.BgmSync) return;
            if (LoopLength > 0)
            {
                // With LoopBegin 100, LoopEnd 500 and SyncPos 1300, this gives 900 then 500, which
                // is not past LoopEnd.
                while (SyncPos > LoopEnd)
                {
                    SyncPos -= LoopLength;
                }
            }
            // Drift under 5880 samples is left alone, so small differences never cause a seek.
            if (Mathf.Abs(ado.timeSamples - SyncPos) < 5880)
            {
                return;
            }
            ado.timeSamples = SyncPos;
        }
        /// <summary>外部から再生する曲やループ開始・終了位置を指定して再生したいときに使用
        /// 指定しなければ0と全長で再生</summary>
        public void ChangeBGM(string FileName, int PlayBegin = 0, int LoopBegin = 0, int LoopEnd = 0, int LoopCount = 0)
        {
            this.PlayBegin = PlayBegin;
            this.LoopBegin = LoopBegin;
            this.LoopEnd = LoopEnd;
            this.LoopCount = LoopCount;
            ado.clip = Resources.Load<AudioClip>(FileName);
            Play();
        }
        public void ChangeBGMPrefabs(string Name)
        {
            // Presets and cached clips are keyed by the bare name, so "Stage00.wav" and "Stage00"
            // pick the same track.
            Name = Name.Replace(".wav", string.Empty);
            if (BGM_Presets.ContainsKey(Name))
            {
                var p = BGM_Presets[Name];
                PlayBegin = p.PlayBegin;
                LoopBegin = p.LoopBegin;
                LoopEnd = p.LoopEnd;
                LoopCount = p.LoopCount;
                // After ClearCathe the clip is not in the list and is loaded from Resources again.
                ado.clip = BGM_CatheList.Find(x => x.name == Name);
                if (ado.clip == null)
                    ado.clip = Resources.Load<AudioClip>("BGM/" + Name);
                Play();
                return;
            }
            // Names without a preset play with all loop fields 0, so Update never jumps.
            ChangeBGM("BGM/" + Name, 0, 0, 0, 0);
        }
        public void PreloadBGM(string Name)
        {
            if (BGM_Presets.ContainsKey(Name))
            {
                BGM_CatheList.Add(Resources.Load<AudioClip>("BGM/" + Name));
            }
        }
        public void ClearCathe()
        {
            BGM_CatheList.Clear();
        }
    }
}
