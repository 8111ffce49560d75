/*
 * Slides a sprite character horizontally between two x positions and fades its alpha, driven by
 * the Active flag and TransparentVelocity. Setting Active picks the target x and the tint, and
 * FixedUpdate then moves toward that target and applies the fade on each physics step.
 */
using System;
using UnityEngine;
namespace Shooting
{
    [Serializable]
    public class BaseCharacter : MonoBehaviour
    {
        private SpriteRenderer spriteRender;

        protected Transform transform;

        public float ActiveX;

        public float DeActiveX;

        protected float DestX;

        [HideInInspector]
        public float TransparentVelocity;

        protected bool active;

        public virtual bool Mirrored
        {
            get
            {
                return spriteRender.flipX;
            }
            set
            {
                spriteRender.flipX = value;
            }
        }

        public virtual bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
                float a = spriteRender.color.a;
                // Inactive characters are tinted half-gray, and the current alpha is kept so that
                // a fade in progress is not reset.
                spriteRender.color = value ? new Color(1f, 1f, 1f, a) : new Color(0.5f, 0.5f, 0.5f, a);
                DestX = (value ? ActiveX : DeActiveX);
            }
        }

        public virtual int SortingOrder
        {
            get
            {
                return spriteRender.sortingOrder;
            }
            set
            {
                spriteRender.sortingOrder = value;
            }
        }

        public virtual void SetCharaImage(string Name)
        {
            spriteRender.sprite = SpriteManager.Instance.GetSprite(Name);
        }

        private void Start()
        {
            spriteRender = GetComponent<SpriteRenderer>();
            transform = base.gameObject.transform;
            // Every character starts at its inactive x, then slides to ActiveX if it is already
            // active.
            transform.localPosition = new Vector3(DeActiveX, transform.localPosition.y);
            DestX = (Active ? ActiveX : DeActiveX);
        }

        private void FixedUpdate()
        {
            Vector2 pos = transform.localPosition;
            if (Mathf.Abs(pos.x - DestX) > 0.01f)
            {
                // Each step covers 30% of the remaining gap: from 0 toward 10 it goes 3, 5.1,
                // 6.57, and it stops once within 0.01.
                transform.localPosition = new Vector3(Mathf.Lerp(pos.x, DestX, 0.3f), pos.y);
            }
            // A positive velocity fades in only while active, and a negative one fades out in
            // either state; alpha is clamped to 0..1.
            if (TransparentVelocity > 0f && Active || TransparentVelocity < 0f)
            {
                Color color = spriteRender.color;
                spriteRender.color = new Color(color.r, color.g, color.b, Mathf.Clamp(color.a + TransparentVelocity, 0f, 1f));
            }
        }
    }
}
