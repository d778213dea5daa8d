/*
 * Holds four integer maximums, one each for cigarettes, cigarillos, cigars and tobacco.
 */
namespace ALNEVEX.Core.Services.Duty.Models
{
    public class DutyLimitsTobaccos
    {
        public int MaximumCigarettes { get; set; }
        public int MaximumCigarillos { get; set; }
        public int MaximumCigars { get; set; }
        public int MaximumTobaccos { get; set; }
    }
}
