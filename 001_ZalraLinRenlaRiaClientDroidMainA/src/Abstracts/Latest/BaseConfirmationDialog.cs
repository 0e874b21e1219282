/*
 * Extends ConfirmationDialog with a vertical list of external links, plus a nested Builder that
 * fills the dialog's fields before it is shown. The Builder creates one dialog in its constructor.
 * Each setter writes into that instance and returns the builder for chaining, and Create hands
 * back the same instance. The links adapter exists from construction, so links can be added before
 * OnCreateView attaches it to the RecyclerView.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp;
using System;
using Android.Content;
using AndroidX.RecyclerView;
using AndroidX.RecyclerView.Widget;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
public class BaseConfirmationDialog : ConfirmationDialog
{
readonly ExternalLinksAdapter adapter;
RecyclerView rvExternalLinks;
protected override int ContentLayoutId => Resource.Layout.baseconfirmationdialoglayout;
public BaseConfirmationDialog(Context context) : base(context)
{
adapter = new ExternalLinksAdapter();
}
public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
{
var view = base.OnCreateView(inflater, container, savedInstanceState);
rvExternalLinks = view.FindViewById<RecyclerView>(Resource.Id.rcvExternalLinks);
var layoutManager = new LinearLayoutManager(Activity);
layoutManager.Orientation = LinearLayoutManager.Vertical;
rvExternalLinks.SetLayoutManager(layoutManager);
rvExternalLinks.SetAdapter(adapter);
rvExternalLinks.Visibility = ViewStates.Visible;
// While the checkbox is shown, the continue button starts disabled and dimmed to half opacity;
// with no checkbox it is enabled at full opacity.
btnContinue.Enabled = !checkboxVisibility;
btnContinue.Alpha = checkboxVisibility ? 0.5f : 1f;
return view;
}
protected override void SetupConditions() { }
public class Builder
{ 
private BaseConfirmationDialog dialog;
private readonly Context context;
public Builder(Context context) 
{
dialog = new BaseConfirmationDialog(context);
this.context = context;
}
public BaseConfirmationDialog.Builder SetTitle(int resId) 
{ 
dialog.title = context.GetString(resId); 
return this;
}
public BaseConfirmationDialog.Builder SetTitle(string title) 
{ 
dialog.title = title; 
return this;
}
public BaseConfirmationDialog.Builder SetSubTitle(int resId) 
{ 
dialog.subTitle = context.GetString(resId); 
return this;
}
public BaseConfirmationDialog.Builder SetSubTitle(string subtitle) 
{ 
dialog.subTitle = subtitle; 
return this;
}
public BaseConfirmationDialog.Builder SetBody(int resId) 
{ 
dialog.body = context.GetString(resId); 
return this;
}
public BaseConfirmationDialog.Builder SetBody(string body) 
{ 
dialog.body = body; 
return this;
}
public BaseConfirmationDialog.Builder SetButtonText(int resId) 
{ 
dialog.buttonLabel = context.GetString(resId); 
return this;
}
/// <summary>
/// A null or empty label hides the button, but a non-empty label does not turn it back on;
/// SetButtonVisibility(true) does that.
/// </summary>
public BaseConfirmationDialog.Builder SetButtonText(string text) 
{ 
if(string.IsNullOrEmpty(text))dialog.buttonVisibility = false;
dialog.buttonLabel = text; 
return this;
}
public BaseConfirmationDialog.Builder SetBodyPosition(int position)
{ 
dialog.bodyPosition = position; 
return this;
}
public BaseConfirmationDialog.Builder SetBodyAlignment(int alignment)
{ 
dialog.bodyAlignment = alignment; 
return this;
}
public BaseConfirmationDialog.Builder SetSubTitleMarginBottom(int marginBottom) 
{ 
dialog.subTitleMarginBottom = marginBottom; 
return this;
}
public BaseConfirmationDialog.Builder SetSubTitleUnderline(bool isUnderline) 
{ 
dialog.subTitleUnderline = isUnderline; 
return this;
}
public BaseConfirmationDialog.Builder SetButtonVisibility(bool visibility) 
{ 
dialog.buttonVisibility = visibility; 
return this;
}
/// <summary>
/// A non-empty label is stored and shows the checkbox; null or empty only hides it and keeps any
/// earlier label.
/// </summary>
public BaseConfirmationDialog.Builder SetCheckboxLabel(string checkboxLabel)
{
if(!string.IsNullOrEmpty(checkboxLabel))
{ 
dialog.checkboxLabel = checkboxLabel; 
dialog.checkboxVisibility = true; 
}
else{ 
dialog.checkboxVisibility= false;}
return this;
}
/// <summary>
/// Writes the same flag as SetCheckboxLabel, so whichever of the two runs last decides whether the
/// checkbox shows.
/// </summary>
public BaseConfirmationDialog.Builder SetPrivacyVisibility(bool visibility) 
{ 
dialog.checkboxVisibility = visibility; 
return this;
}
/// <summary>
/// Links are appended, so repeated calls add to earlier ones; a null array makes AddRange throw
/// ArgumentNullException.
/// </summary>
public BaseConfirmationDialog.Builder SetExternalLinks(GenericPopUpDto.ExternalLink[] externalLinks)
{ 
dialog.adapter.Items.AddRange(externalLinks);
dialog.adapter.NotifyDataSetChanged(); 
return this;
}
public BaseConfirmationDialog.Builder SetButtonAction(Action action)
{ 
dialog.SetButtonAction(action); 
return this;
}
/// <summary>
/// Returns the builder's single instance, so calling Create twice yields the same dialog.
/// </summary>
public BaseConfirmationDialog Create() 
{ 
return dialog; 
}
}
}
}
