/*
 * Picks the TextMeshPro font for the stage's language once in Awake, which requires
 * GlobalDataPackage.PresentStageData to be set by then.
 */
using TMPro;
using UnityEngine;

namespace Shooting
{
    public class TMP_LanguageSwitcher : MonoBehaviour
    {
        private TextMeshPro TMP;
        public TMP_FontAsset FontAsset_SCN;
        public TMP_FontAsset FontAsset_TCN;
        public TMP_FontAsset FontAsset_EN;
        public TMP_FontAsset FontAsset_JP;

        private void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
            switch (GlobalDataPackage.PresentStageData.StageLang)
            {
                case Language.SCN:
                    TMP.font = FontAsset_SCN;
                    break;
                case Language.EN:
                    TMP.font = FontAsset_EN;
                    break;
                case Language.JP:
                    TMP.font = FontAsset_JP;
                    break;
                // Languages other than SCN, EN and JP keep the font already on the component.
                default:
                    break;
            }
        }

    }
}
