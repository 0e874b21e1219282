/*
 * Gives access to stored user alerts through the inherited base logic, as one lazily created
 * shared instance, and adds no behavior of its own.
 */
using System;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserAlertLogic : BaseLogic<UserAlert>
    {
        private static readonly Lazy<UserAlertLogic> instance = new Lazy<UserAlertLogic>(() => { return new UserAlertLogic(); });
        public static UserAlertLogic Instance { get { return instance.Value; } }
        
        private UserAlertLogic() : base() { }
    }
}
