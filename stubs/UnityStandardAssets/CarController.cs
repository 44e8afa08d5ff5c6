// Stand-in for Unity Standard Assets' CarController: plain motion along the car's forward through
// its Rigidbody, no wheel physics.
using System;
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        [SerializeField] private float m_Topspeed = 20;
        [SerializeField] private float m_Acceleration = 8;
        [SerializeField] private float m_BrakeForce = 20;
        [SerializeField] private float m_Drag = 2;
        [SerializeField] private float m_TurnRate = 60;
        private Rigidbody m_Rigidbody;

        private void Awake()
        {
            m_Rigidbody = GetComponent<Rigidbody>();
        }

        /// <summary>Speed in units per second, never negative.</summary>
        public float CurrentSpeed
        {
            get { return m_Rigidbody.velocity.magnitude; }
        }

        /// <summary>
        /// One physics step: accel (-1..1) speeds the car along its forward (backwards when
        /// negative) while under the top speed; footbrake and handbrake (0..1) slow it to a stop,
        /// and so does a little drag when there is no accel; steering (-1..1) turns a moving car.
        /// </summary>
        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            float dt = Time.deltaTime;
            float speed = Vector3.Dot(m_Rigidbody.velocity, transform.forward);
            float next = speed + accel * m_Acceleration * dt;
            if (Math.Abs(next) < m_Topspeed || Math.Abs(next) < Math.Abs(speed))
                speed = next;
            float slow = (footbrake + handbrake) * m_BrakeForce * dt + (accel == 0 ? m_Drag * dt : 0);
            speed = speed > 0 ? Math.Max(speed - slow, 0) : Math.Min(speed + slow, 0);
            transform.rotation = transform.rotation * Quaternion.Euler(0, steering * m_TurnRate * dt * Math.Sign(speed), 0);
            m_Rigidbody.velocity = transform.forward * speed;
        }
    }
}
