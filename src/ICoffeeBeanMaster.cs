/*
 * Read-only bean record: an integer index plus quality and four float taste attributes.
 */
using System;

namespace Fensalix.Coffee.Model
{
    public interface ICoffeeBeanMaster
    {
        int Index { get; }
        float Quality { get; }
        float Fruitiness { get; }
        float Acidity { get; }
        float Bitterness { get; }
        float Body { get; }
    }
}
