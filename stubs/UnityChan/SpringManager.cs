// Stand-in for the UnityChan package's SpringManager (spring bones for hair and accessories), which can't be
// had here. Headless: there are no bones to swing; the game only enables and disables it.
using UnityEngine;

namespace UnityChan
{
    public class SpringManager : MonoBehaviour
    {
    }
}
