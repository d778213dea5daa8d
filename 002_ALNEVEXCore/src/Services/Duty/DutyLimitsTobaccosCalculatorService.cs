/*
 * Measures tobacco quantities against per-kind maximums by summing each count as a fraction of its
 * maximum. A sum up to 1 means within the allowance, and the same sum times 100 is the percentage
 * used. Non-EU limits are built in, and the public percentage and sum methods also accept other
 * limits.
 */
using ALNEVEX.Core.Services.Duty.Models;

namespace ALNEVEX.Core.Services.Duty
{
    public class DutyLimitsTobaccosCalculatorService
    {
        /// <summary>
        /// A shared static instance with settable properties; changing it alters the non-EU limits
        /// for every caller.
        /// </summary>
        public static readonly DutyLimitsTobaccos DutyLimitsTobaccosNonEu = new DutyLimitsTobaccos()
        {
            MaximumCigarettes = 200,
            MaximumCigarillos = 100,
            MaximumCigars = 50,
            MaximumTobaccos = 250
        };

        public bool IsWithinNonEuTobaccosLimits(int numCigarettes, int numCigarillos, int numCigars, int numTobaccos)
        {
            return IsWithinTobaccosLimits(numCigarettes, numCigarillos, numCigars, numTobaccos, DutyLimitsTobaccosNonEu);
        }

        public double CalculatePercentageNonEuTobaccosLimits(int numCigarettes, int numCigarillos, int numCigars, int numTobaccos)
        {
            return CalculatePercentageTobaccosLimits(numCigarettes, numCigarillos, numCigars, numTobaccos, DutyLimitsTobaccosNonEu);
        }

        private bool IsWithinTobaccosLimits(int numCigarettes, int numCigarillos, int numCigars, int numTobaccos, DutyLimitsTobaccos limits)
        {
            return CalculateWeightedNormalizedSum(numCigarettes, numCigarillos, numCigars, numTobaccos, limits) <= 1.0d;
        }

        public double CalculatePercentageTobaccosLimits(int numCigarettes, int numCigarillos, int numCigars, int numTobaccos, DutyLimitsTobaccos limits)
        {
            return CalculateWeightedNormalizedSum(numCigarettes, numCigarillos, numCigars, numTobaccos, limits) * 100.0d;
        }

        public double CalculateWeightedNormalizedSum(int numCigarettes, int numCigarillos, int numCigars, int numTobaccos, DutyLimitsTobaccos limits)
        {
            // For example, 150 cigarettes and 20 cigars under the non-EU limits give 150/200 +
            // 20/50 = 0.75 + 0.4 = 1.15, so 115 percent and over the limit, while 100 cigarettes
            // and 10 cigars give 0.7. A maximum of zero makes its term infinite or NaN, and
            // IsWithin then returns false.
            var result = (1d / limits.MaximumCigarettes) * numCigarettes +
                (1d / limits.MaximumCigarillos) * numCigarillos +
                (1d / limits.MaximumCigars) * numCigars +
                (1d / limits.MaximumTobaccos) * numTobaccos;
            return result;
        }
    }
}
