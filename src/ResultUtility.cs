/*
 * Scores how far a result taste lies from a target as the sum of absolute differences over the
 * five attributes; 0 means an exact match.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    public static class ResultUtility
    {
        public static float GetDifferenceScore(ICoffeeTaste result, ICoffeeTaste target)
        {
            return 0f
                + Mathf.Abs(result.Quality - target.Quality)
                + Mathf.Abs(result.Fruitiness - target.Fruitiness)
                + Mathf.Abs(result.Acidity - target.Acidity)
                + Mathf.Abs(result.Bitterness - target.Bitterness)
                + Mathf.Abs(result.Body - target.Body);
        }
    }
}
