/*
 * Runs a scripted dialogue scene as a stage object. Init registers it as the stage's story,
 * disables the boss, and hooks up four portrait slots and a typing text box. Each Ctrl tick then
 * takes the Conversation at index Time and pushes its portraits, text, colour, music, background,
 * sound, shake and speed lines to the scene. Time moves on by key press or by the TCount/Circle
 * timer. After the last line the story fades out for 15 ticks, then Dispose re-enables the stage's
 * boss. StoryAction scripts on the same object read Time, NameTime, MusicTime and LastTime to fire
 * events for their own scene.
 */
using StoryData;
using UnityEngine;
using UnityChan;

namespace Shooting
{
    [System.Serializable]
    public class BaseStory : BaseObject
    {
        //对话内容
        public StoryDataPackage SData = new StoryDataPackage();

        //角色立绘
        public GameObject CharacterL;
        public GameObject CharacterR;
        public GameObject CharacterL2;
        public GameObject CharacterR2;

        /// <summary>
        /// Portrait behaviours are taken from the four GameObjects in Init, and Ctrl drives them
        /// from each line's names and flags.
        /// </summary>
        protected BaseCharacter CharL;
        protected BaseCharacter CharR;
        protected BaseCharacter CharL2;
        protected BaseCharacter CharR2;

        //对话框
        public GameObject StoryTextBox;
        protected StoryBoxPro SBox;


        /// <summary>
        /// This class never writes it; StoryAction scripts store the previous tick's Time here so
        /// they can spot the first tick on a line.
        /// </summary>
        public int LastTime;//上一帧的对话Time
        /// <summary>
        /// Starts true, so a Z key already held when the story opens does not skip the first line
        /// until it is released.
        /// </summary>
        public bool LastZ = true;

        /// <summary>
        /// Tick markers for StoryAction scripts; this class never reads NameTime or MusicTime. When
        /// KeyZEnabled is false, Time moves only by the timer.
        /// </summary>
        public int NameTime;
        public bool KeyZEnabled = true;
        public int MusicTime;

        private SpringManager[] SpringManagers;//饰品摆动管理

        /// <summary>
        /// -1 means no exit is scheduled. Once it is set, Time keeps counting up to it while the
        /// scene fades, and then Dispose runs.
        /// </summary>
        protected int RemoveStoryTime = -1;

        //计时器
        public int TCount;
        /// <summary>
        /// Ticks of TCount per automatic line step. At 3600 the timer is nearly idle, so key
        /// presses drive the dialogue.
        /// </summary>
        public int Circle = 3600;

        //CG
        public GameObject CGOrigin;
        protected CGCtrl StoryBackground;

        //视角震动
        public GameObject VibrateModule;

        public ParticleSystem SpeedLine;//速度线

        /// <summary>
        /// While set, Ctrl returns at once, so Time, the timer and the exit countdown all freeze.
        /// </summary>
        public bool OnPause;//剧情停顿


        public BaseStory()
        {
            
        }
        public override void Init()
        {
            base.Init();
            StageData.Story = this;

            if (Boss != null)
            {
                Boss.Enabled = false;
            }

            CharL = CharacterL.GetComponent<BaseCharacter>();
            CharL2 = CharacterL2.GetComponent<BaseCharacter>();
            CharR = CharacterR.GetComponent<BaseCharacter>();
            CharR2 = CharacterR2.GetComponent<BaseCharacter>();

            SBox = StoryTextBox.GetComponent<StoryBoxPro>();

            // A positive velocity fades each portrait in; the exit branch in Ctrl makes it
            // negative.
            CharL.TransparentVelocity = 0.2f;
            CharL2.TransparentVelocity = 0.2f;
            CharR.TransparentVelocity = 0.2f;
            CharR2.TransparentVelocity = 0.2f;

            // Passing false keeps local position, rotation and scale, so the story is laid out
            // relative to the object named Interface.
            this.gameObject.transform.SetParent(GameObject.Find("Interface").transform, false);

            SpringManagers = this.GetComponentsInChildren<SpringManager>();
        }

