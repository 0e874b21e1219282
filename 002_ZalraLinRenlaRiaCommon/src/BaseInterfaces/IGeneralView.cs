/*
 * View callbacks a presenter uses to report an exception, show a plain alert text, or toggle a
 * loader.
 */
using System;

namespace ZalraLin.RenlaRia.Common.BaseInterfaces
{
    public interface IGeneralView
    {
        void ManageException(Exception e);
        void ShowSimpleAlert(string e);
        void UpdateLoader(bool shouldShow);
    }
}
