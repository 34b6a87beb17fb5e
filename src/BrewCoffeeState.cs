/*
 * Stores one brewing condition's optimal flag and optimality; SetState clamps optimality into 0..1
 * before storing it.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class BrewCoffeeState : IBrewCoffeeState
    {
        public bool IsOptimal { get; private set; }
        public float Optimality { get; private set; }

        public void SetState(bool isOptimal, float optimality)
        {
            IsOptimal = isOptimal;
            Optimality = Mathf.Clamp01(optimality);
        }
    }
}
