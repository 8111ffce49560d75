/*
 * Each frame, shows this object's position, Target's position, and the Atan2 angle in radians from
 * Target to this object on its TextMeshPro text. The angle is in the range -π to π.
 */
using UnityEngine;
using TMPro;

public class TestVectorAngle : MonoBehaviour
{
    public Transform Target;
    TextMeshPro TMPText;
    void Awake()
    {
        TMPText = GetComponent<TextMeshPro>();
    }

    // Update is called once per frame
    void Update()
    {
        TMPText.text = transform.position.ToString() + '\n' + Target.position.ToString() + '\n' + Mathf.Atan2(transform.position.y - Target.position.y, transform.position.x - Target.position.x);

    }
}
