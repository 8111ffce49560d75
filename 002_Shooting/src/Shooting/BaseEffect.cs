/*
 * Runs visual effect objects that never collide. Init resets Time to 0 and adds the effect to the
 * shared EffectList. Each Ctrl tick runs the base logic, then Shoot, then disposes the effect once
 * it leaves the boundary. SetUnityProperty picks a sprite sorting layer only when LayerChanged is
 * set, choosing by AsBackground, Active and Layer. Dispose runs once and removes the entry, by
 * index when one is given.
 */
using System.Collections.Generic;
using UnityEngine;
using BarrageData;


namespace Shooting {
    public class BaseEffect : BaseObject_CS {
        public BaseEffect() {

        }

        private bool asBackground = false;
        /// <summary>
        /// Setting this raises LayerChanged so that the next SetUnityProperty call picks the
        /// background or effect layer family again.
        /// </summary>
        public bool AsBackground {
            get { return asBackground; }
            set {
                asBackground = value;
                LayerChanged = true;
            }
        }

        public override void ParaInit() {
            base.ParaInit();
            // This is the default layer until a LayerChanged pass in SetUnityProperty chooses
            // another one.
            spriteRender.sortingLayerName = "Effect";
        }

        public override void Init() {
            base.Init();

            Time = 0;

            // Dispose removes this entry, so each Init must be matched by exactly one Dispose.
            EffectList.Add(this);
        }

        public override void Ctrl() {
            base.Ctrl();

            Shoot();

            if(OutBoundary()) {
                // Passing IndexOfList lets Dispose use RemoveAt instead of a search by reference.
                this.Dispose(IndexOfList);
            }
        }

        public override bool HitCheck(BaseObject Target) {
            // The one-argument check always returns false, so effects never collide; subclasses
            // call the two-argument overload with a radius.
            return false;
        }

        protected override void SetUnityProperty() {
            base.SetUnityProperty();

            if(LayerChanged) {
                // When Active is set, the additive layer is used whatever Layer is; otherwise
                // Layer picks bottom, normal or top, and any other value falls back to normal.
                if(AsBackground) {
                    if(this.Active) {
                        spriteRender.sortingLayerName = "2DBackground_UnWarp_Additive";
                    }
                    else {
                        spriteRender.sortingLayerName = "2DBackground_UnWarp";

                        switch(Layer) {
                            case Layer.Bottom:
                                spriteRender.sortingLayerName = "2DBackground_UnWarp_Bottom";
                                break;
                            case Layer.Normal:
                                spriteRender.sortingLayerName = "2DBackground_UnWarp";
                                break;
                            case Layer.Top:
                                spriteRender.sortingLayerName = "2DBackground_UnWarp_Top";
                                break;
                            default:
                                spriteRender.sortingLayerName = "2DBackground_UnWarp";
                                break;
                        }
                    }
                }
                else {
                    if(this.Active) {
                        spriteRender.sortingLayerName = "Effect_Additive";
                    }
                    else {
                        switch(Layer) {
                            case Layer.Bottom:
                                spriteRender.sortingLayerName = "EffectBottom";
                                break;
                            case Layer.Normal:
                                spriteRender.sortingLayerName = "Effect";
                                break;
                            case Layer.Top:
                                spriteRender.sortingLayerName = "EffectTop";
                                break;
                            default:
                                spriteRender.sortingLayerName = "Effect";
                                break;
                        }
                    }
                }
            }
        }

        public override void Dispose(int Index = -1) {
            // This guard makes repeated calls do nothing, so the list entry is removed only once.
            if(Disposed) { return; }
            base.Dispose();

            // A non-negative Index must be this object's position in EffectList; the default of -1
            // falls back to removal by reference.
            if(Index >= 0) {
                EffectList.RemoveAt(Index);
            }
            else {
                EffectList.Remove(this);
            }
        }
    }
}
