/*
 * Contract exposing a single read-only ResourceBaseUrl string.
 */
namespace ALNEVEX.Helpers
{
    public interface IBaseUrl
    {
        string ResourceBaseUrl { get; }
    }
}
