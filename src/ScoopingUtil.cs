/*
 * Maps the scoop amounts 80, 100 and 120 to indices 0 to 2, and adjusts a taste according to which
 * scoop was used.
 */
namespace Fensalix.Coffee.Model
{
    public static class ScoopingUtil
    {
        public static readonly int[] ScoopableAmounts = new int[] { 80, 100, 120 };

        public static ICoffeeTaste Scoop(this ICoffeeTaste coffeeTaste, int amountIndex)
        {
            // Each known index returns a new taste with 0.1 added: fruitiness and acidity for the
            // smallest scoop, quality for the middle, and bitterness and body for the largest.
            if (amountIndex == 0)
            {
                return new CoffeeTaste()
                {
                    Quality = coffeeTaste.Quality,
                    Fruitiness = coffeeTaste.Fruitiness + 0.1f,
                    Acidity = coffeeTaste.Acidity + 0.1f,
                    Bitterness = coffeeTaste.Bitterness,
                    Body = coffeeTaste.Body,
                };
            }
            else if (amountIndex == 1)
            {
                return new CoffeeTaste()
                {
                    Quality = coffeeTaste.Quality + 0.1f,
                    Fruitiness = coffeeTaste.Fruitiness,
                    Acidity = coffeeTaste.Acidity,
                    Bitterness = coffeeTaste.Bitterness,
                    Body = coffeeTaste.Body,
                };
            }
            else if (amountIndex == 2)
            {
                return new CoffeeTaste()
                {
                    Quality = coffeeTaste.Quality,
                    Fruitiness = coffeeTaste.Fruitiness,
                    Acidity = coffeeTaste.Acidity,
                    Bitterness = coffeeTaste.Bitterness + 0.1f,
                    Body = coffeeTaste.Body + 0.1f,
                };
            }
            else
            {
                // Any other index, including the -1 from GetScoopedAmountIndex, returns the same
                // instance unchanged.
                return coffeeTaste;
            }
        }

        public static int GetScoopedAmountIndex(int amount)
        {
            // Only an exact match counts, so an amount of 90 gives -1.
            for ( int i=0; i< ScoopableAmounts.Length; ++i)
            {
                if (ScoopableAmounts[i] == amount)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
