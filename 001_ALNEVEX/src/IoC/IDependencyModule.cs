/*
 * Contract for modules whose Load receives an XLabs dependency container.
 */
using XLabs.Ioc;

namespace ALNEVEX.IoC
{
    public interface IDependencyModule
    {
        void Load(IDependencyContainer container);
    }
}
