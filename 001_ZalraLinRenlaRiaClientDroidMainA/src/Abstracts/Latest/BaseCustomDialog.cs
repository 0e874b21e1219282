/*
 * Shows a dialog whose title, body, image and button label are pushed in by a presenter through
 * IGenericModalView. OnCreate picks the presenter from the modal type. OnCreateView finds the
 * views and routes the close and bottom buttons to this instance's click handler, and only then
 * calls Presenter.OnReady, so the presenter's setters find their views. Subclasses supply the
 * bottom button's action, while the close button just dismisses. Progress requests either toggle
 * the dialog's own loader or fall back to the activity-wide loader.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.eSim;
using ZalraLin.RenlaRia.Common.Functionality.GenericModal;
using ZalraLin.RenlaRia.Common.Functionality.GenericModal.MVP;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using App = Android.App;
using System;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
public abstract class BaseCustomDialog<T> : DialogFragment, IGenericModalView, IProgressLoader, View.IOnClickListener
{
    public IGenericModalPresenter Presenter;
    private GenericModalType type;

    Android.Widget.TextView titleText;
    Android.Widget.ImageView centerImage;
    Android.Widget.TextView bodyText;
    Android.Widget.Button bottomButton;
    Android.Widget.ImageView closeButton;

    Android.Widget.LinearLayout Loader;

    public abstract System.Action bottomButtonAction { get; }

    public BaseCustomDialog(GenericModalType type = GenericModalType.DEFAULT)
    {
        this.type = type;
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // Only ESIM maps to a presenter; any other type, including the constructor's DEFAULT,
        // throws here, so subclasses must pass ESIM.
        switch (type)
        {
            case GenericModalType.ESIM:
                Presenter = new EsimPresenter(this);
                break;
            default:
                throw new Exception("Specific a type for presenter in GenericModal !");
                
        }

        SetStyle(DialogFragment.StyleNormal, Resource.Style.RenlaRiaStyleTestDialogTheme);
    }

    // inflate view
    public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        View view = inflater.Inflate(Resource.Layout.customDialogLayout, null);

        titleText = view.FindViewById<Android.Widget.TextView>(Resource.Id.customDialogTitle_text);
        centerImage = view.FindViewById<Android.Widget.ImageView>(Resource.Id.customDialogCenter_image);
        bodyText = view.FindViewById<Android.Widget.TextView>(Resource.Id.customDialogBody_text);
        bottomButton = view.FindViewById<Android.Widget.Button>(Resource.Id.customDialogBottomButton_button);
        closeButton = view.FindViewById<Android.Widget.ImageView>(Resource.Id.closeButton_image);

        Loader = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.Loader);

        closeButton.SetOnClickListener(this);
        bottomButton.SetOnClickListener(this);

        Presenter.OnReady();

        return view;
    }

    public void Close()
    {
        Dismiss();
    }

    /// <summary>
    /// The action runs after Dismiss has been called, not before.
    /// </summary>
    public void CloseAndDelegateAction(System.Action action)
    {
        Dismiss();
        action();
    }

    /// <summary>
    /// These setters use null-conditional calls, so a call made before OnCreateView has found the
    /// views does nothing; names are turned into drawable or string resource ids by Utility.
    /// </summary>
    void IGenericModalView.SetImage(string image)
    {
        centerImage?.SetBackgroundResource(Utility.GetResourceIdFromStringId(image,"drawable"));
    }

    void IGenericModalView.SetLabelBody(string labelBody, string hexColor)
    {
        bodyText?.SetText(Utility.GetResourceIdFromStringId(labelBody, "string"));
        // Color.ParseColor throws IllegalArgumentException for a string that is not a valid color.
        bodyText?.SetTextColor(Color.ParseColor(hexColor));
    }

    void IGenericModalView.SetLabelButton(string labelButton, string hexColor)
    {
        // hexColor is ignored here; only the label text is set.
        bottomButton?.SetText(Utility.GetResourceIdFromStringId(labelButton, "string")); // no hex color in backend !!
    }

    void IGenericModalView.SetTitle(string title, string hexColor)
    {
        titleText?.SetText(Utility.GetResourceIdFromStringId(title, "string"));
        titleText?.SetTextColor(Color.ParseColor(hexColor));
    }

    void View.IOnClickListener.OnClick(View v)
    {
        switch (v.Id)
        {
            case Resource.Id.customDialogBottomButton_button:
                bottomButtonAction();
                break;
            case Resource.Id.closeButton_image:
                Dismiss();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A white background uses the dialog's own Loader view; otherwise Utility.ShowLoader runs
    /// against the host activity, and RequireActivity throws if the dialog is not attached.
    /// </summary>
    void IProgressLoader.ShowProgressLoader(bool isVisible, bool isBackgroundWhite)
    {
        if (isBackgroundWhite)
        {
            HandleUiLoader(isVisible);
        }
        else
        {
            Utility.ShowLoader(isVisible, RequireActivity());
        }
    }

    void HandleUiLoader(bool isVisible)
    {
        // Loader is only set in OnCreateView, so calls before then are ignored.
        if (Loader == null)
        {
            return;
        }

        if (isVisible)
        {
            Loader.Visibility = ViewStates.Visible;
        }
        else
        {
            Loader.Visibility = ViewStates.Gone;
        }
    }
}
}
