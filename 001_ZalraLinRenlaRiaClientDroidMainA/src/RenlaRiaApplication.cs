/*
 * Process-wide setup at start, before any activity is created. It stores the instance in a static
 * property, initializes CrossCurrentActivity with the application so it can track the current
 * activity, and registers the Ninject module with InterfacesResolver.
 */
using System;
using Android.App;
using Android.Runtime;
using Plugin.CurrentActivity;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Modules;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    /// <summary>
    /// AllowBackup false keeps the app's data out of Android backup.
    /// </summary>
    [Application(AllowBackup = false)]
    public class RenlaRiaApplication : Application
    {
        public static RenlaRiaApplication Instance { get; private set; }

        /// <summary>
        /// Xamarin needs this JNI constructor to create the managed instance of an Application
        /// subclass.
        /// </summary>
        public RenlaRiaApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Instance = this;
            CrossCurrentActivity.Current.Init(this);
            InterfacesResolver.Initialize(new MyNinjectModule());
        }
    }
}
