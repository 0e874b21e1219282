/*
 * Base presenter for a simple modal. Subclasses supply title, image, body and button texts with
 * colour hex values, and OnReady passes them to the view in that order. The constructor throws
 * unless the view implements IGenericModalView, so the OnReady casts hold for the constructed
 * view. Subclasses define what the button does through HandleActionButton.
 */
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.GenericModal.MVP;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.GenericModal
{
    public abstract class GenericModalPresenter<T> : BasePresenter<T>, IGenericModalPresenter
    {
        public GenericModalPresenter(T view) : base(view)
        {
            if (view is IGenericModalView)
            {
                cnl = view;
            }
            else
            {
                throw new Exception("View must implement IGenericModalView");
            }
        }

        public abstract string title { get; }
        public abstract string titleColorHex { get; }
        public abstract string image { get; }
        public abstract string labelBody { get; }
        public abstract string labelBodyColorHex { get; }
        public abstract string labelButton { get; }
        public abstract string labelButtonColorHex { get; }

        public abstract Task HandleActionButton();

        public override async Task OnReady()
        {
            ((IGenericModalView)cnl).SetTitle(title, titleColorHex);
            ((IGenericModalView)cnl).SetImage(image);
            ((IGenericModalView)cnl).SetLabelBody(labelBody, labelBodyColorHex);
            ((IGenericModalView)cnl).SetLabelButton(labelButton, labelButtonColorHex);
        }

        public override void OnFinish()
        {
        }
    }
}
