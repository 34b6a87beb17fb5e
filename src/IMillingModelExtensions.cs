/*
 * Gives milling models a completion check that compares the milled amount against the total bean
 * amount.
 */
namespace Fensalix.Coffee.Model
{
    public static class IMillingModelExtensions
    {
        // 3が0と同じに見えてしまうことから、とりあえず0.02の差を完了とみなす
        public static bool IsFinished(this IMillingModel model) => model.MilledBeanAmount >= model.BeanAmount - 0.02f;
    }
}
