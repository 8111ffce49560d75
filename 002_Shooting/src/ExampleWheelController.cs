/*
 * Spins a rigidbody about its local X axis while the up or down arrow is held. Its X angular
 * velocity, scaled and clamped, goes to a float on a renderer's material so a shader can show the
 * motion.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;
    private Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();

        // See https://unity3d.com/fr/learn/tutorials/topics/physics/understanding-rigidbodymaxangularvelocity
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        else if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0f, 0f), ForceMode.Acceleration);

        // Dividing by 100 maps the raised 100 rad/s cap to a magnitude of 1 and flips the sign;
        // for example, an X angular velocity of -30 gives 0.3, which the clamp then cuts to 0.25.
        float amount = -m_Rigidbody.angularVelocity.x / 100f;

        if (motionVectorRenderer)
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(amount, -0.25f, 0.25f));
    }

    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