        public override void Ctrl()
        {
            if (OnPause)
            {
                return;
            }
            else//开始演
            {
                // Spring managers are re-enabled on every unpaused tick, which undoes
                // SetVisible(false) as soon as the story runs again.
                for (int i = 0; i < SpringManagers.Length; i++)
                {
                    SpringManagers[i].enabled = true;
                }
            }

            // Exit trace with Count 20: when Time reaches 20, RemoveStoryTime becomes 35. The
            // branch below then runs for Time 20 to 34, fading portraits by 0.2 and text alpha by
            // 0.1 per tick, and at Time 35 Dispose runs.
            if (Time == RemoveStoryTime)
            {
                Dispose();
                return;
            }
            else if (Time < RemoveStoryTime)
            {
                Time++;
                if (CharL != null)
                {
                    CharL.Active = false;
                    CharL.TransparentVelocity = -0.2f;
                }
                if (CharR != null)
                {
                    CharR.Active = false;
                    CharR.TransparentVelocity = -0.2f;
                }
                if (CharL2 != null)
                {
                    CharL2.Active = false;
                    CharL2.TransparentVelocity = -0.2f;
                }
                if (CharR2 != null)
                {
                    CharR2.Active = false;
                    CharR2.TransparentVelocity = -0.2f;
                }
                Color forceColor = SBox.ForeColor;
                SBox.ForeColor = new Color(forceColor.r, forceColor.g, forceColor.b, forceColor.a - 0.1f);
                SBox.Text = string.Empty;
                return;
            }//离开

            if (KeyZEnabled)
            {
                if (GlobalDataPackage.KClass.Key_Z || GlobalDataPackage.KClass.Key_Ctrl)
                {
                    // Acts only on the first tick of a press. It completes a half-typed line, or
                    // moves to the next line if the current one is already fully shown.
                    if (!LastZ)
                    {
                        if (SBox != null)
                        {
                            //讲究字符一致
                            if (SBox.Text.Replace("\r\n", string.Empty) != SBox.DrawText.Replace("\r\n", string.Empty))
                            {
                                //还没显示完
                                SBox.DrawFullText();
                            }
                            else
                            {
                                //下一个
                                Time++;
                            }
                        }
                        else
                        {
                            Time++;
                        }
                    }
                    // Holding Ctrl leaves LastZ false, so every tick counts as a new press and the
                    // dialogue fast-forwards; holding Z alone acts once until it is released.
                    if (!GlobalDataPackage.KClass.Key_Ctrl)
                    {
                        LastZ = true;
                    }
                }
                else
                {
                    LastZ = false;
                }
            }

            // Time catches up to TCount/Circle by at most one line per tick, and not past Count, so
            // a key press on the same tick cannot skip the end. With Circle 3600 it moves one line
            // every 3600 ticks; scripts lower Circle to speed this up.
            TCount++;
            if (Time < TCount / Circle && Time < SData.ConversationList.Count)
            {
                Time++;
            }

            //结束判断
            if (Time < SData.ConversationList.Count)
            {
                // This block runs on every tick while the line is current, so each one-shot effect
                // below clears its field in the line's data after firing.
                Conversation Conversation = SData.ConversationList[Time];

                // A null or empty name leaves the portrait as an earlier line set it. Active
                // portraits are layered L over R over L2 over R2 (orders 4 to 1), and inactive
                // ones drop to 0.
                if (Conversation.CharL != null && Conversation.CharL != string.Empty)
                {
                    CharL.SetCharaImage(Conversation.CharL);
                    CharL.Active = Conversation.CharLAcitve;
                    CharL.Mirrored = Conversation.CharLMirror;
                    CharL.SortingOrder = Conversation.CharLAcitve ? 4 : 0;
                }
                if (Conversation.CharR != null && Conversation.CharR != string.Empty)
                {
                    CharR.SetCharaImage(Conversation.CharR);
                    CharR.Active = Conversation.CharRAcitve;
                    CharR.Mirrored = Conversation.CharRMirror;
                    CharR.SortingOrder = Conversation.CharRAcitve ? 3 : 0;
                }
                if (Conversation.CharL2 != null && Conversation.CharL2 != string.Empty)
                {
                    CharL2.SetCharaImage(Conversation.CharL2);
                    CharL2.Active = Conversation.CharL2Acitve;
                    CharL2.Mirrored = Conversation.CharL2Mirror;
                    CharL2.SortingOrder = Conversation.CharL2Acitve ? 2 : 0;
                }
                if (Conversation.CharR2 != null && Conversation.CharR2 != string.Empty)
                {
                    CharR2.SetCharaImage(Conversation.CharR2);
                    CharR2.Active = Conversation.CharR2Acitve;
                    CharR2.Mirrored = Conversation.CharR2Mirror;
                    CharR2.SortingOrder = Conversation.CharR2Acitve ? 1 : 0;
                }

                // StoryBoxPro restarts typing only when the text changes, so assigning the same
                // line on every tick does not reset it.
                SBox.Text = Conversation.Text;
                // FontColor holds channels in the 0–255 range, and dividing the whole colour by
                // 255 maps them to Unity's 0–1 range.
                SBox.ForeColor = new Color(Conversation.FontColor.R, Conversation.FontColor.G, Conversation.FontColor.B, (float)Conversation.FontColor.A) / 255f;//文字颜色  
                SBox.FontSize = (int)Conversation.FontSize;//文字大小
                // Hides the box for a line whose text is null or empty.
                SBox.gameObject.SetActive(Conversation.Text != string.Empty && Conversation.Text != null);

                //播放音频    
                if (Conversation.ChangeBGMName != null && Conversation.ChangeBGMName != string.Empty)
                {
                    BGMPlayer.Instance.ChangeBGMPrefabs(Conversation.ChangeBGMName);
                    Conversation.ChangeBGMName = null;
                }

                //背景
                if (Conversation.ChangeBackground != null && Conversation.ChangeBackground != string.Empty)
                {
                    // The new background sorts one above the old one and fades in over it, while
                    // the old one is destroyed after BackgroundFadeTime/60 seconds. With a fade
                    // time of 30, alpha rises by 1/30 per CGCtrl tick and the old sprite goes
                    // after 0.5 s. A fade time of 0 gives an infinite velocity, which CGCtrl's
                    // clamp turns into full opacity on its first tick.
                    int BackGroundSortOrder = 0;
                    if (StoryBackground != null)
                    {
                        BackGroundSortOrder = StoryBackground.spriteRenderer.sortingOrder + 1;
                        Destroy(StoryBackground.gameObject, Conversation.BackgroundFadeTime / 60f);
                    }

                    StoryBackground = Instantiate(CGOrigin).GetComponent<CGCtrl>();
                    StoryBackground.spriteRenderer.sprite = SpriteManager.Instance.GetSprite(Conversation.ChangeBackground);
                    StoryBackground.transform.SetParent(VibrateModule.transform, false);
                    StoryBackground.spriteRenderer.sortingOrder = BackGroundSortOrder;
                    StoryBackground.TransparentVelocity = 1f / Conversation.BackgroundFadeTime;
                    Conversation.ChangeBackground = null;


                }

                if (Conversation.SoundName != null && Conversation.SoundName != string.Empty)
                {
                    SoundManager.Instance.SoundPlay(Conversation.SoundName);
                    Conversation.SoundName = null;
                }

                if (Conversation.VibrateTime > 0)
                {
                    StageData.VibrateStart(Conversation.VibrateTime);
                    Conversation.VibrateTime = 0;
                }

                // A null or empty name hides the name box.
                SBox.DrawTextName = Conversation.CharaName;

                if (SpeedLine != null)
                {
                    ParticleSystem.EmissionModule SpeeedLineEm = SpeedLine.emission;
                    // Emits 1500 particles per second while the line asks for speed lines, and
                    // none otherwise.
                    SpeeedLineEm.rateOverTime = Conversation.SpeedLine ? 1500 : 0;
                }

            }
            else if (Time == SData.ConversationList.Count)
            {
                // Runs only on the tick when Time first equals Count, because the next tick enters
                // the exit branch.
                RemoveStoryTime = Time + 15;
            }
        }

        //-----------------------------------
        //                基本工作
        //-----------------------------------
        public override void Dispose(int Index = -1)
        {
            // A repeated call returns here, so the boss is not re-enabled and the object is not
            // destroyed a second time.
            if (Disposed)
            {
                return;
            }//已经Dispose了
               

            base.Dispose(-1);
            StageData.Story = null;
            // The stage's boss resumes once the story is gone.
            if (StageData.Boss != null)
            {
                StageData.Boss.Enabled = true;
            }
            Destroy(this.gameObject);
        }


        public void SetVisible(bool Visible)
        {
            Transform[] trans = transform.GetComponentsInChildren<Transform>();
            for (int i = 0; i < trans.Length; i++)
            {
                // Every object under this one, itself included, goes to layer 12 when Visible is
                // true and to layer 13 otherwise.
                trans[i].gameObject.layer = Visible ? 12 : 13;
            }

            if (!Visible)
            {
                // Hiding also stops the spring managers; Ctrl turns them back on at its next
                // unpaused tick.
                for (int i = 0; i < SpringManagers.Length; i++)
                {
                    SpringManagers[i].enabled = false;
                }
            }
        }
    }
}
