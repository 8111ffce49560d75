/*
 * Shows the player's skill point count in a UI Text, refreshed at start and every frame, and does
 * nothing while the text or the data instance is missing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Interface
{
    public class SkillPoint : MonoBehaviour
    {
        public Text PointText;

        private void Start()
        {
            UpdateText();
        }

        void Update()
        {
            UpdateText();

        }

        void UpdateText()
        {
            if (PointText == null)
            {
                return;
            }
            if (Data.MelretorData.Instance == null)
            {
                return;
            }
            PointText.text = Data.MelretorData.Instance.SkillPoint.ToString();
        }
    }

}
