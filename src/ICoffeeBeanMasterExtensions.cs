/*
 * Copies a bean master's five taste axes into a new CoffeeTaste, clamping each to 0..5. The
 * scooped variant passes that copy to ScoopingUtil.Scoop, together with the index that
 * ScoopingUtil.GetScoopedAmountIndex derives from the raw amount.
 */
namespace Fensalix.Coffee.Model
{
    public static class ICoffeeBeanMasterExtensions
    {
        /// <see cref="ICoffeeBeanMaster.Level"/>の影響を除いた、純粋な味を返します。
        public static ICoffeeTaste ToTaste(this ICoffeeBeanMaster master)
        {
            return new CoffeeTaste()
            {
                Quality = master.Quality,
                Fruitiness = master.Fruitiness,
                Acidity = master.Acidity,
                Bitterness = master.Bitterness,
                Body = master.Body
            };
        }

        /// <see cref="ICoffeeBeanMaster.Level"/>の影響を除いた、すくった量に応じた味を返します。
        public static ICoffeeTaste ToScoopedTaste(this ICoffeeBeanMaster master, int scoopedAmount)
        {
            return ScoopingUtil.Scoop(master.ToTaste(), ScoopingUtil.GetScoopedAmountIndex(scoopedAmount));
        }
    }
}
