/*
 * Provides a fixed list of federal states from memory. The array is built once per service
 * instance, and every GetStates call returns that same array.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Services.States.Models;

namespace ALNEVEX.Core.Services.States
{
    public class StatesService : IStatesService
    {
        readonly State[] _states;

        public StatesService()
        {
            _states = CreateStates();
        }

        public async Task<IEnumerable<State>> GetStates()
        {
            // Completes synchronously; callers share one array instance, so changes they make to
            // its State objects are seen by later callers.
            return _states;
        }

        State[] CreateStates()
        {
            // Ten entries in fixed order; the final one has an empty Id.
            return new State[]
            {
                new State{ Id = "B", Name = "Burgenland" },
                new State{ Id = "K", Name = "Kärnten" },
                new State{ Id = "N", Name = "Niederösterreich" },
                new State{ Id = "O", Name = "Oberösterreich" },
                new State{ Id = "SA", Name = "Salzburg" },
                new State{ Id = "ST", Name = "Steiermark" },
                new State{ Id = "T", Name = "Tirol" },
                new State{ Id = "V", Name = "Vorarlberg" },
                new State{ Id = "W", Name = "Wien" },
                new State{ Id = "", Name = "Alle Bundesländer" },
            };
        }
    }
}
