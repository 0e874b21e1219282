/*
 * Drives a consent flow shown in a web view: general conditions (Step1), privacy notice (Step2)
 * and consent choice (Step3). A stored flag picks the mode. Chat mode starts directly at Step3
 * with a warning popup; Other mode starts at Step1. OnReady must run first, because it sets the
 * mode, the step and the url it then opens. Each accept advances one step, and Step3 stores two
 * preferences and navigates according to the mode. Cancel only shows a popup worded for the
 * current step.
 */
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.PrivacyAndConditions.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.Functionality.PrivacyAndConditions
{
    public class PrivacyAndConditionsPresenter : IPrivacyAndConditionsPresenter
    {
        IPrivacyAndConditionsView view;
        /// <summary>
        /// Used only to read the mode flag; the Step3 writes resolve the handler through
        /// InterfacesResolver.
        /// </summary>
        IPreferencesHandler PreferenceHandler;

        /// <summary>
        /// Chosen once in HandleOnReady and read again at Step3 to pick the destination.
        /// </summary>
        public PrivacyAndConditionTypeEnum CurrentTypeEnum { get; private set; }

        PrivacyAndConditionsStepEnum currentStepEnum;
        /// <summary>
        /// Set by HandleOnReady and opened by OnReady; it stays null if OnReady has not run.
        /// </summary>
        string url;

        public PrivacyAndConditionsPresenter(IPrivacyAndConditionsView view, IPreferencesHandler preferencesHandler)
        {
            this.view = view;
            this.PreferenceHandler = preferencesHandler;
        }

        void IPrivacyAndConditionsPresenter.OnReady()
        {
            // The view is configured even when offline; only the web page load depends on
            // connectivity.
            HandleOnReady();

            try
            {
                if (!ConnectivityUtils.IsInternetConnectionAvailable())
                {
                    throw new NoConnectionException();
                }

                view.OpenWebView(url);
            }
            catch (NoConnectionException ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
            }
        }

        private void HandleOnReady()
        {
            // A true flag selects Chat mode, whose first screen is the consent step. A false or
            // missing flag selects Other mode.
            CurrentTypeEnum = PreferenceHandler.GetBoolean("skill_app_terms_and_privacy", false) ? PrivacyAndConditionTypeEnum.Chat : PrivacyAndConditionTypeEnum.Other;
            // The back button is hidden only in Other mode, where the user has not accepted the
            // conditions yet.
            view.IsBackButtonToolbarToHide(CurrentTypeEnum == PrivacyAndConditionTypeEnum.Other);

            view.SetButtonText("ANNULLA", "AVANTI");

            switch (CurrentTypeEnum)
            {
                case PrivacyAndConditionTypeEnum.Chat:
                    currentStepEnum = PrivacyAndConditionsStepEnum.Step3;
                    url = @"https://portal.example/app/infoprivacystep3";
                    view.SwitchToThirdStep("Informativa Privacy", "Presto il consenso", "Non presto il consenso");
                    var text = "Sei sicuro? Se non presti il consenso non potrai ricevere assistenza tramite Chat";
                    // Chat mode shows the same warning that cancel shows at Step3.
                    view.ShowPopup(text);
                    break;
                case PrivacyAndConditionTypeEnum.Other:
                    currentStepEnum = PrivacyAndConditionsStepEnum.Step1;
                    url = @"https://portal.example/app/condizioniduso";
                    view.UpdateView("Condizioni Generali", "Ho letto e accetto le Condizioni Generali");
                    break;
            }

            // Every mode starts with the checkbox cleared.
            view.UpdateCheckbox(false);
        }

        void IPrivacyAndConditionsPresenter.OnAcceptButtonClicked(bool isChecked)
        {
            try
            {
                if (!ConnectivityUtils.IsInternetConnectionAvailable())
                {
                    throw new NoConnectionException();
                }

                // Steps advance only when connected, so an offline tap leaves the step unchanged.
                HandleAcceptButtonClicked(isChecked);
            }
            catch (NoConnectionException ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
            }
        }

        private void HandleAcceptButtonClicked(bool isChecked)
        {
            string urlPage = string.Empty;
            string viewTitle = string.Empty;

            switch (currentStepEnum)
            {
                // Conditions accepted: the privacy notice page is shown with a cleared checkbox.
                case PrivacyAndConditionsStepEnum.Step1:
                    {
                        urlPage = @"https://portal.example/app/informativaprivacy";
                        viewTitle = "Informativa Privacy";

                        string textCheck = "Ho letto l'informativa Privacy";
                        view.UpdateView(viewTitle, textCheck);
                        view.OpenWebView(urlPage);
                        view.UpdateCheckbox(false);
                        break;
                    }
                // Privacy notice read: the view switches to the two-choice consent layout.
                case PrivacyAndConditionsStepEnum.Step2:
                    {
                        urlPage = @"https://portal.example/app/infoprivacystep3";
                        viewTitle = "Informativa Privacy";
                        view.SwitchToThirdStep(viewTitle, "Presto il consenso", "Non presto il consenso");
                        view.OpenWebView(urlPage);
                        view.UpdateCheckbox(false);
                        break;
                    }
                case PrivacyAndConditionsStepEnum.Step3:
                    {
                        InterfacesResolver.Resolve<IPreferencesHandler>().Set("skill_app_terms_and_privacy", true);
                        InterfacesResolver.Resolve<IPreferencesHandler>().Set("skip_app_privacy_and_conditions_third_step", isChecked);

                        switch (CurrentTypeEnum)
                        {
                            case PrivacyAndConditionTypeEnum.Chat:
                                // In Chat mode, declining consent goes back and accepting opens
                                // the chat. Every other mode goes to login whatever was chosen.
                                if (!isChecked)
                                {
                                    view.GoBack();
                                }
                                else
                                {
                                    view.GoToChat();
                                }
                                break;
                            default:
                                view.GoToLogin();
                                break;

                        }
                        break;
                    }
            }

            // Trace: Step1 moves to Step2, Step2 moves to Step3, and Step3 stays at Step3.
            currentStepEnum = currentStepEnum == PrivacyAndConditionsStepEnum.Step1 ? PrivacyAndConditionsStepEnum.Step2 : PrivacyAndConditionsStepEnum.Step3;
        }

        void IPrivacyAndConditionsPresenter.OnCancelButtonClicked()
        {
            // The text stays empty if the step matches none of the cases.
            string text = "";
            switch (currentStepEnum)
            {
                case PrivacyAndConditionsStepEnum.Step1:
                    text = "Per utilizzare la App è necessario accettare le Condizioni Generali di utilizzo";
                    break;
                case PrivacyAndConditionsStepEnum.Step2:
                    text = "Per utilizzare la App è necessario confermare la lettura dell’Informativa Privacy ";
                    break;
                case PrivacyAndConditionsStepEnum.Step3:
                    text = "Sei sicuro? Se non presti il consenso non potrai ricevere assistenza tramite Chat";
                    break;
            }
            view.ShowPopup(text);
        }

        /// <summary>
        /// The check state is echoed to the view; the accept handler receives it from the caller.
        /// </summary>
        void IPrivacyAndConditionsPresenter.OnChecked(bool isChecked)
        {
            view.UpdateCheckbox(isChecked);
        }

        void IPrivacyAndConditionsPresenter.OnThirdStepCheckboxChecked(bool isLeftOne, bool isChecked)
        {
            view.UpdateThirdStepCheckbox(isLeftOne, isChecked);
        }
    }
}
