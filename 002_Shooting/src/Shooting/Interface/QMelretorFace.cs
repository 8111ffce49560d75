/*
 * Shows a face sprite chosen by State and opens or closes it vertically by OnMelretorCtrl. Other
 * code calls SetState through the static Instance to show an emotion for some fixed steps.
 * FixedUpdate counts that time down, falls back to Normal at zero, and each step copies the
 * current State's sprite into the renderer.
 */
using UnityEngine;

namespace Shooting.Interface
{
    public class QMelretorFace : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it refers to the most recently awakened instance.
        /// </summary>
        public static QMelretorFace Instance;
        public enum EmotState
        {
            Normal = 0, Happy, MoreHappy, Angry, Loss
        }
        public Sprite FaceNormal;
        public Sprite FaceHappy;
        public Sprite FaceMoreHappy;
        public Sprite FaceAngry;
        public Sprite FaceLoss;
        int EmotTime;
        public EmotState State;
        public SpriteRenderer spriteRenderer;
        public Transform transform;
        public bool OnMelretorCtrl = true;
        void Awake()
        {
            Instance = this;
            spriteRenderer = GetComponent<SpriteRenderer>();
            transform = gameObject.transform;
        }

        void FixedUpdate()
        {
            // Example: SetState(Happy) with the default 120 keeps Happy through 120 decrementing
            // steps and resets to Normal on the next step; a Time of 0 or less resets on the very
            // next step.
            if (EmotTime <= 0)
            {
                EmotTime = 0;
                State = EmotState.Normal;
            }
            else
            {
                EmotTime--;
            }

            switch (State)
            {
                case EmotState.Normal:
                    spriteRenderer.sprite = FaceNormal;
                    break;
                case EmotState.Happy:
                    spriteRenderer.sprite = FaceHappy;
                    break;
                case EmotState.MoreHappy:
                    spriteRenderer.sprite = FaceMoreHappy;
                    break;
                case EmotState.Angry:
                    spriteRenderer.sprite = FaceAngry;
                    break;
                case EmotState.Loss:
                    spriteRenderer.sprite = FaceLoss;
                    break;
                default:
                    break;
            }

            Vector3 scale = transform.localScale;
            // Height moves by 1/8 per step toward 1 when OnMelretorCtrl is set and toward 0
            // otherwise, so it fully opens or closes in 8 steps.
            scale.y += OnMelretorCtrl ? 0.125f : -0.125f;
            scale.y = Mathf.Clamp(scale.y, 0f, 1f);
            transform.localScale = scale;
        }

        public void SetState(EmotState State, int Time = 120)
        {
            this.State = State;
            this.EmotTime = Time;
        }
    }
}
