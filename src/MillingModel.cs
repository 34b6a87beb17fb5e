using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class MillingModel : IControllableMillingModel
    {
        public ICoffeeBeanMaster BeanMaster { get; }
        public int BeanAmount { get; }

        public float MilledBeanAmount { get; private set; }

        public MillingModel(ICoffeeBeanMaster bean, int beanAmount)
        {
            BeanMaster = bean;
            BeanAmount = beanAmount;
        }

        /// <summary>
        /// The milled amount never goes above BeanAmount, so the amount added can be less than the
        /// input, and is 0 once all beans are milled.
        /// </summary>
        public float TryAddMilledAmount(float amount)
        {
            float oldMilledAmount = MilledBeanAmount;
            MilledBeanAmount = Mathf.Min(MilledBeanAmount + amount, BeanAmount);
            return MilledBeanAmount - oldMilledAmount;
        }
    }
}
