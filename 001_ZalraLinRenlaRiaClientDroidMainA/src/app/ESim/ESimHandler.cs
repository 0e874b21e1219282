using Android.Content;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils.eSim.ESimInfo;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.ESim
{
    public class ESimHandler : IESimHandler
    {
        private readonly Context context;

        public ESimHandler(Context context)
        {
            this.context = context;
        }

        // The host has no eUICC, so no eSIM can be downloaded on it.
        public bool CheckESimAvailable(IEsimHandlerDelegate eSimDelegate = null) => false;

        public void ActivateEsim(EsimInfo eSimInfo)
        {
        }

        public void CloseEsimLanding()
        {
        }

        public void StartCustomLoader()
        {
        }
    }
}
