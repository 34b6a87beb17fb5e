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
        /// No upper bound is applied, so the amount added always equals the input.
        /// </summary>
        public float TryAddMilledAmount(float amount)
        {
            float oldMilledAmount = MilledBeanAmount;
            MilledBeanAmount += amount;
            return MilledBeanAmount - oldMilledAmount;
        }
    }
}
