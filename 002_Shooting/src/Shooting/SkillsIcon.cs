using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Three-state icon that swaps its sprite to match State every frame, so an outside script only
    /// has to set State.
    /// </summary>
    public class LockOnOff : MonoBehaviour
    {
        public Sprite SpriteLocked;
        public Sprite SpriteOn;
        public Sprite SpriteOff;
        public SpriteRenderer spriteRenderer;
        public LockState State;
        private void Start()
        {
            // Replaces any renderer assigned in the inspector with the one on this object, so the
            // component needs a SpriteRenderer beside it.
            spriteRenderer = GetComponent<SpriteRenderer>();
            SetTextue();
        }
        private void Update()
        {
            // Reapplied each frame because State is a public field with no setter to hook.
            SetTextue();
        }

        private void SetTextue()
        {
            switch (State)
            {
                case LockState.Locked:
                    spriteRenderer.sprite = SpriteLocked;
                    break;

                case LockState.On:
                    spriteRenderer.sprite = SpriteOn;
                    break;

                case LockState.Off:
                    spriteRenderer.sprite = SpriteOff;
                    break;

                // Any other value leaves the current sprite as it is.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Copies MelretorData.AutoBomb into the icon's State each frame; skipped while the icon or data
    /// is missing.
    /// </summary>
    public class AutoBombIcon : MonoBehaviour
    {
        public LockOnOff Icon;

        private void Start()
        {
            UpdateData();
        }
        private void Update()
        {
            UpdateData();
        }

        private void UpdateData()
        {
            if (Icon == null)
            {
                return;
            }

            if (Data.MelretorData.Instance == null)
            {
                return;
            }

            // AutoBomb is assigned directly, so it must be a LockState.
            Icon.State = Data.MelretorData.Instance.AutoBomb;
        }

    }
    /// <summary>
    /// Copies MelretorData.BulletWallRecognition into the icon's State each frame; skipped while the
    /// icon or data is missing.
    /// </summary>
    public class BulletWallRecognitionIcon : MonoBehaviour
    {
        public LockOnOff Icon;

        private void Start()
        {
            UpdateData();
        }
        private void Update()
        {
            UpdateData();
        }

        private void UpdateData()
        {
            if (Icon == null)
            {
                return;
            }

            if (Data.MelretorData.Instance == null)
            {
                return;
            }

            Icon.State = Data.MelretorData.Instance.BulletWallRecognition;
        }

    }
    /// <summary>
    /// Copies MelretorData.EnemyLock into the icon's State each frame; skipped while the icon or data
    /// is missing.
    /// </summary>
    public class LockEnemyIcon : MonoBehaviour
    {
        public LockOnOff Icon;

        private void Start()
        {
            UpdateData();
        }
        private void Update()
        {
            UpdateData();
        }

        private void UpdateData()
        {
            if (Icon == null)
            {
                return;
            }

            if (Data.MelretorData.Instance == null)
            {
                return;
            }

            Icon.State = Data.MelretorData.Instance.EnemyLock;
        }
    }
    /// <summary>
    /// Copies MelretorData.MoveCheck into the icon's State each frame; skipped while the icon or data
    /// is missing.
    /// </summary>
    public class MoveCheckIcon : MonoBehaviour
    {
        public LockOnOff Icon;

        private void Start()
        {
            UpdateData();
        }
        private void Update()
        {
            UpdateData();
        }

        private void UpdateData()
        {
            if (Icon == null)
            {
                return;
            }

            if (Data.MelretorData.Instance == null)
            {
                return;
            }

            Icon.State = Data.MelretorData.Instance.MoveCheck;
        }
    }
    /// <summary>
    /// Copies MelretorData.Prognosis into the icon's State each frame; skipped while the icon or data
    /// is missing.
    /// </summary>
    public class PrognosisIcon : MonoBehaviour
    {
        public LockOnOff Icon;

        private void Start()
        {
            UpdateData();
        }
        /// <summary>
        /// Because execution order between scripts is not fixed, the icon may draw the previous
        /// frame's state for one frame.
        /// </summary>
        private void Update()
        {
            UpdateData();
        }

        private void UpdateData()
        {
            if (Icon == null)
            {
                return;
            }

            if (Data.MelretorData.Instance == null)
            {
                return;
            }

            Icon.State = Data.MelretorData.Instance.Prognosis;
        }
    }
}
