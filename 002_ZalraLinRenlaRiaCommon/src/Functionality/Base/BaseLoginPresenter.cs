/*
 * Shared login completion for presenters. FlowLoginToDashboard refreshes global user info, starts
 * in-app review and navigates to the dashboard, or to the login section if any step throws. The
 * view type must implement INavigateView for the casts to work; the constructor only logs the type
 * check.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Proxies;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Base
{
    public abstract class BaseLoginPresenter<T> : BasePresenter<T>, IBaseLoginPresenter
    {
        public BaseLoginPresenter(T view) : base(view)
        {
            if (!typeof(INavigateView).IsAssignableFrom(typeof(T))) 
            {
                Console.WriteLine("Isn't there...");
            }
            Console.WriteLine("Is there!!!");
        }

        public async Task FlowLoginToDashboard()
        {
            try
            {
                await UserInfoLogic.Instance.ForceCallGlobalUserInfo();
                InAppReviewProvider.Instance.Init();
                ((INavigateView)cnl).NavigateToDashboard();
            }
            catch (Exception e)
            {
                ((INavigateView)cnl).NavigateToLoginSection();
            }
        }
    }
}
