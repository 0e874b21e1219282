using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Common.Functionality.eSim;
using ZalraLin.RenlaRia.Common.Functionality.GenericModal;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.ESim
{
    // The eSIM modal that an eSIM link opens: its button downloads the eSIM named by the link.
    public class EsimDialog : BaseCustomDialog<EsimPresenter>
    {
        public const string DialogTag = nameof(EsimDialog);

        public EsimDialog() : base(GenericModalType.ESIM) { }

        public override System.Action bottomButtonAction => async () => await Presenter.HandleActionButton();
    }
}
