using System;
using Android.App;
using Android.Runtime;

namespace ALNEVEX.Droid
{
    /// <summary>
    /// The app's Android application class: Android creates it before any activity, and its
    /// OnCreate sets up the database and the IoC container.
    /// </summary>
    [Application]
    public class AlnevexApplication : Application
    {
        public AlnevexApplication(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Bootstrapper.Run(this);
        }
    }
}
