using System;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    /// <summary>
    /// Tariff plan logic.
    /// WARNING! I want to use a particular singleton implementation of this class that prevents subclassing. I know that <b>singleton must not lead to overuse, most
    /// of the time the smart use of dependency injection could solve the problem</b>, but we need an instance of this class
    /// inside another class. Moreover this class implements a strategy pattern for local - remote services' data manipulation, delaying the concrete implementations
    /// to the context that uses this class.
    /// We want to solve the overuse issue <b>implementing a singleton that prevents subclassing</b>.
    /// </summary>
    /// <see cref="https://codereview.stackexchange.com/questions/175983/singleton-pattern-that-prevents-subclassing/175986#175986"/>
    /// <remarks>Look at this code review for implementation details for singleton that prevents subclassing in C#</remarks>
    public class TariffPlanLogic : BaseLogic<TariffPlan>
    {
        /// <summary>
        /// The default Lazy&lt;T&gt; mode is thread-safe, so concurrent first accesses still create
        /// exactly one instance.
        /// </summary>
        public static TariffPlanLogic Instance => instance.Value;

        /// <summary>
        /// The factory runs once, on first read of Instance, not when the type loads.
        /// </summary>
        private static readonly Lazy<TariffPlanLogic> instance = new Lazy<TariffPlanLogic>(() => new TariffPlanLogic());

        /// <summary>
        /// A private constructor blocks construction from outside, and only types nested in this
        /// class could derive from it.
        /// </summary>
        private TariffPlanLogic() { }
    }
}
