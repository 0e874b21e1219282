/*
 * Ninject module that registers the app's handlers and REST service as singletons. Most handlers
 * receive the application Context as a named constructor argument. When the module loads, it reads
 * stored credentials once and passes them, with a login-response callback, into the REST service
 * bindings.
 */
using Android.App;
using Android.Service.Autofill;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.ESim;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Proxy.RestServices;
using Ninject;
using Ninject.Modules;
using System;
using Xamarin.Essentials.Implementation;
using Xamarin.Essentials.Interfaces;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Modules;



public class MyNinjectModule : NinjectModule
{
    /// <summary>
    /// A separate PreferencesHandler instance made in the constructor. It is handed only to the
    /// CredentialsHandler binding, so it is not the singleton that IPreferencesHandler resolves to.
    /// </summary>
    PreferencesHandler prefHandler;

    public MyNinjectModule()
    {
        prefHandler = new PreferencesHandler();
    }

    public override void Load()
    {
        InitXamarinEssentialsImpl();

        Bind<IHttpHandler>().To<HttpClientHandlerAndroid>().InSingletonScope();
        Bind<IPreferencesHandler>().To<PreferencesHandler>().InSingletonScope();
        // WithConstructorArgument matches by parameter name. Renaming "context" or "prefHandler"
        // in the handler's constructor would make resolution fail.
        Bind<ICredentialsHandler>().To<CredentialsHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context).WithConstructorArgument("prefHandler", prefHandler);
        Bind<IDeviceHandler>().To<DeviceHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context);
        Bind<IAlertHandler>().To<AlertHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context);
        Bind<INavigationHandler>().To<NavigationHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context);
        Bind<IProxyHandler>().To<ProxyHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context);
        Bind<ISemaphoreHandler>().To<SemaphoreHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context);
        Bind<IInAppReviewHandler>().To<InAppReviewHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context);
        Bind<IESimHandler>().To<ESimHandler>().InSingletonScope().WithConstructorArgument("context", Android.App.Application.Context);

        // Passed as saveAction. Each login response it receives is stored locally through
        // LoginInfoLogic.
        Action<UserLogin.Response> getResponseLoginInfo = req =>
        {
            LoginInfoLogic.Instance.SyncLocalData(req);
        };

        var credentialHandler = new CredentialsHandler(Android.App.Application.Context);
        // Credentials are read once, here, at module load. Item1 is used as username and Item2 as
        // password. Credentials saved later do not change these constructor arguments.
        var credentials = credentialHandler.GetCretentials();
        Bind<IRenlaRiaServices>().To<RenlaRiaServices>().InSingletonScope().WithConstructorArgument("username", credentials.Item1).WithConstructorArgument("password", credentials.Item2).WithConstructorArgument("saveAction", getResponseLoginInfo);
        // Ninject singleton scope is per binding, so IRenlaRiaServices and IRenlaRiaAddressHelper
        // resolve to two distinct RenlaRiaServices instances.
        Bind<IRenlaRiaAddressHelper>().To<RenlaRiaServices>().InSingletonScope().WithConstructorArgument("username", credentials.Item1).WithConstructorArgument("password", credentials.Item2).WithConstructorArgument("saveAction", getResponseLoginInfo);
        Bind<IAnalyticsHandler>().To<AnalyticsHandler>().InSingletonScope();
    }

    private void InitXamarinEssentialsImpl()
    {
        Bind<IConnectivity>().To<ConnectivityImplementation>().InSingletonScope();
    }
}
