using UnityEngine;

namespace Shooting
{
    public class SubPlaneEffect : MonoBehaviour
    {
        private bool Visible;

        private SpriteRenderer spriteRenderer;


        private Transform transform;

        // Start is called before the first frame update
        private void Awake()
        {
            transform = gameObject.transform;
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Update is called once per frame
        private void FixedUpdate()
        {
            // Spins 15 degrees per tick and shows only while the player's power is at least 400.
            transform.eulerAngles += new Vector3(0, 0, 15);

            Visible = GlobalDataPackage.PresentStageData.MyPlane.Power >= 400;
            spriteRenderer.color = Visible ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0);
        }
    }
}
