/*
 * Records a milling condition's latest optimal flag and optimality. It also keeps a time-weighted
 * average of optimality over roughly the last 0.1 seconds of updates.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fensalix.Coffee.Model
{
    internal sealed class MillingCoffeeState : IMillingCoffeeState
    {
        public bool IsOptimal { get; private set; }
        public float Optimality { get; private set; }
        public float AveragedOptimality { get; private set; }

        private List<(float DeltaSeconds, float Optimality)> m_AverageDeltaSecondsAndOptimality = new List<(float DeltaSeconds, float Optimality)>();
        private const float c_AverageSecondsRange = 0.1f;

        public void Update(float deltaSeconds, bool isOptimal, float optimality)
        {
            IsOptimal = isOptimal;
            Optimality = optimality;
            m_AverageDeltaSecondsAndOptimality.Add((deltaSeconds, optimality));
            float deltaSum = m_AverageDeltaSecondsAndOptimality.Sum(pair => pair.DeltaSeconds);
            // The oldest samples are dropped while the window exceeds 0.1 s, but one sample always
            // remains. Three deltas of 0.05 sum to 0.15, so the first is dropped and 0.1 remains;
            // a single 0.3 s sample stays on its own.
            while (deltaSum > c_AverageSecondsRange && m_AverageDeltaSecondsAndOptimality.Count > 1)
            {
                deltaSum -= m_AverageDeltaSecondsAndOptimality[0].DeltaSeconds;
                m_AverageDeltaSecondsAndOptimality.RemoveAt(0);
            }
            // A total delta of zero, such as a single zero-second sample, takes the current value.
            AveragedOptimality = deltaSum > 0f ? m_AverageDeltaSecondsAndOptimality.Sum(pair => pair.Optimality * pair.DeltaSeconds) / deltaSum : optimality;
        }
    }
}
