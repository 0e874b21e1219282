/*
 * Holds one process-wide Ninject kernel. Initialize builds it from a module and replaces any
 * earlier kernel. Resolve asks that kernel for a T, so Initialize must run before Resolve or
 * Container are used.
 */
using Ninject;
using Ninject.Modules;
using Xamarin.Essentials;
using Xamarin.Essentials.Interfaces;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public static class InterfacesResolver
    {
        private static StandardKernel container;

        public static StandardKernel Container
        {
            get
            {
                return container;
            }
        }

        public static void Initialize(INinjectModule module)
        {
            container = new StandardKernel(module);
        }

        public static T Resolve<T>()
        {
            return container.Get<T>();
        }
    }
}
