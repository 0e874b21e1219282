/*
 * Presenter contract for SIM association: an asynchronous ready hook and a handler for a selected
 * phone number.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP
{
    public interface ISimAssociationPresenter
    {
        Task OnReadySimAssociation();

        Task OnPhonenumberClicked(string phoneNumber);
    }
}
