/*
 * Registers an ITracker that wraps an Android eTracker tracker built from the application and a
 * default configuration.
 */
using ALNEVEX.Analytics;
using ALNEVEX.Analytics.ETracker;
using ALNEVEX.Droid.Tracking;
using ALNEVEX.IoC;
using Java.Lang.Ref;
using XLabs.Ioc;

namespace ALNEVEX.Droid.IoC
{
    public class TrackingModule : IDependencyModule
    {
        private readonly WeakReference _app;

        public TrackingModule(AlnevexApplication app)
        {
            // Held as a Java weak reference so the module does not keep the application alive, and
            // Load reads it back with Get.
            _app = new WeakReference(app);
        }

        public void Load(IDependencyContainer container)
        {
            var eTrackerConfiguration = new DefaultETrackerConfiguration();
            var eTracker = new ETrackerTrackerDroid((AlnevexApplication)_app.Get(), eTrackerConfiguration);
            container.Register<ITracker>(new ETrackerTracker(eTracker));
        }
    }
}
