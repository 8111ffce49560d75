// Stand-in for Unity's Rigidbody and ForceMode (Unity can't run here): forces change the body's
// velocity and angular velocity as documented; there is no physics simulation that moves it.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public class Rigidbody : Component
    {
        private Vector3 m_Velocity;
        private Vector3 m_AngularVelocity;
        private float m_MaxAngularVelocity = 7f;
        private float m_Mass = 1f;

        public Vector3 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        // Radians per second, in world space.
        public Vector3 angularVelocity
        {
            get { return m_AngularVelocity; }
            set { m_AngularVelocity = Vector3.ClampMagnitude(value, m_MaxAngularVelocity); }
        }

        public float maxAngularVelocity
        {
            get { return m_MaxAngularVelocity; }
            set { m_MaxAngularVelocity = value; }
        }

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = value; }
        }

        // Change of velocity that a force applied over one physics step gives, per mode.
        private Vector3 Change(Vector3 amount, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return amount * Time.fixedDeltaTime / m_Mass;
                case ForceMode.Acceleration: return amount * Time.fixedDeltaTime;
                case ForceMode.Impulse: return amount / m_Mass;
                default: return amount;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            m_Velocity += Change(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity = m_AngularVelocity + Change(torque, mode);
        }

        // The torque is given in the body's own axes.
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorque(transform.rotation * torque, mode);
        }

        // Pushes the body away from explosionPosition, the force falling linearly to zero at
        // explosionRadius (0: no falloff); the direction is taken as if the explosion were
        // upwardsModifier lower.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 position = transform.position;
            float distance = Vector3.Distance(position, explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius)
            {
                return;
            }
            Vector3 centre = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 direction = (position - centre).normalized;
            float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            AddForce(direction * (explosionForce * falloff), mode);
        }
    }
}
