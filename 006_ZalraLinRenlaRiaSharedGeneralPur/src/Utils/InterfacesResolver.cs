/*
 * Holds one process-wide Ninject kernel built from a module. Resolve asks it for a T, so
 * Initialize must run first, and calling Initialize again replaces the kernel.
 */
using Ninject;
using Ninject.Modules;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils
{
    public static class InterfacesResolver
    {
        private static StandardKernel container;

        public static StandardKernel Container { get { return container; } }

        public static void Initialize(INinjectModule module)
        {
            container = new StandardKernel(module);
        }

        public static T Resolve<T>()
        {
            return Container.Get<T>();
        }
    }
}
