/*
 * Shared view callbacks: report an exception, show a text alert, toggle a loader.
 */
using System;

namespace ZalraLin.RenlaRia.Shared.Common.BaseInterfaces
{
    public interface IGeneralView
    {
        void ManageException(Exception e);
        void ShowSimpleAlert(string message);
        void OnUpdateLoader(Boolean isShow);
    }
}
