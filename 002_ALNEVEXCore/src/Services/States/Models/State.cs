/*
 * Pairs a short id with a display name for one state.
 */
namespace ALNEVEX.Core.Services.States.Models
{
    public class State
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
