/*
 * Modal view setters for title, image, body and button text, with an optional hex color on the
 * text setters, plus two ways to close.
 */
using System;
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.GenericModal.MVP
{
    public interface IGenericModalView : IProgressLoader
    {
        void SetTitle(string title, string hexColor = "");
        void SetImage(string image);
        void SetLabelBody(string labelBody, string hexColor = "");
        void SetLabelButton(string labelButton, string hexColor = "");
        void Close();
        /// <summary>
        /// Unlike Close, takes an Action for the view to receive as it closes.
        /// </summary>
        void CloseAndDelegateAction(Action action);
    }
}
