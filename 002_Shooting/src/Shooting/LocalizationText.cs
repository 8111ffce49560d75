/*
 * Sets its TextMeshPro text once in Awake to a fixed phrase in the stage's language, so
 * GlobalDataPackage.PresentStageData must already be set when the object wakes.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace Shooting
{
    public class LocalizationText : MonoBehaviour
    {

        private TextMeshPro TMP;

        private void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
            switch (GlobalDataPackage.PresentStageData.StageLang)
            {
                case Language.SCN:
                    TMP.text =  "次日清晨";
                    break;
                case Language.EN:
                    TMP.text = "Next morning";
                    break;
                case Language.JP:
                    TMP.text = "翌朝";
                    break;
                // Other languages keep the text authored on the component.
                default:
                    break;
            }

        }

    }
}
