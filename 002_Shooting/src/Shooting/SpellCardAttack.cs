/*
 * Fades two materials' tint alpha. It holds at 2.5 for 20 fixed steps, then drops 0.05 per step
 * and destroys the object once alpha reaches zero, about 50 steps later.
 */
using UnityEngine;

namespace Shooting
{
    public class SpellCardAttack : MonoBehaviour
    {
        public Material Mat1, Mat2;
        int Time;
        float alpha = 2.5f;

        private void Awake()
        {
            // Applied in Awake so that both materials show full tint before the first fixed step.
            Mat1.SetColor("_TintColor", new Color(1, 1, 1, alpha));
            Mat2.SetColor("_TintColor", new Color(1, 1, 1, alpha));
        }
        private void FixedUpdate()
        {
            Time++;
            if (Time > 20)
                alpha -= 0.05f;
            Mat1.SetColor("_TintColor", new Color(1, 1, 1, alpha));
            Mat2.SetColor("_TintColor", new Color(1, 1, 1, alpha));
            if (alpha <= 0)
                Destroy(gameObject);
        }
    }
}
