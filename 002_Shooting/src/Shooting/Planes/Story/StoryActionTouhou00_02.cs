/*
 * End-of-stage events after the post-boss talk. On the tick the story reaches its line count, it
 * shows the clear bonus. For replays and practice it then pauses into the game-over menu.
 * Otherwise it grants achievements, counts the clear, may upload the score, and starts an EndStage
 * toward the CG or CantSaveRep state. Meanwhile the music keeps sinking toward half volume.
 */
using UnityEngine;
using Shooting;
using Shooting.Planes.Effect;

namespace Shooting.Planes.Story
{
    public class StoryActionTouhou00_02 : MonoBehaviour
    {
        BaseStory Story;
        /// <summary>
        /// Keeps the ending from running again on later ticks.
        /// </summary>
        int Flag = 0;
        void Awake()
        {
            Story = GetComponent<BaseStory>();
            Story.MusicTime = 17;
        }

        private void FixedUpdate()
        {
            if (BGMPlayer.Instance.Volume > GlobalDataPackage.SettingData.BGMVolume / 2)
                BGMPlayer.Instance.Volume -= 1f;//音乐越来越小

            if (Story.Time == Story.SData.ConversationList.Count && Flag == 0)
            {
                Flag++;

                MyPlane.BaseMyPlane MyPlane = GlobalDataPackage.PresentStageData.MyPlane;

                ClearBonus_Touhou StageClearBonus = Instantiate(ObjectManager.Instance.StageClearBonus).GetComponent<ClearBonus_Touhou>();
                // Bonus is 25,000,000, plus 20,000,000 per life, 5,000,000 per spell and 100 per
                // high item score point. With 2 lives, 1 spell and an item score of 1000:
                // 40,000,000 + 5,000,000 + 100,000 + 25,000,000 = 70,100,000.
                long BonusPlus = MyPlane.Life * 20000000 + MyPlane.Spell * 5000000 + MyPlane.HighItemScore * 100L;
                StageClearBonus.Bonus = (25000000 + BonusPlus);
                StageClearBonus.MyStart();

                if (GlobalDataPackage.PresentStageData.OnReplay || GlobalDataPackage.PresentStageData.OnPractice)
                {
                    //练习和回放
                    SoundManager.Instance.SoundPlay("se_pause.wav");
                    GlobalDataPackage.PresentStageData.GamePause(true);
                    Instantiate(ObjectManager.Instance.GameOverMenu);
                }
                else
                {
                    SteamStatsAndAchievements.Instance.SetAchievement(THF_Achi.THF_BeatTheBoss);
                    // The second achievement needs a run with no bombs and no misses.
                    if (MyPlane.BombCount == 0 && MyPlane.MissCount == 0)
                    {
                        SteamStatsAndAchievements.Instance.SetAchievement(THF_Achi.THF_NMNB);
                    }

                    GlobalDataPackage.PresentStageData.C_History.ClearTimes++;
                    if (GlobalDataPackage.PresentStageData.ContinueTimes == 0)
                    {
                        if (GlobalDataPackage.PresentStageData.MyPlane.AITimeCount == 0 && GlobalDataPackage.PresentStageData.SlowRateFloat < 3)
                        {
                            //无续，无挂，无低速，可以传排行榜
                            long RecordScore = GlobalDataPackage.PresentStageData.MyPlane.Score;
                            // The leaderboard takes an int, so a larger score is only logged and
                            // not uploaded.
                            if (RecordScore > System.Int32.MaxValue)
                            {
                                Debug.LogError("out of intMaxValue");
                            }
                            else//比较排行榜 
                            {
                                // The stamp is whole minutes since the Unix epoch, measured from
                                // local time and rounded by Convert.ToInt32.
                                System.TimeSpan SinceTimeStart = System.DateTime.Now - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
                                int Stamp = System.Convert.ToInt32(SinceTimeStart.TotalMinutes);
                                if (SteamManager.Initialized)
                                {
                                    SteamManager.Instance.SteamLeaderBoard.CheckAndUploadScore((int)RecordScore, Stamp, null);
                                }
                            }
                        }

                        GlobalDataPackage.PresentStageData.C_History.NoContinueClearTimes++;
                        // A clear without continues goes on to the CG state; a clear with
                        // continues goes to CantSaveRep instead.
                        EndStage CGStage = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<EndStage>();
                        CGStage.NextState = "CG";
                        CGStage.NextInit = false;
                        CGStage.MyStart();
                    }
                    else
                    {
                        EndStage CGStage = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<EndStage>();
                        CGStage.NextState = "CantSaveRep";
                        CGStage.NextInit = false;
                        CGStage.MyStart();
                    }
                }

            }
        }
    }
}
