/*
 * View contract for SIM association, built on IProgressLoader.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP
{
    public interface ISimAssociationView : IProgressLoader
    {
        void OpenDialog();

        /// <summary>
        /// Refresh takes the list of SIMs not associated with the user.
        /// </summary>
        void Refresh(List<UserSimNotAssociatedDto> notAssociatedList);

        void GoToNextPage();
    }
}
