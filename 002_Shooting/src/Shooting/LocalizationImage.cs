/*
 * Shows the sprite for the current settings language, rechecking
 * GlobalDataPackage.SettingData.Lang every frame so that a language change takes effect at once.
 */
using UnityEngine;

namespace Shooting
{
    public class LocalizationImage : MonoBehaviour
    {
        public Sprite SpriteSCN, SpriteTCN, SpriteEN, SpriteJP;
        private SpriteRenderer spriteRenderer;
        private void Awake()
        {
            // The SpriteRenderer must sit on the same object, or Update throws.
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        private void Update()
        {
            switch (GlobalDataPackage.SettingData.Lang)
            {
                case Language.SCN:
                    spriteRenderer.sprite = SpriteSCN;
                    break;
                case Language.EN:
                    spriteRenderer.sprite = SpriteEN;
                    break;
                case Language.JP:
                    spriteRenderer.sprite = SpriteJP;
                    break;
                // Languages other than SCN, EN and JP show SpriteSCN.
                default:
                    spriteRenderer.sprite = SpriteSCN;
                    break;
            }

        }
    }
}
