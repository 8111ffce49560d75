/*
 * Animates a rotating, pulsing sprite each fixed step, in one of three modes. The small mode
 * breathes in scale and alpha. The full-size mode, entered through SetSizeMode, grows the circle
 * to scale 1 and pulls it toward the origin. The dispose mode, entered through GiveEndEffect, only
 * fades it. In every mode the object destroys itself once the current stage has no boss.
 */
using Barrage;
using UnityEngine;

namespace Shooting
{
    public class MagicCircle : MonoBehaviour
    {
        int Time;
        bool FullSizeMode;
        bool OnDispose;
        public new Transform transform;
        public SpriteRenderer spriteRenderer;

        private void Awake()
        {
            // Starts at 0.375, which leaves room for the breathing growth and for the full-size
            // mode's growth up to 1.
            transform.localScale = Vector3.one * 0.75f / 2;
        }

        private void FixedUpdate()
        {
            Time++;
            if (!OnDispose)
            {
                if (!FullSizeMode)
                {
                    transform.Rotate(new Vector3(0, 0, 1), 1);
                    // The sine turns 3 degrees per step, so scale rises and falls over a 120-step
                    // cycle by at most 1/240 per step. Alpha swings between 0.1 and 0.7 over 180
                    // steps.
                    transform.localScale += Mathf.Sin(Time * 3f / 180f * Mathf.PI) / 240 * Vector3.one;
                    spriteRenderer.color = new Color(1, 1, 1, 0.4f + Mathf.Sin(Time * 2f / 180f * Mathf.PI) * 0.3f);
                }
                else
                {
                    transform.Rotate(new Vector3(0, 0, 1), -0.2f);
                    if (transform.localScale.x < 1)
                        transform.localScale += 0.02f * Vector3.one;
                    spriteRenderer.color = new Color(1, 1, 1, 0.15f + Mathf.Sin(Time * 2f / 180f * Mathf.PI) * 0.07f);
                    // Each step halves the distance to the origin, so a circle 8 units away is
                    // within 1 unit after three steps.
                    transform.position = Vector3.Lerp(Vector3.zero, transform.position, 0.5f);
                }
            }
            else
            {
                // Alpha drops 0.05 per step, so a fully opaque circle disappears after 20 steps.
                spriteRenderer.color = new Color(1, 1, 1, spriteRenderer.color.a - 0.05f);
            }

            if (GlobalDataPackage.PresentStageData.Boss == null)
                Destroy(gameObject);
        }
        public void SetSizeMode(bool FullSizeMode)
        {
            this.FullSizeMode = FullSizeMode;
            if (FullSizeMode)
            {
                // Detaching keeps the world position, so the circle stops following its parent and
                // FixedUpdate can pull it to the centre.
                transform.SetParent(null, true);
            }
        }
        public void GiveEndEffect()
        {
            OnDispose = true;
        }
    }
}
