/*
 * Tracks rotation speed in degrees per second as a running average over about one second.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class MillingSpeed : IMillingSpeed
    {
        public static readonly float AverageIntervalSeconds = 1f;

        private float m_AverageSpeed;

        public float Speed
        {
            get => m_AverageSpeed;
        }

        public void SetProgress(float angleDegrees, float deltaSeconds)
        {
            // slow?
            if (deltaSeconds >= AverageIntervalSeconds)
            {
                m_AverageSpeed = angleDegrees / deltaSeconds;
            }
            else
            {
                // The old average keeps the share of the second not covered by this step: an
                // average of 300 with 36 degrees in 0.1 s gives 300 × 0.9 + 36 = 306.
                m_AverageSpeed = (m_AverageSpeed * (AverageIntervalSeconds - deltaSeconds) + angleDegrees) / AverageIntervalSeconds;
            }
        }
    }
}
