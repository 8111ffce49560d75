/*
 * Switches a cell's selected look. Selecting sets the particle burst count to 40 and shows the
 * diamond, and deselecting zeroes the burst and hides it. Each cell starts deselected.
 */
using UnityEngine;

namespace Shooting
{
    public class CellSelectCtrl : MonoBehaviour
    {
        public ParticleSystem CellParticle;
        public GameObject Diamond;
        // Start is called before the first frame update
        void Start()
        {
            DeSelected();
        }

        int particleNum = 40;
        public void OnSelected()
        {
            // EmissionModule is a struct, but it writes through to the particle system, so
            // changing this local copy takes effect.
            ParticleSystem.EmissionModule temp = CellParticle.emission;
            temp.burstCount = particleNum;
            Diamond.SetActive(true);
        }

        public void DeSelected()
        {
            ParticleSystem.EmissionModule temp = CellParticle.emission;
            temp.burstCount = 0;
            Diamond.SetActive(false);
        }
    }
}
