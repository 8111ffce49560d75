/*
 * A BaseCharacter portrait built on an Anima2D rig with an Animator. Poses are Animator bools,
 * mirroring flips the x scale, and colour, alpha and sorting order all go through the sibling
 * ColorManagerAnima2d. Setting Active greys the portrait and picks the x it slides toward in
 * FixedUpdate. LateUpdate moves alpha by TransparentVelocity each frame, within 0 to 1. Awake
 * places it at DeActiveX, fully transparent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Shooting
{
    [Serializable]
    public class CharacterAnima2d : BaseCharacter
    {
        public List<string> PoseNameList = new List<string>();
        protected ColorManagerAnima2d colorManagerAnima2D;
        public Animator animator;

        //-------------------------------------
        //              特性
        //-------------------------------------
        public override bool Mirrored
        {
            get
            {
                return transform.localScale.x < 0 ? true : false;
            }
            set
            {
                // Sets the whole local scale to ±1 on x and 1 on y and z.
                transform.localScale = value ? new Vector3(-1, 1, 1) : new Vector3(1, 1, 1);
            }
        }

        public override bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
                // Inactive portraits get half-brightness RGB, and each renderer keeps its current
                // alpha, so a running fade is not disturbed.
                colorManagerAnima2D.SetColorWithoutTrans(value  ? new Color(1, 1, 1) : new Color(0.5f, 0.5f, 0.5f));
                DestX = value ? ActiveX : DeActiveX;
            }
        }

        public override int SortingOrder
        {
            get
            {
                return colorManagerAnima2D.GetSortingOrder();
            }
            set
            {
                colorManagerAnima2D.SetSortingOrder(value);
            }
        }

        public override void SetCharaImage(string Name)
        {
            if (animator == null)
            {
                return;
            }


            // Clears every listed pose so only one stays on. Name is set even when it is not in
            // the list, and in that case a message is printed.
            for (int i = 0; i < PoseNameList.Count; i++)
            {
                animator.SetBool(PoseNameList[i], false);
            }

            animator.SetBool(Name, true);
            
            if(!PoseNameList.Contains(Name))
            {
                print("Animation not exist:" + Name);
            }
        }

        //不透明度
        private float transparent = 0;
        private float Transparent
        {
            get
            {
                return transparent;
            }
            set
            {
                transparent = Mathf.Clamp(value, 0, 1);
            }
        }

        //-------------------------------------
        //              方法
        //-------------------------------------
        private void Awake()
        {
            colorManagerAnima2D = GetComponent<ColorManagerAnima2d>();
            transform = this.gameObject.transform;
            transform.localPosition = new Vector3(DeActiveX, transform.localPosition.y);
            DestX = Active ? ActiveX : DeActiveX;
            colorManagerAnima2D.SetColor(new Color(1,1,1,0));
        }

        private void FixedUpdate()
        {
            Vector2 OriginPos = transform.localPosition;
            if (Mathf.Abs(OriginPos.x - DestX) > 0.01f)
            {
                // Moves 30% of the remaining distance per tick: going from 0 toward 10 it passes
                // 3, 5.1 and 6.57, and stops once within 0.01.
                transform.localPosition = new Vector3(Mathf.Lerp(OriginPos.x, DestX, 0.3f), OriginPos.y);
            }
            
        }

        private void LateUpdate()
        {
            // Fully opaque and not fading out, so there is nothing to change.
            if (Transparent == 1 && TransparentVelocity >= 0) return;

            // A fade-in only raises alpha for a portrait that is active or already partly shown,
            // so a hidden inactive slot stays invisible; a fade-out always applies.
            if ((TransparentVelocity > 0 && (Active || Transparent > 0)) || TransparentVelocity < 0)
            {
                Transparent += TransparentVelocity;
            }
            // Keeps the RGB of the first renderer, which holds the Active tint, and writes only
            // the new alpha to all renderers.
            Color color = colorManagerAnima2D.GetColor();
            colorManagerAnima2D.SetColor(new Color(color.r, color.g, color.b, Transparent));
        }
    }
}
