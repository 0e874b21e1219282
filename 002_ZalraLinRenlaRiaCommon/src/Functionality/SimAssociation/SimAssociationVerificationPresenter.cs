/*
 * Backs the SIM verification screen. It loads a description to display, opens the linked page on
 * request, submits the PIN and asks for the code to be sent again. The response fetched on ready
 * is kept so the link click can read its link. Submit and resend move on only when the logic
 * reports success, and their errors are ignored.
 */
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.GetUserSimNotAssociated;
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ExceptionProvider = ZalraLin.RenlaRia.Common.Exceptions.ExceptionProvider;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation
{
    public class SimAssociationVerificationPresenter : BasePresenter<ISimAssociationVerificationView>, ISimAssociationVerificationPresenter
    {
        /// <summary>
        /// Null until OnReady's fetch returns; before that, a link click passes null to
        /// OpenBrowser.
        /// </summary>
        private Response Response;

        public SimAssociationVerificationPresenter(ISimAssociationVerificationView view) : base(view)
        {
        }

        async Task ISimAssociationVerificationPresenter.OnReady()
        {
            try
            {
                Response = await UserSimAssociationLogic.Instance.GetSimNotAssociated(false);
                DescriptionWS descriptionWS = Response?.DescriptionWS;
                string text = string.Empty;
                // With no description object the text stays empty, and Init is still called with
                // it.
                if (descriptionWS is null==false)
                {
                    if (!string.IsNullOrEmpty(descriptionWS?.TestoDescription))
                    {
                        text = descriptionWS.TestoDescription;
                    }

                    // The label is appended only when both link and label are set: description
                    // "Enter the code" with label "Info" gives "Enter the code
                    // {colored}Info{/colored}"; the doubled braces in the interpolated string
                    // produce single ones.
                    if (!string.IsNullOrEmpty(descriptionWS?.LinkInfo))
                    {
                        if (!string.IsNullOrEmpty(descriptionWS?.LabelLink))
                        {
                            string labelText = $" {{colored}}{descriptionWS.LabelLink}{{/colored}}";
                            text += labelText;
                        }
                    }
                }

                // Skipped if the fetch throws, because the catch below does nothing.
                cnl.Init(text);
            }
            catch (Exception)
            {
            }
        }

        void ISimAssociationVerificationPresenter.OnLinkDescriptionClicked()
        {
            cnl.OpenBrowser(Response?.DescriptionWS?.LinkInfo);
        }

        async Task ISimAssociationVerificationPresenter.OnSubmitButtonClicked(string pin)
        {
            cnl.ShowProgressLoader(true);
            try
            {
                bool success = await UserSimAssociationLogic.Instance.ConfirmPhoneNumber(pin);
                if (success)
                {
                    cnl.GoToNextPage();
                }
            }
            catch (Exception)
            {
                // ignore
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task ISimAssociationVerificationPresenter.OnResendCodeClicked()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                bool success = await UserSimAssociationLogic.Instance.SendSimConfirmSms();
                if (success)
                {
                    cnl.HandleResendCodeClicked();
                }
            }
            catch (Exception)
            {
                // ignore
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }
        /// <summary>
        /// Empty; the screen's loading goes through the explicit interface OnReady above.
        /// </summary>
        public override async Task OnReady()
        {

        }

        public override void OnFinish()
        {

        }
    }
}
