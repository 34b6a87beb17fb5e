// Stand-in for the HeavisideCreations.Tween library, which is not available here. It holds only
// the easing curve that src/ calls.
namespace HeavisideCreations.Tween
{
    public static class TweenUtil
    {
        /// <summary>
        /// Ease-in-out curve over 0..1: slow at both ends, 0.5 at the middle.
        /// </summary>
        public static float AccelDecel(float rate)
        {
            return rate * rate * (3f - 2f * rate);
        }
    }
}
