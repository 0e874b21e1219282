/*
 * Handles the privacy step of registration, logging the matching analytics step and then opening
 * the OTP view. The loader surrounds the action, and any exception is passed to the view.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationPrivacy.MVP;
using ZalraLin.RenlaRia.Common.Enumerators;
using System;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationPrivacy
{
    public class RegistrationPrivacyPresenter : IRegistrationPrivacyPresenter
    {
        private IRegistrationPrivacyView view;

        RegistrationTypeEnum registrationType;

		bool isFromLoginIconSocial = false;

		/// <summary>
		/// The token argument is accepted but not stored.
		/// </summary>
		public RegistrationPrivacyPresenter(IRegistrationPrivacyView view, RegistrationTypeEnum registrationType, string token)
        {
            this.view = view;
            this.registrationType = registrationType;

		}

		public void SetIsFromLoginIconSocial(bool isFromLoginIconSocial) {
			this.isFromLoginIconSocial = isFromLoginIconSocial;
		}

        public void ActionButtonContinue()
        {
			view.UpdateLoader(true);
			try {
                // Standard registrations always log RegStep2; LogStep3 is logged only for a
                // non-standard type reached from the login social icon.
                if(!isFromLoginIconSocial || registrationType.Equals(RegistrationTypeEnum.Standard)) {
					// REGISTRAZIONE STEP 2
					InterfacesResolver.Resolve<IAnalyticsHandler>().RegStep2(registrationType);
				} else {
					InterfacesResolver.Resolve<IAnalyticsHandler>().LogStep3(registrationType);
				}

				// The OTP view opens only if the analytics call does not throw; otherwise
				// ManageException handles it.
				view.OpenViewOtp();
			} catch (Exception e) {
				view.ManageException(e);
			} finally {
				view.UpdateLoader(false);
			}

        }

        public void OnViewReady()
        {
			view.EnableSendButton(false);
        }
    }
}
