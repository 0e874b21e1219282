/*
 * Loads the preferred cooperatives for the selected phone number, lets the user mark one, then
 * fetches a confirmation popup for it and activates it. OnReady fills CooperativesList and the
 * view; OnCooperativeSelected sets currentCooperative and re-marks the list;
 * OnFormActivationButtonClicked and the popup confirm handler both read
 * currentCooperative.IdCooperativa. A cooperative must therefore be selected before either button
 * handler runs. The confirm button stays disabled from OnReady until a selection is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.GigaSpesa.MVP;
using ZalraLin.RenlaRia.Common.Functionality.GenericPopUp.MVP;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa.GigaSpesaListaCooperativeDto;

namespace ZalraLin.RenlaRia.Common.Functionality.GigaSpesa
{
    /// <summary>
    /// Giga Da Spesa Presenter.
    /// </summary>
    public class GigaSpesaPresenter : BasePresenter<IGigaSpesaView>, IGigaSpesaPresenter, IGenericPopUpPresenter
    {
        /// <summary>
        /// Current Cooperative.
        /// </summary>
        private Cooperativa currentCooperative;

        /// <summary>
        /// Last list received in OnReady; it stays null when the service returns no response, and
        /// OnCooperativeSelected enumerates it.
        /// </summary>
        private Cooperativa[] CooperativesList;

        /// <summary>
        /// Initializes a new instance of the <see cref="GigaSpesaPresenter"/> class.
        /// </summary>
        /// <param name="view"></param>
        public GigaSpesaPresenter(IGigaSpesaView view) : base(view)
        {
        }

        /// <summary>
        /// Get giga budget preferred cooperative list.
        /// </summary>
        /// <returns></returns>
        public override async Task OnReady()
        {
            // The phone number is read before the loader is shown; it is the only input to the
            // list request.
            string phoneNumber = cnl.GetSelectedPhoneNumber();

            cnl.ShowProgressLoader(true, true);
            // Confirmation is blocked until OnCooperativeSelected re-enables it, so the activation
            // path cannot start without a cooperative.
            cnl.EnableConfirmButton(false);

            try
            {
                var response = await GigaSpesaLogic.Instance.CallGigaSpesaListaCooperative(phoneNumber);
                // The null-conditional sets CooperativesList to null when the response is null,
                // rather than throwing here.
                CooperativesList = response?.ListaCooperative;

                if (response != null)
                {
                    cnl.SetDescription(response.Description);
                    cnl.InitListCooperative(response.ListaCooperative);
                }
                else
                {
                    // With no response there is nothing to show, so the screen is left.
                    cnl.GoBack();
                }
            }
            catch (Exception ex)
            {
                cnl.GoBack();
                // The view is left before the exception is handed on for processing.
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
            }
            finally
            {
                // Runs on success, on a null response and on failure, so the loader never stays
                // visible.
                cnl.ShowProgressLoader(false, true);
            }
        }

        /// <summary>
        /// On Cooperative selection.
        /// </summary>
        /// <param name="selectedCooperative"></param>
        void IGigaSpesaPresenter.OnCooperativeSelected(Cooperativa selectedCooperative)
        {
            currentCooperative = selectedCooperative;
            cnl.EnableConfirmButton(true);
            IEnumerable<Cooperativa> mappedList = CooperativesList.Select(c =>
            {
                c.isChecked = (c.IdCooperativa == selectedCooperative.IdCooperativa) ? true : false;
                return c;
            });

            cnl.RefreshCooperatives(mappedList.ToArray());
        }

        /// <summary>
        /// On confirm button clicked (normally from popup).
        /// </summary>
        /// <returns></returns>
        async Task IGenericPopUpPresenter.OnPopupConfirmButtonClicked()
        {
            cnl.ShowProgressLoader(true);

            try
            {
                var response = await GigaSpesaLogic.Instance.CallGigaSpesaActivation(currentCooperative.IdCooperativa);
                // On success the user goes to the dashboard and a positive review outcome is
                // recorded. On an activation error a negative outcome is recorded and the service
                // message is shown.
                if (!response.IsActivationError)
                {
                    cnl.NavigateToDashboard();
                    InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.PROMOTION, InAppReviewResult.OK);
                }
                else
                {
                    InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.PROMOTION, InAppReviewResult.KO);
                    cnl.ShowActivationErrorMessage(response.ActivationErrorMessage);
                }
            }
            catch (Exception)
            {
                // A failed call records only a negative review outcome; no message is shown and
                // the user stays on the screen.
                InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.PROMOTION, InAppReviewResult.KO);
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        /// <summary>
        /// When form is ready call CallGigaSpesaPopup service.
        /// </summary>
        /// <returns></returns>
        async Task IGigaSpesaPresenter.OnFormActivationButtonClicked()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                var response = await GigaSpesaLogic.Instance.CallGigaSpesaPopup(currentCooperative.IdCooperativa);
                // A null popup response opens no dialog, and exceptions are swallowed, so in both
                // cases only the loader is hidden.
                if (response != null)
                {
                    cnl.OpenConfirmDialog(response);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        /// <summary>
        /// On finish
        /// </summary>
        public override void OnFinish()
        {
        }
    }
}
