/*
 * Holds a single seed count for a well, hand or pot.
 */
namespace fenlaro.ayo.vo
{
    public class WellVO
    {
        public int seeds;

        /// <summary>
        /// Defaults to the four seeds of a starting well; BoardVO passes 0 for hands and pots.
        /// </summary>
        public WellVO(int seeds = 4)
        {
            this.seeds = seeds;
        }
    }
}
