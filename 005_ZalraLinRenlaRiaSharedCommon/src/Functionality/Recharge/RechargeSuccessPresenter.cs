/*
 * Presenter run after a successful recharge to decide where to go next. It first asks the service
 * whether fast recharge can be activated for the payment, whatever the recharge type. It opens the
 * fast-association dialog with the returned token only when the recharge is Online and the service
 * says it is activatable. Every other case goes to home.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge
{
    public class RechargeSuccessPresenter
    {
        IRechargeSuccessView view;
        RechargeType rechargeType;
        int idPayment;
        string tokenId;

        /// <summary>
        /// This defaults to false and stays false if the check throws, so any failure routes the
        /// user to home.
        /// </summary>
        bool isActivableFastRecharge;
        
        public RechargeSuccessPresenter(IRechargeSuccessView view, RechargeType type, int idPayment)
        {
            this.view = view;
            rechargeType = type;
            this.idPayment = idPayment;
        }

        

        public async Task CallDialogForFastRecharge()
        {
            await CheckFastRechargeViable();
            if (rechargeType == RechargeType.Online && isActivableFastRecharge)
            {
                view.GoToCreateFastAssocDialog(tokenId);
            }
            else
            {
                view.GoToHome();
            }
        }

        private async Task CheckFastRechargeViable()
        {
            view.ShowLoader();

            try
            {
                await SetIsActiveRecharge();
            }
            catch (RenlaRiaServicesException<GeneralPurposesUtils.Proxies.Dtos.Recharges.GetFastRechargeVerify.Response> cex)
            {
                // Typed server errors are passed to ExceptionProvider with the extra true
                // argument; other exceptions are swallowed.
                GeneralPurposesUtils.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(cex, true);
            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                // Runs after success and after every failure, so the loader shown above is always
                // hidden.
                view.HideLoader();
            }
                    
        }



        private async Task SetIsActiveRecharge()
        {
            // A null response throws when its fields are read, and that exception is caught by the
            // general catch in CheckFastRechargeViable.
            var response = await RechargeLogic.Instance.IsFastRechargeActive(idPayment);

            isActivableFastRecharge = response.ricaricaFacileAttivabile;
            tokenId = response.tokenId;
        }
    }
}
