/*
 * Supplies the eSim modal's texts and colours and handles its button. HandleActionButton asks the
 * eSim handler whether eSim is available, passing this presenter as the delegate. If it is, the
 * presenter fetches activation parameters for the eSim short link and activates them, and it
 * closes the modal when none come back. ESimServiceException messages are shown in an alert and
 * other exceptions are ignored.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.GenericModal;
using ZalraLin.RenlaRia.Common.Functionality.GenericModal.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.eSim
{
    public class EsimPresenter : GenericModalPresenter<IGenericModalView>, IEsimHandlerDelegate
    {
        public override string title { get => "title_text_modal_esim"; }
        public override string image { get => "body_image_modal_esim"; }
        public override string labelBody { get => "body_text_modal_esim"; }
        public override string labelButton { get => "button_text_modal_esim"; }
        public override string titleColorHex { get => "#354c2e"; }
        public override string labelBodyColorHex { get => "#878787"; }
        public override string labelButtonColorHex { get => "#9dc841"; }

        /// <summary>
        /// Resolved when the presenter is built, so IESimHandler must already be registered.
        /// </summary>
        private IESimHandler eSimHandler = InterfacesResolver.Resolve<IESimHandler>();

        public EsimPresenter(IGenericModalView view) : base(view)
        {
        }

        /// <summary>
        /// Action Button Status : implements function for Call API Parameter Esim and Begin Activation Esim
        /// </summary>
        public override async Task HandleActionButton()
        {
            cnl.ShowProgressLoader(true);
            try
            {

                if (eSimHandler.CheckESimAvailable(this))
                {
                    var shortUrl = DeepLinkUtility.GetShortLinkEsim();
                    var parameter = await EsimLogic.Instance.ParameterEsim(shortUrl);
                    if (parameter != null)
                    {
                        eSimHandler.ActivateEsim(parameter);
                    }
                    else
                    {
                        cnl.Close();
                    }
                }
            }

            catch (ESimServiceException eSimError)
            {
                // The message is the ESimUtility text for the error enum, shown with an empty
                // title.
                alertHandler.AlertOk(eSimError.Message, null, "");
            }

            catch (Exception e)
            {
                // Returning from a catch block still runs finally, so the loader is hidden.
                return;
            }

            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        public void CloseAndDelegateActionEsim(Action delegateExpression)
        {
            // The null-conditional call allows a null delegate: the view still closes and nothing
            // else runs.
            cnl.CloseAndDelegateAction(() => { delegateExpression?.Invoke(); });
        }
    }
}
