using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    /// <summary>
    /// Touch control of the car: the UI buttons hold throttle, brake and steering, and each physics
    /// step drives the CarController with them. Gear 1 throttles forward, -1 in reverse.
    /// </summary>
    public class CarUserControl : MonoBehaviour
    {
        private CarController m_Car;
        private bool m_Throttle;
        private bool m_Brake;
        private float m_Steering;
        private int m_Gear = 1;

        private void Awake()
        {
            m_Car = GetComponent<CarController>();
        }

        private void FixedUpdate()
        {
            m_Car.Move(m_Steering, m_Throttle ? m_Gear : 0, m_Brake ? 1 : 0, 0);
        }

        public void Throttle()
        {
            m_Throttle = true;
        }

        public void UnThrottle()
        {
            m_Throttle = false;
        }

        public void Brake()
        {
            m_Brake = true;
        }

        public void UnBrake()
        {
            m_Brake = false;
        }

        public void TurnLeft()
        {
            m_Steering = -1;
        }

        public void TurnRight()
        {
            m_Steering = 1;
        }

        public void ReturnLeftRight()
        {
            m_Steering = 0;
        }

        public void ChangeGear(int gear)
        {
            m_Gear = gear;
        }

        public float GetCurrentSpeed()
        {
            return m_Car.CurrentSpeed;
        }
    }
}
