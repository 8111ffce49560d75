using UnityEngine;

namespace Shooting.Planes.Bullet
{
    /// <summary>
    /// The strip a bend laser is drawn as: Width pixels wide through KeyPoints (game coordinates,
    /// the laser's own trail array), in the colour ColorType, at Transparent (0-255).
    /// </summary>
    public class BendLaserMesh : MonoBehaviour
    {
        public Vector2[] KeyPoints;
        public float Transparent = 255;
        public byte ColorType;
        public float Width = 16;
    }
}
