/*
 * Read-only milling view: the bean record, an integer bean count and a float milled amount.
 */
using Fensalix;

namespace Fensalix.Coffee.Model
{
    public interface IMillingModel
    {
        ICoffeeBeanMaster BeanMaster { get; }
        int BeanAmount { get; }
        float MilledBeanAmount { get; }
    }
}
