/*
 * Activates a promotion for a phone number and, on success, reloads the available-promotions page.
 * The method is async void, so the caller cannot await it or observe failures. Every exception
 * inside it is swallowed, and the loader is hidden in all paths. RequestActivePromotion carries
 * the three inputs.
 */
using System;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Promotions.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.Functionality.Promotions
{
    public class PromotionsPresenter : IPromotionsPresenter
    {
        IPromotionsView view;

        public PromotionsPresenter(IPromotionsView view)
        {
            this.view = view;
        }

        async void IPromotionsPresenter.RequestActivePromotionAction(RequestActivePromotion requestActivePromotion)
        {
            view.ShowProgressLoader(true);

            try
            {
                // All three values must be non-empty. A null request throws inside the try and is
                // swallowed after the loader is hidden.
                if (!String.IsNullOrEmpty(requestActivePromotion.phoneNumber) && !String.IsNullOrEmpty(requestActivePromotion.promotionId) && !String.IsNullOrEmpty(requestActivePromotion.promotionTitle))
                {
                    // Both analytics events are logged before activation, so they are recorded
                    // even when activation then fails.
                    InterfacesResolver.Resolve<IAnalyticsHandler>().AttPromoConferma(requestActivePromotion.promotionId);

                    InterfacesResolver.Resolve<IAnalyticsHandler>().LogPromotionActivation(requestActivePromotion.promotionId, requestActivePromotion.promotionTitle);

                    // A true result triggers the page refresh; false records only a negative
                    // review outcome, with no message.
                    if (await AvailablePromotionLogic.Instance.ExecPromotionActivation(requestActivePromotion.phoneNumber, requestActivePromotion.promotionId, requestActivePromotion.promotionTitle))
                    {
                        GetAvailablePromotions.Request reqAvailablePromotions = GetAvailablePromotions.Request.Create(requestActivePromotion.phoneNumber);

                        try
                        {
                            GetAvailablePromotions.Response responseAvailablePromotions = await AvailablePromotionLogic.Instance.GetAvailablePromotionsPage(reqAvailablePromotions);

                            // A null page leaves the current page unchanged.
                            if (responseAvailablePromotions != null)
                            {
                                view.UpdatePage(responseAvailablePromotions);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        finally
                        {
                            // Runs after a successful activation whether or not the refresh
                            // succeeded.
                            view.AfterActivationActions();
                        }
                    }
                    else
                    {
                        InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.PROMOTION, InAppReviewResult.KO);
                    }
                }
                else
                {
                    // Missing inputs record a negative review outcome and show a communication
                    // error.
                    InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.PROMOTION, InAppReviewResult.KO);
                    view.ShowError("Problemi di comunicazione. Chiudi e riprova ad attivare l'offerta.");
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                view.ShowProgressLoader(false);
            }
        }
    }

#pragma warning disable IDE1006 // Stili di denominazione
#pragma warning disable CS1591 // Eseguire il commento pubblico XML per i tipi o i membri esposti pubblicamente
    /// <summary>
    /// Plain holder for the activation inputs; the fields are public and mutable, and the
    /// constructor does no validation.
    /// </summary>
    public class RequestActivePromotion
    {
        public string phoneNumber;
        public string promotionId;
        public string promotionTitle;

        public RequestActivePromotion(string phoneNumber, string promotionId, string promotionTitle)
        {
            this.phoneNumber = phoneNumber;
            this.promotionId = promotionId;
            this.promotionTitle = promotionTitle;
        }
    }
#pragma warning restore CS1591 // Eseguire il commento pubblico XML per i tipi o i membri esposti pubblicamente
#pragma warning restore IDE1006 // Stili di denominazione
}
