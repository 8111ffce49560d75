/*
 * When created, adds SpellCardTitle's current score to the player's score once and shows that
 * amount in its text image; with no player plane it shows nothing.
 */
using UnityEngine;

namespace Shooting.Interface
{
    public class SpellCardBonusText : MonoBehaviour
    {
        public BaseTextImage TextGroup;

        private void Awake()
        {
            TextGroup = GetComponent<BaseTextImage>();
            Planes.MyPlane.BaseMyPlane mp = GlobalDataPackage.PresentStageData.MyPlane;
            if (mp == null)
                return;
            long Bonus = SpellCardTitle.CurrentScore;
            mp.Score += Bonus;
            TextGroup.Num = Bonus;
        }
    }
}
