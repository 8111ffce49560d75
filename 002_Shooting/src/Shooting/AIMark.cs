/*
 * Each frame, shows or hides the attached sprite by setting its alpha from the lastC flag of the
 * current stage's player plane.
 */
using UnityEngine;
using Shooting;

namespace Shooting
{
    public class AIMark : MonoBehaviour
    {
        private SpriteRenderer spriteRenderer;
        void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        // Update is called once per frame
        void Update()
        {
            var myPlane = GlobalDataPackage.PresentStageData.MyPlane;
            // Only alpha changes, to 1 when lastC is true and to 0 otherwise; the white tint
            // leaves the sprite's own colours unchanged.
            spriteRenderer.color = myPlane.lastC ? new Color(1f, 1f, 1f, 1f) : new Color(1f, 1f, 1f, 0f);
        }
    }
}
