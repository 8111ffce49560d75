/*
 * Shows the spell card banner from static fields filled elsewhere: the name, the current score,
 * the recorded and history counts and a failure flag. Awake sets the name sprite. After a 120-step
 * delay, each fixed step copies these values into the number images. The banner destroys itself as
 * soon as there is no boss or the boss is no longer on a spell.
 */
using UnityEngine;

namespace Shooting.Interface
{
    public class SpellCardTitle : MonoBehaviour
    {
        public static bool Failed = false;
        public static long CurrentScore = 0;
        public static int Recorded = 0, History = 0;
        public static string SpellName = string.Empty;
        public GameObject FailedText, ScoreText;
        public SpriteRenderer SpellNameSprite;
        public BaseTextImage ScoreNum, RecordedNum, HistoryNum;
        int Time = 0;

        void Awake()
        {
            SpellNameSprite.sprite = SpriteManager.Instance.GetSprite(SpellName);
            FailedText.SetActive(false);
            ScoreText.SetActive(true);
        }

        private void FixedUpdate()
        {
            Time++;
            if (Time < 120)//处理符卡名出现
                return;
            StageDataPackage SDG = GlobalDataPackage.PresentStageData;
            if (SDG.Boss != null)
            {
                if (!SDG.Boss.OnSpell)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else
            {
                Destroy(gameObject);
                return;
            }
            FailedText.SetActive(Failed);
            if (Failed)
            {
                // Once Failed is set, the score row moves to y = -20, and nothing here moves it
                // back.
                ScoreText.transform.localPosition = new Vector3(0, -20, 0);
            }
            ScoreNum.Num = CurrentScore;
            RecordedNum.Num = Recorded;
            HistoryNum.Num = History;
        }
    }
}
