/*
 * On each physics step, sets the Animator's Left and Right flags from the boss's horizontal speed;
 * between -0.05 and 0.05 both flags are cleared.
 */
using UnityEngine;
namespace Shooting.Planes.MyPlane
{
    public class BossAnimatorCtrl : MonoBehaviour
    {
        public BaseBoss Boss;
        void FixedUpdate()
        {
            TextureCtrl();
        }

        public virtual void TextureCtrl()
        {
            // Looked up on every call, so an Animator must sit on the same GameObject.
            Animator animator = this.GetComponent<Animator>();
            if (Boss.Vx < -0.05f)
            {
                animator.SetBool("Right", false);
                animator.SetBool("Left", true);
            }
            else if (Boss.Vx > 0.05f)
            {
                animator.SetBool("Right", true);
                animator.SetBool("Left", false);
            }
            else
            {
                animator.SetBool("Right", false);
                animator.SetBool("Left", false);
            }
        }
    }
}
