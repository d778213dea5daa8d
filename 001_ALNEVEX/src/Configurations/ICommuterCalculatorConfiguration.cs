/*
 * Contract for reading the commuter calculator address as a read-only string.
 */
namespace ALNEVEX.Configurations
{
    public interface ICommuterCalculatorConfiguration
    {
        string Url { get; }
    }
}
