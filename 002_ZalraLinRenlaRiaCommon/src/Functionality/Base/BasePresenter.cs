/*
 * Base for presenters: it keeps the view in cnl and declares the OnReady/OnFinish lifecycle. Each
 * handler property asks InterfacesResolver on every access instead of caching, so registrations
 * must exist before first use. EnableShowAlert is a public flag that subclasses set to defer an
 * alert until OnFinish.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Base
{
    public abstract class BasePresenter<T> : IBasePresenter
    {
        public bool EnableShowAlert;

        protected T cnl;

        protected IAlertHandler alertHandler { get => InterfacesResolver.Resolve<IAlertHandler>(); }
        protected IPreferencesHandler preferencesHandler { get => InterfacesResolver.Resolve<IPreferencesHandler>(); }
        protected IDeviceHandler deviceHandler { get => InterfacesResolver.Resolve<IDeviceHandler>(); }
        protected IAnalyticsHandler analyticsHandler { get => InterfacesResolver.Resolve<IAnalyticsHandler>(); }

        public BasePresenter(T view)
        {
            _ = view as IProgressLoader;
            cnl = view;
        }

        public abstract Task OnReady();

        public abstract void OnFinish();
    }
}
