/*
 * Lets the shared library run outside the app by binding its handler interfaces to proxies. The
 * proxies log each call, answer with defaults and keep key-value pairs set through them in memory,
 * so preferences round-trip. FakeModule hands these to the library's resolver. The REST services
 * get the seeded credentials and a save action that syncs login data locally.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Ninject.Modules;
using Xamarin.Essentials.Implementation;
using Xamarin.Essentials.Interfaces;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Proxy.RestServices;
using ZalraLin.RenlaRia.Common.Utils;

namespace RenlaRia.Tests
{
    /// <summary>
    /// A fake of any handler interface: records the calls, answers defaults, and keeps preferences in memory.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        public readonly List<string> Calls = new List<string>();
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static T Create() => DispatchProxy.Create<T, Fake<T>>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Every call is logged first, with its arguments joined by commas. A call with no
            // arguments logs empty parentheses.
            Calls.Add(method.Name + "(" + string.Join(",", args ?? new object[0]) + ")");
            var type = method.ReturnType;
            // Set(key, value) stores the pair and returns the proxy, so chained setters keep
            // working.
            if (method.Name == "Set" && args.Length == 2)
            {
                Values[(string)args[0]] = args[1];
                return this;
            }
            // Any Get method whose first argument is a stored key returns the stored value.
            // Otherwise it falls to the defaults below.
            if (method.Name.StartsWith("Get") && args.Length >= 1 && args[0] is string key && Values.TryGetValue(key, out var value))
                return value;
            // Clear empties the store, then falls through to the return defaults.
            if (method.Name == "Clear" && args.Length == 0)
                Values.Clear();
            if (type == typeof(void)) return null;
            if (type.IsInstanceOfType(this)) return this;
            if (type == typeof(System.Threading.Tasks.Task)) return System.Threading.Tasks.Task.CompletedTask;
            // For a Get with a missing key, the caller's second argument is returned as the
            // default when its type fits. For example, Get("k", 5) returns 5.
            if (args.Length >= 2 && type.IsInstanceOfType(args[1])) return args[1];
            // Anything else gets zero, false or a default struct for value types, and null for
            // reference types.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary>
    /// Binds fakes of the app's handlers, as the app's own module binds the real ones.
    /// </summary>
    public class FakeModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IPreferencesHandler>().ToConstant(Fake<IPreferencesHandler>.Create());
            Bind<IAlertHandler>().ToConstant(Fake<IAlertHandler>.Create());
            Bind<IAnalyticsHandler>().ToConstant(Fake<IAnalyticsHandler>.Create());
            Bind<ISemaphoreHandler>().ToConstant(Fake<ISemaphoreHandler>.Create());
            Bind<ICredentialsHandler>().ToConstant(Fake<ICredentialsHandler>.Create());
            Bind<IDeviceHandler>().ToConstant(Fake<IDeviceHandler>.Create());
            Bind<IInAppReviewHandler>().ToConstant(Fake<IInAppReviewHandler>.Create());
            Bind<IConnectivity>().To<ConnectivityImplementation>();
            // One services instance signs in with the seeded user, and each login response is
            // passed to LoginInfoLogic to sync local data.
            Bind<IRenlaRiaServices>().To<RenlaRiaServices>().InSingletonScope()
                .WithConstructorArgument("username", Backend.Username).WithConstructorArgument("password", Backend.Password)
                .WithConstructorArgument("saveAction", (Action<UserLogin.Response>)(r => LoginInfoLogic.Instance.SyncLocalData(r)));
        }

        public static void Initialize()
        {
            // Each call builds a new module for the library's resolver. Tests call it before using
            // a singleton logic.
            InterfacesResolver.Initialize(new FakeModule());
        }
    }
}
