using Android.Content;
using Android.Telephony.Euicc;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils.eSim.ESimInfo;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.ESim
{
    public class ESimHandler : IESimHandler
    {
        private readonly Context context;
        private IEsimHandlerDelegate eSimDelegate;

        public ESimHandler(Context context)
        {
            this.context = context;
        }

        private EuiccManager Euicc => context.GetSystemService(Context.EuiccService) as EuiccManager;

        // eSIM is available where the device has an enabled eUICC; the delegate closes the modal once the download is handed on.
        public bool CheckESimAvailable(IEsimHandlerDelegate eSimDelegate = null)
        {
            this.eSimDelegate = eSimDelegate;
            return Euicc?.IsEnabled == true;
        }

        // The system downloads the profile named by the activation code (LPA:1$server$code).
        public void ActivateEsim(EsimInfo eSimInfo)
        {
            var code = $"LPA:1${eSimInfo.Server}${eSimInfo.ActivationCode}";
            Euicc?.DownloadSubscription(DownloadableSubscription.ForActivationCode(code), true, null);
            eSimDelegate?.CloseAndDelegateActionEsim(null);
        }

        public void CloseEsimLanding()
        {
        }

        public void StartCustomLoader()
        {
        }
    }
}
